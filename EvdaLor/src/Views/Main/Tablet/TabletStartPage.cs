/*
 * Builds the tablet start screen and chooses a view for each item in its feed. TabletStartPage
 * stacks the top bar, a content view tied to StartViewModel and the cache activity indicator, with
 * the content view placed by RootPage's portrait and landscape bounds. The selector tests each
 * item's runtime type in a fixed order. It then splits friend actions by result type and object
 * type, and falls back to a transparent spacer.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.ViewModels;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;
using EvdaLor.Views.Widgets.General;
using EvdaLor.Views.Widgets.Feed;
using EvdaLor.DataModel;
using System.Windows.Input;
using EvdaLor.Utils;
using EvdaLor.Views.Widgets.Singles;
using EvdaLor.Views.Widgets;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Views.Main.Tablet
{
    class TabletStartPage : OrientedSubPageView
    {
        public TabletStartPage()
        {
            BackgroundColor = Themes.PageBackMediumColor;
            Children.Add(new RootPageTopBarView());
            Children.Add(new TabletStartPageContent());
            Children.Add(NativeContentView<StartViewModel>.GetCacheActivityIndicator());
        }
    }

    class TabletStartPageContent : NativeContentView<StartViewModel>
    {
        public TabletStartPageContent()
        {
            SetValue(OrientedAbsoluteLayout.PortraitBoundsProperty, RootPage.PortraitContentBounds);
            SetValue(OrientedAbsoluteLayout.LandscapeBoundsProperty, RootPage.LandscapeContentBounds);
            SetValue(AbsoluteLayout.LayoutFlagsProperty, RootPage.Flags);
        }
    }

    public class TabletStartPageTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Order matters because several tests are interfaces. An item implementing both ILoader
        /// and ICommand gets LoaderTemplate, and any ICommand that matched nothing earlier gets the
        /// NoContentCell template.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is FeaturedWidget)
                return FeaturedTemplate;
            if (item is News)
                return NewsTemplate;
            if (item is GameWidget)
                return GameTemplate;
            if (item is ProfileAttacher)
                return ProfileAttacherTemplate;
            if (item is ILoader)
                return LoaderTemplate;
            if (item is ICommand)
                return GotoShopTemplate;

            var widget = item as ShelfWidget;
            if (widget != null)
            {				            
				// Compact shelves get ShelfCompactTemplate and all others get
				// ShelfDetailsTemplate. Both default to a DataTemplate with no view type or
				// factory set here.
				if (!HelfHelper.IsCompactWidgets(widget))
                    return ShelfDetailsTemplate;
                else
                    return ShelfCompactTemplate;
            }

            var feed = item as FriendAction;
            if (feed != null)
            {
                // Only these four result and object pairs get dedicated cells. For example, a
                // Review on a Series gives FeedSeriesTemplate, while a Comment on a Single falls
                // through to FeedOtherTemplate.
                if (feed.ResultType == FriendActionResult.PageComment && feed.ObjectType == FriendActionObject.Single)
                    return FeedPageTemplate;
                else if (feed.ResultType == FriendActionResult.Review && feed.ObjectType == FriendActionObject.Single)
                    return FeedSingleTemplate;
                else if (feed.ResultType == FriendActionResult.Review && feed.ObjectType == FriendActionObject.Series)
                    return FeedSeriesTemplate;
                else if (feed.ResultType == FriendActionResult.Comment && feed.ObjectType == FriendActionObject.News)
                    return FeedNewsTemplate;
                else
                    return FeedOtherTemplate;
            }

            // Reached by null and by any type not tested above, giving a small transparent spacer
            // instead of no template.
            return FakeRowTemplate;			
        }

        /// <summary>
        /// Public setters let callers replace any of these views. Each DataTemplate built from a
        /// type creates a fresh instance of that type for every item it renders.
        /// </summary>
        public DataTemplate FeaturedTemplate { get; set; } = new DataTemplate(typeof(TabletFeaturedView));
        public DataTemplate ShelfCompactTemplate { get; set; } = new DataTemplate();
        public DataTemplate ShelfDetailsTemplate { get; set; } = new DataTemplate();
        public DataTemplate NewsTemplate { get; set; } = new DataTemplate(typeof(RootNewsCell));
        public DataTemplate ProfileAttacherTemplate { get; set; } = new DataTemplate(typeof(AttachLoginCell));
        public DataTemplate FeedSingleTemplate { get; set; } = new DataTemplate(typeof(SingleReviewCell));
        public DataTemplate FeedPageTemplate { get; set; } = new DataTemplate(typeof(PageCommentCell));
        public DataTemplate FeedSeriesTemplate { get; set; } = new DataTemplate(typeof(SeriesReviewCell));
        public DataTemplate FeedNewsTemplate { get; set; } = new DataTemplate(typeof(NewsCommentCell));
        public DataTemplate FeedRegisterTemplate { get; set; } = new DataTemplate(typeof(RegisterCell));
        public DataTemplate FeedOtherTemplate { get; set; } = new DataTemplate(typeof(OtherCell));
        public DataTemplate LoaderTemplate { get; set; } = new DataTemplate(typeof(LoaderView));
        public DataTemplate GotoShopTemplate { get; set; } = new DataTemplate(typeof(NoContentCell));
        public DataTemplate GameTemplate { get; set; } = new DataTemplate(typeof(GameWidgetView));
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView { HeightRequest = General.Spacing, WidthRequest = General.Spacing, Color = Color.Transparent, });
    }
}
