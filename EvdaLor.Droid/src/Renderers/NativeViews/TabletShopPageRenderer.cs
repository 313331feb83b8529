/*
 * Renders the tablet shop page as two native columns, each with its own template selector and cell
 * factories. The right column maps the featured block, a spacer and six shelf keys, all built as
 * ShelfWigetView, plus a one-row series shelf. The left column maps the same series key to a
 * two-row series shelf instead. Both series shelves receive NavigateToBubbleSeriesCommand, which
 * is read from ViewModel when the cell is built.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using EvdaLor.Droid.Renderers.NativeViews;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets.FriendActions;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Profile;
using EvdaLor.Views.Main;
using EvdaLor.Views.Main.Tablet;
using EvdaLor.Views.Widgets;
using Xamarin.Forms.Platform.Android;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using FFImageLoading.Extensions;
using EvdaLor.Droid.Widgets;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.Tablet.TabletShopPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.TabletShopPageRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
	internal class TabletShopPageRenderer : TabletComplexPageView<ShopViewModel>
	{
		protected override ViewProvider CreateViewProvider(Context context)
		{
			var viewHolderSelector = new TabletShopPageTemplateSelector();
			var viewProvider = new ViewProvider(viewHolderSelector);

			viewProvider.RegisterView("FakeRowTemplate", ctx => Themes.GetSpaceView(ctx, 1));
			viewProvider.RegisterView("FeaturedTemplate", ctx => new FeaturedWigetView(ctx));
			viewProvider.RegisterView("ShelfCompactTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ShelfDetailsTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ShelfPopularCompactTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ShelfPopularDetailsTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ShelfFriendsCompactTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ShelfFriendsDetailsTemplate", ctx => new ShelfWigetView(ctx));
			// The command is taken from ViewModel when this factory runs, so a cell keeps the
			// command of the model current at its creation.
			viewProvider.RegisterView("SeriesShelfTemplate", ctx => new SeriesShelfView(ctx, ViewModel.NavigateToBubbleSeriesCommand));

			return viewProvider;
		}

		protected override ViewProvider CreateLeftViewProvider(Context context)
		{
			var viewHolderSelector = new TabletShopPageLeftTemplateSelector();
			var viewProvider = new ViewProvider(viewHolderSelector);

			viewProvider.RegisterView("FakeRowTemplate", ctx => Themes.GetSpaceView(ctx, 1));
			viewProvider.RegisterView("FeaturedTemplate", ctx => new FeaturedWigetView(ctx));
			// Same key as the right column, but here it builds the two-row series shelf.
			viewProvider.RegisterView("SeriesShelfTemplate", ctx => new TwoRowsSeriesShelfView(ctx, ViewModel.NavigateToBubbleSeriesCommand));

			return viewProvider;
		}
	}
}
