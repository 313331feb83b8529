/*
 * Shows the current user's own profile page: full-page profile content with a back button drawn
 * over it, bound to the view model's back command. When an "AvatarChanged" message arrives from
 * the application, it shows a success flyout over the page.
 */
using System;

using Xamarin.Forms;

using EvdaLor.ViewModels.Profile;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Controls;
using EvdaLor.Const;
using EvdaLor.Views.Main.Phone;
using EvdaLor.Localization;

namespace EvdaLor.Views.Profile
{
	class NativeMyProfilePageView: SubPageView
	{
		public NativeMyProfilePageView ()
		{
			var backButton = new BackButton();
			backButton.SetBinding<MyProfileSubViewModel> (TouchView.CommandProperty, vm => vm.BackCommand);
			// The proportional rectangle (0, 0, 1, 1) with all flags set stretches the content
			// over the whole page, and adding it first keeps it beneath the back button.
			Children.Add(new PhoneProfilePageContent(), new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
			Children.Add(backButton, Const.Profile.BackOwnProfileBounds);

			// The page registers itself as the subscriber, so only messages whose sender is typed
			// as Application reach this handler.
			MessagingCenter.Subscribe<Application> (this, "AvatarChanged", app => {
				var flyoutmessage = new FlyoutMessageView();
				flyoutmessage.Show(this, AppResources.ProfileAvatarSuccessMessage, "ico_green_tick.png", General.Spacing, 5);
			});
		}
	}
}
