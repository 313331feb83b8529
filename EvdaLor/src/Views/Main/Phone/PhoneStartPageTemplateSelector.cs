/*
 * Chooses a view template for each item of the phone start feed by its runtime type, mapping
 * featured, news, game, profile attacher, loader, shelf and friend action items each to their own
 * cell. Every template is a settable property with a default, and FakeRowTemplate builds a
 * transparent spacer in code instead of from a view type.
 */
using Xamarin.Forms;
using EvdaLor.Views.Widgets.Singles;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Views.Widgets.General;
using EvdaLor.DataModel;
using EvdaLor.Views.Widgets.Feed;
using EvdaLor.Utils;
using EvdaLor.Views.Widgets;
using EvdaLor.Const;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Views.Main.Phone
{
	public class PhoneStartPageTemplateSelector : DataTemplateSelector
	{
		public DataTemplate FeaturedTemplate { get; set; } = new DataTemplate(typeof (FeaturedView));

		public DataTemplate ShelfCompactTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));
		public DataTemplate ShelfDetailsTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));

		public DataTemplate NewsTemplate { get; set; } = new DataTemplate(typeof(RootNewsCell));

		public DataTemplate ProfileAttacherTemplate { get; set; } = new DataTemplate(typeof(AttachLoginCell));

		public DataTemplate FeedSingleTemplate { get; set; } = new DataTemplate(typeof(SingleReviewCell));
		public DataTemplate FeedPageTemplate { get; set; } = new DataTemplate(typeof(PageCommentCell));
		public DataTemplate FeedSeriesTemplate { get; set; } = new DataTemplate(typeof(SeriesReviewCell));
		public DataTemplate FeedNewsTemplate { get; set; } = new DataTemplate(typeof(NewsCommentCell));
		public DataTemplate FeedRegisterTemplate { get; set; } = new DataTemplate(typeof(RegisterCell));
		public DataTemplate FeedOtherTemplate { get; set; } = new DataTemplate(typeof(OtherCell));

		public DataTemplate LoaderTemplate { get; set; } = new DataTemplate(typeof(LoaderView));

		public DataTemplate GameTemplate { get; set; } = new DataTemplate(typeof(GameWidgetView));

		/// <summary>
		/// A square sized by General.Spacing on both sides and transparent, so only the space it
		/// takes up shows.
		/// </summary>
		public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() =>
			{
				var box = new BoxView();
				box.HeightRequest = General.Spacing;
				box.WidthRequest = General.Spacing;
				box.Color = Color.Transparent;
				return box;
			});

		/// <summary>
		/// Type checks run in order and the first match wins; shelves pick the details or compact
		/// template through HelfHelper.IsCompactWidgets.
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

			var sheled = item as ShelfWidget;

			if (sheled != null)
			{
				if (!HelfHelper.IsCompactWidgets(sheled))
					return ShelfDetailsTemplate;
				return ShelfCompactTemplate;
			}

			var actionFriend = item as FriendAction;

			// A friend action is matched on result and object type together; for example a Review
			// on a Series gets the series cell, while a Comment on a Single or any other unlisted
			// pair falls through to FeedOtherTemplate.
			if (actionFriend != null)
			{
				if (actionFriend.ResultType == FriendActionResult.PageComment && actionFriend.ObjectType == FriendActionObject.Single)
					return FeedPageTemplate;

				if (actionFriend.ResultType == FriendActionResult.Review && actionFriend.ObjectType == FriendActionObject.Single)
					return FeedSingleTemplate;

				if (actionFriend.ResultType == FriendActionResult.Review && actionFriend.ObjectType == FriendActionObject.Series)
					return FeedSeriesTemplate;

				if (actionFriend.ResultType == FriendActionResult.Comment && actionFriend.ObjectType == FriendActionObject.News)
					return FeedNewsTemplate;

				return FeedOtherTemplate;
			}

			// Anything unmatched, null included, gets the spacer row.
			return FakeRowTemplate;
		}
	}
}
