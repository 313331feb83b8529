/*
 * Full-width variant of the library cell: it recomputes the cover height from the panel width
 * minus two spacings, loads the large cover instead of the small one, and places the logo in the
 * left half without the gradient.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Droid.Widgets.SeriesCells
{
    internal class LibraryExpandedSeriesCell : LibrarySeriesCell
    {
        public LibraryExpandedSeriesCell(Context context) : base(context)
        {
            var bigWidth = (RootPage.PanelWidth - General.Spacing*2);
            CoverHeight = (SmallCover.SeriesRatio * bigWidth / 2).ToPixels();
            CoverView.SetDownsamplePt(bigWidth.ToPixels(), CoverHeight);
        }

        protected override string GetCoverUrl(SeriesWidget series)
        {
            return series.Data.Cover;
        }

        protected override void FillCover(ImageWidget cover)
        {
            // A logo width of CoverHeight / SeriesRatio equals half of bigWidth in pixels, so the
            // logo fills the left half of the cover.
            cover.InsertViewAboveImage(SeriesLogo,
                new FrameLayout.LayoutParams((int) (CoverHeight/SmallCover.SeriesRatio), (int) (CoverHeight*0.37))
                {
                    Gravity = GravityFlags.CenterVertical | GravityFlags.Left,
                    BottomMargin = General.Spacing.ToPixels()
                });
        }
    }
}
