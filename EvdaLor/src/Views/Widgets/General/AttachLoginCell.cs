/*
 * Builds a vertical panel inviting the user to attach a VK account: a grey invitation label, a
 * centred VK-coloured login button, then a grey no-spam note, in that order. The button takes its
 * command from the inherited binding context, which is expected to be a ProfileAttacher exposing
 * LoginVkCommand.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.General
{
    using General = EvdaLor.Const.General;

    class AttachLoginCell : StackLayout
    {
        /// <summary>
        /// These resources are read once, on the type's first use, so the application's resource
        /// dictionary must already hold all four keys or the lookup throws.
        /// </summary>
        private static readonly Color VkNormalColor = (Color) Application.Current.Resources["VkColor"];
        private static readonly Color VkActiveColor = (Color)Application.Current.Resources["VkColorPressed"];
        private static readonly Style SmallGreyStyle = (Style)Application.Current.Resources["SmallLightGreyLabelStyle"];
        private static readonly Style NeutralButtonStyle = (Style)Application.Current.Resources["NeutralTextButtonStyle"];

        public AttachLoginCell()
        {
            var height = RootPage.NormalButtonHeight;
            WidthRequest = RootPage.PanelWidth;
            Padding = new Thickness(General.Spacing, General.Spacing, General.Spacing, General.DoubleSpacing);
            Spacing = General.Spacing;
            var l1 = new ExtLabel {Style = SmallGreyStyle, Text = AppResources.NewsFriendsInviteVk};
            var l2 = new ExtLabel { Style = SmallGreyStyle, Text = AppResources.NewsFriendsInviteVkNoSpam };
            var loginBtn = new TextButton {Style = NeutralButtonStyle, BackgroundColor = VkActiveColor, NormalColor = VkNormalColor,
                Text = AppResources.LoginAttachVk, HorizontalOptions = LayoutOptions.Center,
                WidthRequest = ReviewComment.ReviewSendWidth, HeightRequest = height, MinimumHeightRequest = height};
            // The typed binding resolves LoginVkCommand by path, so the button has no command
            // until the inherited binding context is a ProfileAttacher.
            loginBtn.SetBinding<ProfileAttacher>(TouchView.CommandProperty, vm => vm.LoginVkCommand);
            Children.Add(l1);
            Children.Add(loginBtn);
            Children.Add(l2);
        }
    }
}
