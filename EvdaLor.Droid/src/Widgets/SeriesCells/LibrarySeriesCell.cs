/*
 * Compact library cell: a series cover with the logo and a dark bottom gradient laid over it,
 * above a footer showing the episode count. GetCoverUrl and FillCover are virtual hooks for
 * subclasses. FillCover runs from PopulateLayout, after any subclass constructor has reset
 * CoverHeight, so overrides see the final height. UpdateData sets the cover's tap command, its
 * image, the count text and the logo.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using Xamarin.Forms.Platform.Android;

namespace EvdaLor.Droid.Widgets.SeriesCells
{
    internal class LibrarySeriesCell : LinearLayout, ICellView
    {
        /// <summary>
        /// Computed once for the type; the table cell and the tablet cell add it into their height
        /// calculations.
        /// </summary>
        public static readonly int FooterHeight = (SubPage.Width*0.065).ToPixels();
        protected readonly ImageWidget CoverView;
        protected readonly MyImageViewAsync SeriesLogo;
        private readonly TextView singlesCountView;
        private readonly View gradient;
        /// <summary>
        /// The cover height in pixels, set by constructors and read later by PopulateLayout and
        /// FillCover.
        /// </summary>
        protected int CoverHeight;

        public LibrarySeriesCell(Context context) : base(context)
        {
            // The column width for two covers side by side with three spacings around them. For
            // PanelWidth 400 and Spacing 10 it is 185, and the cover height is SeriesRatio * 185
            // converted to pixels.
            var panelWidth = ((RootPage.PanelWidth - General.Spacing*3)/2);
            CoverHeight = (SmallCover.SeriesRatio * panelWidth).ToPixels();
            CoverView = new ImageWidget(context, 0, 0, true);
            SeriesLogo = new MyImageViewAsync(context);
            gradient = new View(context);
            gradient.SetBackground(new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[]
            {
                (int) Color.Transparent, (int) Themes.GradientDarkColor
            }));
            singlesCountView = new TextView(context) {Gravity = GravityFlags.CenterVertical|GravityFlags.CenterHorizontal, Typeface=Themes.Bold};
            singlesCountView.SetTextColor(Themes.DarkFontColor);
            singlesCountView.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);

            CoverView.SetDownsamplePt(panelWidth.ToPixels(), CoverHeight);
            SetBackgroundColor(Themes.ReviewBackColor);
        }

        public void PopulateLayout()
        {
            Orientation = Orientation.Vertical;
            FillCover(CoverView);
            AddView(CoverView, ViewGroup.LayoutParams.MatchParent, CoverHeight);
            AddView(singlesCountView, ViewGroup.LayoutParams.MatchParent, FooterHeight);
        }

        public void UpdateData(object data)
        {
            // Accepts a SeriesWidget or a OneSeriesNode; any other non-null type throws
            // InvalidCastException on the cast.
            var widget = data as SeriesWidget ?? ((SeriesGroupper.OneSeriesNode)data).Widget;

            CoverView.Command = widget.NavigateToContentCommand;
            CoverView.Image = GetCoverUrl(widget);
            singlesCountView.Text = string.Format(AppResources.SingleInSeriesCountFormat, widget.Data.Count, LanguageHelper.Pluralize(widget.Data.Count, AppResources.SeriesEpisodes));
            widget.Data.Logo.BeginLoadInto(SeriesLogo);
        }

        protected virtual string GetCoverUrl(SeriesWidget series)
        {
            return series.Data.SmallCover;
        }

        protected virtual void FillCover(ImageWidget cover)
        {
            cover.InsertViewAboveImage(SeriesLogo,
                new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int) (CoverHeight*0.37))
                {
                    Gravity = GravityFlags.Bottom,
                    BottomMargin = General.Spacing.ToPixels()
                });
            // The gradient covers the lower half of the cover, fading from transparent to dark.
            cover.InsertViewAboveImage(gradient, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, CoverHeight/2) { Gravity = GravityFlags.Bottom});
        }
    }
}
