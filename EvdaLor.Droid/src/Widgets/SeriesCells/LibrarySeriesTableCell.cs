/*
 * Places two compact library cells side by side in one row of a two-column list. PopulateLayout
 * fixes the row's size and pins one cell to each side. UpdateData expects a two-series node and
 * binds each side separately.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using FFImageLoading.Extensions;

namespace EvdaLor.Droid.Widgets.SeriesCells
{
    internal class LibrarySeriesTableCell : FrameLayout, ICellView
    {
        private readonly LibrarySeriesCell leftCell;
        private readonly LibrarySeriesCell rightCell;
        public LibrarySeriesTableCell(Context context) : base(context)
        {
            leftCell = new LibrarySeriesCell(context);
            rightCell = new LibrarySeriesCell(context);
        }

        public void PopulateLayout()
        {
            SetBackgroundDrawable(UIExtensions.GetBordeDrawable(Themes.AccordionHeaderColor, Themes.ReviewBackColor, 1.DpToPixels(), BorderType.LeftRight));
            SetPadding(Themes.Spacing, 0, Themes.Spacing, Themes.Spacing);
            // Uses the same column formula as LibrarySeriesCell, so each side matches the cover
            // size its child cell computed.
            var panelWidth = ((RootPage.PanelWidth - General.Spacing*3)/2);
            var contentHeight = (SmallCover.SeriesRatio*panelWidth).ToPixels();
            var sideWidth = panelWidth.ToPixels();
            leftCell.PopulateLayout();
            rightCell.PopulateLayout();
            // Each side is as tall as the cover plus the footer. Left and Right gravity pin the
            // two cells to opposite edges inside the padding, and the remaining width forms the
            // gap between the columns.
            AddView(leftCell, new FrameLayout.LayoutParams(sideWidth, contentHeight + LibrarySeriesCell.FooterHeight, GravityFlags.Left));
            AddView(rightCell, new FrameLayout.LayoutParams(sideWidth, contentHeight + LibrarySeriesCell.FooterHeight, GravityFlags.Right));
            // The outer height adds one spacing for the bottom padding set above.
            LayoutParameters = new ViewGroup.LayoutParams(RootPage.PanelWidth.ToPixels(), contentHeight + LibrarySeriesCell.FooterHeight + Themes.Spacing);
            SetMinimumHeight(contentHeight + LibrarySeriesCell.FooterHeight + Themes.Spacing);
            SetMinimumWidth(RootPage.PanelWidth.ToPixels());
        }

        public void UpdateData(object data)
        {
            var tuple = (SeriesGroupper.TwoSeriesNode)data;
            leftCell.UpdateData(tuple.LeftSeriesWidget);
            rightCell.UpdateData(tuple.RightSeriesWidget);
        }
    }
}
