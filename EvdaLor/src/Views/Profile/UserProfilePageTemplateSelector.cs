/*
 * Picks the cell template for each item in the profile list by the item's runtime type. The
 * profile view model gets the header, a skins shelf gets the shelf view, and grouped achievement
 * rows get the badges title or the badge row. Any other item type throws, so every item fed to the
 * list must be one of these four types.
 */
using Xamarin.Forms;

using EvdaLor.Views.Widgets.Profile;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Profile;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using EvdaLor.Controls;
using EvdaLor.Const;
using EvdaLor.Localization;
using System;

namespace EvdaLor.Views.Profile
{
	class UserProfilePageTemplateSelector: DataTemplateSelector
	{
		public DataTemplate HeaderTemplate { get; set; } = new DataTemplate(typeof(UserProfileHeader));
		public DataTemplate SkinsShelfTemplate { get; set; } = new DataTemplate(typeof(SkinsShelfView));
		/// <summary>
		/// The default is an empty template with no content, so badge rows show nothing until a
		/// caller assigns a real template.
		/// </summary>
		public DataTemplate BadgesRowTemplate { get; set; } = new DataTemplate();
		/// <summary>
		/// The factory runs each time the template is created, so every title cell gets its own new
		/// StackLayout and label.
		/// </summary>
		public DataTemplate BadgesTitleTemplate { get; set; } = new DataTemplate(()=> {
			var titleView = new StackLayout () {
				Padding = General.Padding,
				Orientation= StackOrientation.Horizontal,
				HeightRequest = Shelf.HeaderHeight,
				WidthRequest = SubPage.Width,
			};

			var titleLabel = new ExtLabel () {
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Start,
				FontSize = Fonts.ExtraLargeFontSize,
				FontFamily = Fonts.BoldFont,
				TextColor = Themes.GreyFontColor,
				Text = AppResources.ProfileBadgesCollection
			};
			titleView.Children.Add (titleLabel);

			return titleView;
		});

		protected override DataTemplate OnSelectTemplate (object item, BindableObject container)
		{
			if (item is CollectionGroupper<AchievementViewModel>.ItemsRow) {
				return BadgesRowTemplate;
			}
			if (item is UserProfileViewModel) {
				return HeaderTemplate;
			}
			if (item is SkinsShelf) {
				return SkinsShelfTemplate;
			}
			if (item is CollectionGroupper<AchievementViewModel>.TitleRow) {
				return BadgesTitleTemplate;
			}
			// A type outside the four checked cases fails loudly here and does not quietly fall
			// back to a null template.
			throw new ArgumentException ("Unsupported item type", nameof (item));
		}
	}
}
