/*
 * Tablet form of the expanded library cell, framed by left and right borders with spacing padding.
 * Its minimum height adds the cover, the footer and the bottom padding, so the border reaches past
 * the content.
 */
using Android.Content;
using EvdaLor.Const;
using EvdaLor.Droid.Infrastructure;
using FFImageLoading.Extensions;

namespace EvdaLor.Droid.Widgets.SeriesCells
{
    internal class LibraryExpandedTabletSeriesCell : LibraryExpandedSeriesCell
    {
        public LibraryExpandedTabletSeriesCell(Context context) : base(context)
        {
            SetBackgroundDrawable(UIExtensions.GetBordeDrawable(Themes.AccordionHeaderColor, Themes.ReviewBackColor, 1.DpToPixels(), BorderType.LeftRight));
            SetPadding(Themes.Spacing, 0, Themes.Spacing, Themes.Spacing);
            SetMinimumHeight(CoverHeight + LibrarySeriesCell.FooterHeight + Themes.Spacing);
            SetMinimumWidth(RootPage.PanelWidth.ToPixels());
        }
    }
}
