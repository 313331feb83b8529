/*
 * Builds the phone profile screen and chooses templates for its list rows. The page fills its
 * whole area with the profile content and then adds a cache indicator. It adds a second indicator
 * last, so that one is topmost, bound to the view model's avatar-loading flag. It also subscribes
 * to the "AvatarChanged" message sent with an Application as sender, and answers by showing a
 * localized success flyout over the page. The template selector maps four item kinds to the
 * header, skins shelf, badge row and badge title templates. Any other item throws.
 */
using System;
using System.Linq;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

using EvdaLor.Mvvm;
using EvdaLor.Views;
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.Services;
using EvdaLor.ViewModels;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Profile;
using EvdaLor.Views.Widgets.Profile;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;


namespace EvdaLor.Views.Main.Phone
{
	internal class PhoneProfilePage : SubPageView
    {
		#region constructors .................................................


		public PhoneProfilePage()
		{
            var indicator = NativeContentView<MyProfileViewModel>.GetCustomActivityIndicator(); 
            // Visibility and spinning are bound to the same IsAvatarLoading flag. The indicator
            // therefore appears and animates only while the avatar loads.
            indicator.SetBinding(VisualElement.IsVisibleProperty, (MyProfileViewModel vm) => vm.IsAvatarLoading);
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, (MyProfileViewModel vm) => vm.IsAvatarLoading);

			// A proportional rectangle of (0, 0, 1, 1) with AbsoluteLayoutFlags.All makes the
			// content span the full width and height of the page.
			Children.Add(new PhoneProfilePageContent()
													, new Rectangle(0f, 0f, 1f, 1f)
													, AbsoluteLayoutFlags.All);

			Children.Add(NativeContentView<MyProfileViewModel>.GetCacheActivityIndicator());
            Children.Add(indicator);

            // The handler only runs for messages sent with an Application sender and exactly the
            // name "AvatarChanged". The sender must use the same type and string.
            MessagingCenter.Subscribe<Xamarin.Forms.Application>(this, "AvatarChanged", OnAvatarChanged);
		}

		#endregion

        void OnAvatarChanged(Xamarin.Forms.Application app)
        {
            FlyoutMessageView flyMsgView = new FlyoutMessageView();
            // A new flyout is created for each message. It is shown on this page with the tick
            // icon, the general spacing and the value 5 as passed.
            flyMsgView.Show(this, AppResources.ProfileAvatarSuccessMessage, "ico_green_tick.png", Const.General.Spacing, 5);
        }
    }

    //-------------------------------------------------------------------------

    internal class PhoneProfileTemplateselector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; } = new DataTemplate(typeof(OwnProfileHeader));
        public DataTemplate SkinsShelfTemplate { get; set; } = new DataTemplate(typeof(SkinsShelfView));
        public DataTemplate BadgesRowTemplate { get; set; } = new DataTemplate();
        /// <summary>
        /// The factory runs each time the template is used and returns a new horizontal row. The
        /// row has the padding, shelf-header height and sub-page width, and holds one bold grey
        /// extra-large label with the localized badges-collection title.
        /// </summary>
        public DataTemplate BadgesTitleTemplate { get; set; } = new DataTemplate(() => {

            StackLayout sl = new StackLayout()
                                                    {
                                                        Padding = Const.General.Padding,
                                                        Orientation = StackOrientation.Horizontal,
                                                        HeightRequest = Const.Shelf.HeaderHeight,
                                                        WidthRequest = Const.SubPage.Width,
                                                    };

            sl.Children.Add(new ExtLabel()
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = Const.Fonts.ExtraLargeFontSize,
                FontFamily = Const.Fonts.BoldFont,
                TextColor = Const.Themes.GreyFontColor,
                Text = AppResources.ProfileBadgesCollection
            });
            return sl;
        });

        #region methods ......................................................


        /// <summary>
        /// The checks run in order and the first match wins. Every item in the bound collection
        /// must be a badge row, the profile view model, a skins shelf or a badge title row.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is CollectionGroupper<AchievementViewModel>.ItemsRow)
            {
                return BadgesRowTemplate;
            }
            else if (item is MyProfileViewModel)
            {
                return HeaderTemplate;
            }
            else if (item is SkinsShelf)
            {
                return SkinsShelfTemplate;
            }
            else if (item is CollectionGroupper<AchievementViewModel>.TitleRow)
            {
                return BadgesTitleTemplate;
            }

            // Any item outside the four handled kinds, null included, raises
            // NotImplementedException instead of getting a default template.
            throw new NotImplementedException();
        }

        #endregion




    }

}
