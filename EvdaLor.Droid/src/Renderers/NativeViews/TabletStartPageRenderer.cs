/*
 * Renders the tablet start page by registering native cell factories for every template key its
 * selector can return. These cover shelves, a social-login attacher, news, friend-feed entries, a
 * paging loader, a go-to-shop prompt and a game widget. Most factories pass commands taken from
 * ViewModel when each cell is created, so cells are wired to whatever model is current at that
 * moment.
 */
using Android.Content;
using EvdaLor.Droid.Renderers.NativeViews;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.FriendActions;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using EvdaLor.Views.Main.Tablet;
using EvdaLor.Views.Widgets;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.Tablet.TabletStartPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.TabletStartPageRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
	internal class TabletStartPageRenderer : TabletComplexPageView<StartViewModel>
	{
		protected override ViewProvider CreateViewProvider(Context context)
		{
			var viewHolderSelector = new TabletStartPageTemplateSelector();
			var viewProvider = new ViewProvider(viewHolderSelector);

			viewProvider.RegisterView("FakeRowTemplate", ctx => Themes.GetSpaceView(ctx, 1));
			viewProvider.RegisterView("FeaturedTemplate", ctx => new FeaturedWigetView(ctx));
			viewProvider.RegisterView("ShelfCompactTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ShelfDetailsTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ProfileAttacherTemplate", ctx => new AttachSocialLoginView(ctx, true));
			// News cells get both a navigation command and a like command.
			viewProvider.RegisterView("NewsTemplate", ctx => new NewsWidget(ctx, ViewModel.NavigateToDetailsCommand, ViewModel.LikeNewsCommand, true));

			// The feed keys are distinct, but the registration and "other" entries both build the
			// same FriendActionHeader. The remaining feed entries get a profile command, and the
			// series and news entries also get a command for the item the action affected.
			viewProvider.RegisterView("FeedSingleTemplate", ctx => new SingleDetailsFriendAction(ctx, ViewModel.NavigateToProfileCommand));
			viewProvider.RegisterView("FeedSeriesTemplate", ctx => new SeriesDetailsFriedAction(ctx, ViewModel.NavigateToProfileCommand, ViewModel.NavigateToActionAffectedItemCommand));
			viewProvider.RegisterView("FeedNewsTemplate", ctx => new NewsDetailsFriendAction(ctx, ViewModel.NavigateToProfileCommand, ViewModel.NavigateToActionAffectedItemCommand));
			viewProvider.RegisterView("FeedRegisterTemplate", ctx => new FriendActionHeader(ctx, ViewModel.NavigateToProfileCommand, true));
			viewProvider.RegisterView("FeedOtherTemplate", ctx => new FriendActionHeader(ctx, ViewModel.NavigateToProfileCommand, true));
			viewProvider.RegisterView("FeedPageTemplate", ctx => new PageCommentDetailsFriendAction(ctx, ViewModel.NavigateToProfileCommand));
			// The loader receives four messages: loading, the no-more-news text twice, and a
			// no-network text.
			viewProvider.RegisterView("LoaderTemplate", ctx => new ShowMoreWidget(ctx, AppResources.Loading, AppResources.LoadingNoMoreNews, AppResources.LoadingNoMoreNews, AppResources.LoadingNoNetwork));
			// Reuses the no-content view as an in-list cell, wired to the model's shop command.
			viewProvider.RegisterView("GotoShopTemplate", ctx => new NoContentView(ctx, ViewModel.GotoShopCommand));
			// The game cell is a Xamarin.Forms view wrapped into a native cell through
			// CreateByFormsView, not a native widget.
			viewProvider.RegisterView("GameTemplate", ctx => CreateByFormsView(new GameWidgetView()));
			return viewProvider;
		}
	}
}
