/*
 * Shows up to two series cells stacked in one list cell, filled from a row of grouped items. The
 * constructor creates both cells hidden. PopulateLayout builds them and places the bottom cell
 * below the top one, and UpdateData then shows and fills one or both for each row.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;

namespace EvdaLor.Droid.Widgets.SeriesCells
{
    class ShopDoubleSeriesCell : FrameLayout, ICellView
    {
        readonly int seriesWidth;
        readonly int seriesHeight;
        readonly int spacing;
        readonly ShopSeriesCell topSeriesCell;
        readonly ShopSeriesCell bottomSeriesCell;

        public ShopDoubleSeriesCell(Context context, int seriesWidth, int seriesHeight, int spacing) : base(context)
        {
            this.seriesWidth = seriesWidth;
            this.seriesHeight = seriesHeight;
            this.spacing = spacing;
            topSeriesCell = new ShopSeriesCell(context, seriesWidth, seriesHeight) { Visibility = ViewStates.Gone };
            bottomSeriesCell = new ShopSeriesCell(context, seriesWidth, seriesHeight) { Visibility = ViewStates.Gone };
        }

      
        public void PopulateLayout()
        {
            topSeriesCell.PopulateLayout();
            bottomSeriesCell.PopulateLayout();
            AddView(topSeriesCell, new LayoutParams(seriesWidth, seriesHeight, GravityFlags.Top));
            // The bottom cell starts one cell height plus spacing down, e.g. seriesHeight 200 and
            // spacing 10 put its top at 210.
            AddView(bottomSeriesCell, new LayoutParams(seriesWidth, seriesHeight, GravityFlags.Top) { TopMargin = seriesHeight + spacing });
        }

        /// <summary>
        /// A one-item row shows only the top cell, and a two-item row fills both. A null row,
        /// another type or any other count hides both cells and leaves their old data in place.
        /// </summary>
        public void UpdateData(object data)
        {
            var data1 = data as CollectionGroupper<Services.IWidget>.ItemsRow;
            if (data1?.Count == 1)
            {
                topSeriesCell.Visibility = ViewStates.Visible;
                bottomSeriesCell.Visibility = ViewStates.Gone;
                topSeriesCell.UpdateData(data1[0]);
            }
            else if (data1?.Count == 2)
            {
                topSeriesCell.Visibility = ViewStates.Visible;
                bottomSeriesCell.Visibility = ViewStates.Visible;
                topSeriesCell.UpdateData(data1[0]);
                bottomSeriesCell.UpdateData(data1[1]);
            }
            else
            {
                topSeriesCell.Visibility = ViewStates.Gone;
                bottomSeriesCell.Visibility = ViewStates.Gone;
            }
        }
    }
}
