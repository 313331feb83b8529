/*
 * Renders the series shop page on Android as a list whose rows are native views picked by template
 * name. CreateViewProvider pairs each name produced by SeriesShopPageTemplateSelector with a
 * factory for a cell view, and CreateItemDecoration adds a gap below every row except 1x1
 * placeholder rows. Singles are shown in rows of one, two or three compact cells set side by side
 * by left margins, each row filled from a node of the grouped collection adapter in UpdateData.
 * The row classes add their child cells to themselves only inside PopulateLayout.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.Comments;
using EvdaLor.Droid.Widgets.SeriesCells;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Droid.Widgets.SingleCells;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using EvdaLor.Views.Main;
using Const = EvdaLor.Const;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.SeriesShopPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.SeriesShopPageRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    class SeriesShopPageRenderer : ListPageViewNoRefresh<SeriesViewModel>
    {
        protected override RecyclerView.ItemDecoration CreateItemDecoration()
        {
            // Themes.Spacing is the vertical gap between rows here and also the horizontal gap
            // inside the single rows below, so changing it moves both.
            return new ItemsDecoration(Themes.Spacing);
        }

        protected override ViewProvider CreateViewProvider(Context context)
        {
            // The names registered below must match the names the selector assigns to items.
            var viewProvider = new ViewProvider(new SeriesShopPageTemplateSelector());
            viewProvider.RegisterView("HeaderTemplate", ctx => new FullSeriesCell(ctx));
            // Subscription and accordion header items get a 1x1 FakeView, so they hold a list
            // position but show nothing and receive no row gap.
            viewProvider.RegisterView("SubscriptionTemplate", ctx => new FakeView(ctx));
            // Details and compact foliant templates build the same shelf widget with the same
            // flag, so both render alike on this page.
            viewProvider.RegisterView("FoliantsDetailsTemplate", ctx => new ShelfWigetView(ctx, true));
            viewProvider.RegisterView("FoliantsCompactTemplate", ctx => new ShelfWigetView(ctx, true));
            viewProvider.RegisterView("AccordionHeaderTemplate", ctx => new FakeView(ctx));
            viewProvider.RegisterView("OneSingleTemplate", ctx => new OneSingleCell(ctx));
            viewProvider.RegisterView("TwoSinglesTemplate", ctx => new TwoSingleCell(ctx));
            viewProvider.RegisterView("ThreeSinglesTemplate", ctx => new ThreeSingleCell(ctx));
            // ViewModel is read when the lambda runs, not when it is registered, so the command
            // comes from whatever view model is set at the moment the cell is created.
            viewProvider.RegisterView("MyReviewTemplate", ctx => new MyReviewWiget(ctx, ViewModel.EditReviewCommand));
            viewProvider.RegisterView("WriteReviewTemplate", ctx => new WriteMyReviewWiget(ctx, ViewModel.WriteReviewCommand));
            viewProvider.RegisterView("ReviewSwithTemplate", ctx => new ReviewSwitchWiget(Context, ViewModel.SwitchReviewCommand));
            viewProvider.RegisterView("ReviewTemplate", ctx => new ReviewWiget(Context, ViewModel.ShowProfileCommand, ViewModel.VoteForCommand));
            // The four localized strings are passed to ShowMoreWidget in this order.
            viewProvider.RegisterView("LoaderTemplate",
                ctx => new ShowMoreWidget(ctx, 
                    AppResources.Loading, 
                    AppResources.LoadingNoMoreReview, 
                    AppResources.ReviewSeriesBeFirt,
                    AppResources.LoadingNoNetwork));
            return viewProvider;
        }

        private sealed class ItemsDecoration : RecyclerView.ItemDecoration
        {
            private readonly int rowSpacing;

            public ItemsDecoration(int rowSpacing)
            {
                this.rowSpacing = rowSpacing;
            }

            public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
            {
                // RecyclerView resets outRect to zero before each call, so returning early leaves
                // placeholder rows with no offset at all.
                if (view is FakeView)
                    return;
                // Only the bottom edge is set: with a spacing of 8 px every visible row has 8 px
                // below it and none above or beside it.
                outRect.Bottom = rowSpacing;
            }
        }

        private sealed class OneSingleCell : FrameLayout, ICellView
        {
            private readonly CompactSingleCell leftView;

            public OneSingleCell(Context context) : base(context)
            {
                leftView = new CompactSingleCell(context);
                // The minimum size is that of a full sub-page row, so a row holding one cell takes
                // the same space as a row of three.
                SetMinimumWidth(Const.SubPage.Width.ToPixels());
                SetMinimumHeight(Const.SmallCover.ThreeInRowRowSize.Height.ToPixels());
            }

            public void PopulateLayout()
            {
                leftView.PopulateLayout();
                // -2 is ViewGroup.LayoutParams.WrapContent for the height; the width is the cell's
                // own WidgetWidth, inset one spacing from the left edge.
                AddView(leftView, new LayoutParams(leftView.WidgetWidth, -2, GravityFlags.Left | GravityFlags.Top) { LeftMargin = Themes.Spacing});
            }

            public void UpdateData(object data)
            {
                var node = data as SingleTreeToGrouppedCollectionAdapter.OneItemNode;
                // The as cast yields null for any other node type, and the null-conditional then
                // passes null on to the cell.
                leftView.UpdateData(node?.LeftWidget);
            }
        }

        private sealed class TwoSingleCell : FrameLayout, ICellView
        {
            private readonly CompactSingleCell leftView;
            private readonly CompactSingleCell centralView;

            public TwoSingleCell(Context context) : base(context)
            {
                leftView = new CompactSingleCell(context);
                centralView = new CompactSingleCell(context);
                SetMinimumWidth(Const.SubPage.Width.ToPixels());
                SetMinimumHeight(Const.SmallCover.ThreeInRowRowSize.Height.ToPixels());
            }

            public void PopulateLayout()
            {
                leftView.PopulateLayout();
                centralView.PopulateLayout();
                AddView(leftView, new LayoutParams(leftView.WidgetWidth, -2, GravityFlags.Left | GravityFlags.Top) { LeftMargin = Themes.Spacing });
                // The second cell sits one width and two spacings from the edge: with spacing 8
                // and width 100 the cells start at 8 and 116 px. Its width is taken from leftView,
                // so all compact cells are treated as equally wide.
                AddView(centralView, new LayoutParams(leftView.WidgetWidth, -2, GravityFlags.Left | GravityFlags.Top) { LeftMargin = 2*Themes.Spacing + leftView.WidgetWidth });
            }

            public void UpdateData(object data)
            {
                var node = data as SingleTreeToGrouppedCollectionAdapter.TwoItemsNode;
                leftView.UpdateData(node?.LeftWidget);
                centralView.UpdateData(node?.CentreWidget);
            }
        }

        private sealed class ThreeSingleCell : FrameLayout, ICellView
        {
            private readonly CompactSingleCell leftView;
            private readonly CompactSingleCell centralView;
            private readonly CompactSingleCell rigthView;

            public ThreeSingleCell(Context context) : base(context)
            {
                leftView = new CompactSingleCell(context);
                centralView = new CompactSingleCell(context);
                rigthView = new CompactSingleCell(context);
            }

            public void PopulateLayout()
            {
                leftView.PopulateLayout();
                centralView.PopulateLayout();
                rigthView.PopulateLayout();
                AddView(leftView, new LayoutParams(leftView.WidgetWidth, -2, GravityFlags.Left | GravityFlags.Top) { LeftMargin = Themes.Spacing });
                AddView(centralView, new LayoutParams(leftView.WidgetWidth, -2, GravityFlags.Left | GravityFlags.Top) { LeftMargin = 2*Themes.Spacing + leftView.WidgetWidth});
                // Continuing the same example, the third cell starts at 3*8 + 2*100 = 224 px.
                AddView(rigthView, new LayoutParams(leftView.WidgetWidth, -2, GravityFlags.Left | GravityFlags.Top) { LeftMargin = 3*Themes.Spacing + 2*leftView.WidgetWidth});
            }

            public void UpdateData(object data)
            {
                var node = data as SingleTreeToGrouppedCollectionAdapter.ThreeItemsNode;
                leftView.UpdateData(node?.LeftWidget);
                centralView.UpdateData(node?.CentreWidget);
                rigthView.UpdateData(node?.RightWidget);
            }
        }

        /// <summary>
        /// A 1x1 view for templates that show nothing; ItemsDecoration recognises it by its type to
        /// withhold the row gap.
        /// </summary>
        private sealed class FakeView : View, ICellView
        {
            public FakeView(Context context) : base(context)
            {
                LayoutParameters = new ViewGroup.LayoutParams(1,1);
            }

            /// <summary>
            /// It has no children, so there is nothing to build or bind.
            /// </summary>
            public void PopulateLayout()
            {
            }

            public void UpdateData(object data)
            {
            }
        }
    }
}
