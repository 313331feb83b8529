/*
 * Shows a horizontal red banner that steps through a list of subscription-expired notifications
 * one at a time. Setting the bindable Notifications list starts at the first entry. Each step
 * moves the banner into its visible bounds and fades it in. It then wires the text button to run
 * that entry's navigation task and the close button to skip it. Either action shows the next
 * index. Once the index reaches the list count, the banner fades out and goes back to its hidden
 * bounds. The widget positions itself through AbsoluteLayout bounds, so it only works as a child
 * of an AbsoluteLayout.
 */
using System.Collections.Generic;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.Utils;
using Xamarin.Forms;
using ImageButton = EvdaLor.Controls.ImageButton;

namespace EvdaLor.ViewModels.Widgets
{
    public class ExpiredNotificationWidget : StackLayout
    {
        /// <summary>
        /// Both rectangles have a width of 1, which the WidthProportional flag set in the
        /// constructor turns into the full parent width. The visible one sits just below the menu;
        /// the hidden one is placed above the top edge at minus twice the menu height.
        /// </summary>
        public static readonly Rectangle VisilbleRect = new Rectangle(0, RootPage.MenuHeight, 1, RootPage.NormalButtonHeight);
        public static readonly Rectangle HiddenRect = new Rectangle(0, -2 * RootPage.MenuHeight, 1, RootPage.NormalButtonHeight);

        /// <summary>
        /// The change callback casts the new value with "as", so clearing the property or setting
        /// an empty list hides the banner.
        /// </summary>
        public static readonly BindableProperty NotificationsProperty = BindableProperty.Create("Notifications", typeof(List<SubscriptionExpiredNotification>), typeof(ExpiredNotificationWidget), null, BindingMode.OneWay, null, (b, o, n) => ((ExpiredNotificationWidget)b).OnNotificationChanged(n as List<SubscriptionExpiredNotification>));

        private readonly TextButton navigateButton;
        private readonly ImageButton closeButton;

        public ExpiredNotificationWidget()
        {
            navigateButton = new TextButton();
            closeButton = new ImageButton { ImageSource = "ico_close.png" };

            Padding = General.LeftRightPadding;
            HeightRequest = navigateButton.HeightRequest = RootPage.NormalButtonHeight;
            BackgroundColor = Themes.RedNotificationColor.MultiplyAlpha(0.8);
            Orientation = StackOrientation.Horizontal;
            // The banner starts transparent and out of view; only DisplayNotification fades it in.
            Opacity = 0;
            AbsoluteLayout.SetLayoutBounds(this, HiddenRect);
            AbsoluteLayout.SetLayoutFlags(this, AbsoluteLayoutFlags.WidthProportional);

            navigateButton.TextColor = Themes.WhiteFontColor;
            navigateButton.FontSize = Fonts.MediumFontSize;
            navigateButton.FontFamily = Fonts.BoldFont;
            navigateButton.BackgroundColor = Color.Transparent;
            navigateButton.NormalColor = Color.Transparent;
            navigateButton.HorizontalOptions = LayoutOptions.FillAndExpand;
            navigateButton.HeightRequest = RootPage.NormalButtonHeight;
            navigateButton.HorizontalTextAlignment = TextAlignment.Start;

            closeButton.HorizontalOptions = LayoutOptions.End;
            closeButton.HeightRequest = RootPage.NormalButtonHeight;
            closeButton.WidthRequest = RootPage.NormalButtonHeight;
            closeButton.ImageRectangle = new Rectangle(1, 0.5, 0.4, 0.4);

            Children.Add(navigateButton);
            Children.Add(closeButton);
        }

        public List<SubscriptionExpiredNotification> Notifications
        {
            get { return (List<SubscriptionExpiredNotification>)GetValue(NotificationsProperty); }
            set { SetValue(NotificationsProperty, value); }
        }

        private void OnNotificationChanged(List<SubscriptionExpiredNotification> notifications)
        {
            if (notifications != null && notifications.Count > 0)
            {
                DisplayNotification(notifications, 0);
            }
            else
            {
                // This moves the banner straight to the hidden bounds with no fade and leaves
                // Opacity as it was.
                AbsoluteLayout.SetLayoutBounds(this, HiddenRect);
            }
        }

        /// <summary>
        /// This is async void, so callers never wait for it. Each call replaces both button
        /// commands, so the buttons always act on the entry currently shown. Example with two
        /// entries: index 0, close, index 1, close, index 2 equals Count, so the banner fades out
        /// and hides.
        /// </summary>
        private async void DisplayNotification(List<SubscriptionExpiredNotification> notifications, int index)
        {
            if (index == notifications.Count)
            {
                await this.FadeTo(0, 250);
                AbsoluteLayout.SetLayoutBounds(this, HiddenRect);
            }
            else
            {
                AbsoluteLayout.SetLayoutBounds(this, VisilbleRect);
                await this.FadeTo(1, 250);
                // Text and commands change only after the 250 ms fade-in completes, so during the
                // fade the previous message and commands are still live.
                navigateButton.Text = notifications[index].Message;
                navigateButton.Command = new AsyncCommand(async () =>
                {
                    // The next entry is shown only after this notification's navigation task has
                    // completed.
                    await notifications[index].NavigateTask();
                    DisplayNotification(notifications, index + 1);
                });
                closeButton.Command = new SyncCommand(() => DisplayNotification(notifications, index + 1));
            }
        }
    }
}
