/*
 * Renders GridView as a RecyclerView. A horizontal grid uses a single-row linear manager that lays
 * out extra space ahead of scrolling. A vertical grid uses a GridLayoutManager whose span count
 * comes from the element width. Every new element gets a new RecyclerView and GridViewAdapter, and
 * ItemsSource changes are passed to the adapter. Spacing comes from an item decoration that
 * UpdatePadding replaces at creation and on each non-zero size change. A configuration change with
 * a different orientation rebuilds all of this.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Controls.Collections.GridView), typeof(EvdaLor.Droid.Renderers.GridViewRenderer))]
namespace EvdaLor.Droid.Renderers
{
    using System;
    using System.ComponentModel;
    using Android.Content;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.Support.V7.Widget;
    using EvdaLor.Controls.Collections;
    using AView = Android.Views.View;

    public class GridViewRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<GridView, RecyclerView>
    {
        private readonly Orientation orientation = Orientation.Undefined;
        private RecyclerView.LayoutManager layoutManager;
        private GridViewAdapter adapter;
        private RecyclerView.ItemDecoration paddingDecoration;

        protected override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            if (newConfig.Orientation != this.orientation)
            {
                // Raises OnElementChanged again with the same element as both old and new. That
                // builds a new RecyclerView and adapter and reapplies the spacing.
                this.OnElementChanged(new Xamarin.Forms.Platform.Android.ElementChangedEventArgs<GridView>(this.Element, this.Element));
            }
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<GridView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // Each call replaces the native control, and with it the layout manager and
                // adapter fields.
                this.SetNativeControl(this.CreateRecyclerView());
                this.UpdatePadding(this.Control);
            }
            else if (e.OldElement != null)
            {
                // Items is cleared before the adapter reference is dropped, so the adapter no
                // longer holds the old item source.
                this.adapter.Items = null;
                this.adapter = null;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == GridView.ItemsSourceProperty.PropertyName)
            {
                this.adapter.Items = this.Element.ItemsSource;
            }
        }

        private RecyclerView CreateRecyclerView()
        {
            var recyclerView = new RecyclerView(Android.App.Application.Context);
            if (this.Element.IsHorizontal)
            {
                // The item width in pixels is passed as extra layout space, so about one more item
                // is laid out beyond the visible area.
                var linearlayoutManager = new PreCachedLinearLayoutManager(
                    this.Context,                    
                    LinearLayoutManager.Horizontal,
                    false,
                    this.ConvertDpToPixels(this.Element.ItemWidth));
                this.layoutManager = linearlayoutManager;
            }
            else
            {
               // Starts with one span; UpdatePadding sets the real count once the element has a
               // width.
               var layoutGrid = new GridLayoutManager(this.Context, 1);
               this.layoutManager = layoutGrid;
            }
     
            recyclerView.SetLayoutManager(this.layoutManager);
            // With no item animator, item changes appear without animation.
            recyclerView.SetItemAnimator(null);
            // HasFixedSize tells RecyclerView that adapter changes do not change its own size,
            // which avoids a full relayout.
            recyclerView.HasFixedSize = true;
            recyclerView.HorizontalScrollBarEnabled = this.Element.IsHorizontal;
            recyclerView.VerticalScrollBarEnabled = !this.Element.IsHorizontal;
            this.adapter = new GridViewAdapter(this.Element, recyclerView);
            recyclerView.SetAdapter(this.adapter);
            return recyclerView;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            if (w > 0 && h > 0)
            {
                this.UpdatePadding(this.Control);
            }
        }

        private void UpdatePadding(RecyclerView view)
        {
            // Spacing comes only from the decoration, so the native padding is zeroed.
            view.SetPadding(0, 0, 0, 0);
            if (this.paddingDecoration != null)
            {
                // The old decoration is removed first, so repeated calls do not stack offsets.
                view.RemoveItemDecoration(this.paddingDecoration);
            }

            if (this.Element.IsHorizontal)
            {                
                this.paddingDecoration = new SpaceItemsDecoration(this.ConvertDpToPixels(this.Element.ColumnSpacing), this.ConvertDpToPixels(this.Element.RowSpacing));
            }
            else if (this.Element.Width > 0)
            {
                // Computed in Forms units: each column takes ItemWidth plus ColumnSpacing, with
                // one spacing kept for the trailing edge. For example, Width 360, ItemWidth 100
                // and ColumnSpacing 10 give floor(350 / 110) = 3 columns. The result is clamped to
                // at least 1.
                var columnsInRow = (int)Math.Floor((this.Element.Width - this.Element.ColumnSpacing) / (this.Element.ItemWidth + this.Element.ColumnSpacing));
                this.paddingDecoration = new SpaceItemsDecoration(this.ConvertDpToPixels(this.Element.ColumnSpacing), this.ConvertDpToPixels(this.Element.RowSpacing), Math.Max(1, columnsInRow));
                ((GridLayoutManager)this.layoutManager).SpanCount = Math.Max(1, columnsInRow);
            }

            if (this.paddingDecoration != null)
            {
                view.AddItemDecoration(this.paddingDecoration);
            }            
        }

        private int ConvertDpToPixels(double dpValue)
        {
            // The result is truncated: 10 dp at density 2.625 is 26.25, which becomes 26 px.
            int valueInPx = (int)(dpValue * this.Resources.DisplayMetrics.Density);
            return valueInPx;
        }

        private class PreCachedLinearLayoutManager : LinearLayoutManager
        {            
            private readonly int extraSpace;

            public PreCachedLinearLayoutManager(Context context, int orientation, bool reverseLayout, int extraSpace = 0) 
                : base(context, orientation, reverseLayout)
            {                
                this.extraSpace = extraSpace;
            }

            protected override int GetExtraLayoutSpace(RecyclerView.State state)
            {
                // An extra space of zero falls back to the default.
                return this.extraSpace == 0 ? base.GetExtraLayoutSpace(state) : this.extraSpace;
            }
        }

        /// <summary>
        /// Splits the column spacing across the columns so that every gap between neighbours equals
        /// the full spacing. With includeEdge, the outer edges get it as well.
        /// </summary>
        private class SpaceItemsDecoration : RecyclerView.ItemDecoration
        {
            private readonly int columnSpacing;
            private readonly int rowSpacing;
            private readonly bool includeEdge;
            private readonly int maxColumnsCount;

            public SpaceItemsDecoration(int columnSpacing, int rowSpacing, int maxColumnsCount = int.MaxValue, bool includeEdge = true)
            {
                this.columnSpacing = columnSpacing;
                this.rowSpacing = rowSpacing;
                this.includeEdge = includeEdge;
                this.maxColumnsCount = maxColumnsCount;
            }

            public override void GetItemOffsets(Rect outRect, AView view, RecyclerView parent, RecyclerView.State state)
            {
                int position = parent.GetChildLayoutPosition(view);
                // int.MaxValue marks the single-row horizontal case, where every item counts as a
                // column of one row.
                var columnsCount = this.maxColumnsCount == int.MaxValue ? state.ItemCount : this.maxColumnsCount;
                var column = position % columnsCount;

                if (this.includeEdge)
                {
                    // With 3 columns and spacing 30, the left/right offsets are 30/10, 20/20 and
                    // 10/30. Each inner gap is then 10 + 20 = 30, and each edge is 30.
                    outRect.Left = this.columnSpacing - (column * this.columnSpacing / columnsCount);
                    outRect.Right = (column + 1) * this.columnSpacing / columnsCount;

                    // Only the first row gets top spacing, and every item gets bottom spacing, so
                    // rows are one rowSpacing apart.
                    if (position < columnsCount)
                    {                        
                        outRect.Top = this.rowSpacing;
                    }

                    outRect.Bottom = this.rowSpacing;
                }
                else
                {
                    // Without edges, 3 columns and spacing 30 give left/right offsets of 0/20,
                    // 10/10 and 20/0. Inner gaps stay 30 and the outer edges get nothing.
                    outRect.Left = column * this.columnSpacing / columnsCount;
                    outRect.Right = this.columnSpacing - ((column + 1) * this.columnSpacing / columnsCount);
                    if (position >= columnsCount)
                    {                        
                        outRect.Top = this.rowSpacing;
                    }                
                }
            }
        }        
    }
}
