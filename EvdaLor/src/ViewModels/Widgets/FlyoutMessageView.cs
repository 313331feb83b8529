/*
 * A white toast that shows an icon and one tail-truncated line of bold text over an
 * AbsoluteLayout, then removes itself after a delay. Show builds the content and adds the view to
 * the given root layout at the requested top offset. It also starts a one-shot timer. When the
 * timer fires, Hide is queued through MainThread; it fades the view out over 250 ms and removes it
 * from its parent.
 */
using System;
using EvdaLor.Utils;
using EvdaLor.Const;
using EvdaLor.Controls;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Widgets
{
    internal class FlyoutMessageView : ContentView
    {
        public FlyoutMessageView()
        {
            BackgroundColor = Themes.WhiteFontColor;
        }

        /// <summary>
        /// A NaN topOffset means "no offset given" and is replaced by SubPage.MenuHeight. Opacity
        /// is reset to 1 because Hide leaves it at 0.
        /// </summary>
        public void Show(AbsoluteLayout rootLayout, string text, ImageSource icon, double topOffset = double.NaN, int timeInSeconds = 5)
        {
            Opacity = 1;
            if (double.IsNaN(topOffset)) topOffset = SubPage.MenuHeight;

            var stack = new StackLayout
            {
                Spacing = General.Spacing,
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions=LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(0),
                Children =
                {
                    new Image { Source = icon, HeightRequest = Const.Profile.ButtonHeight, WidthRequest = Const.Profile.ButtonHeight, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Start},
                    new ExtLabel
                    {
                        Text = text,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        FontSize = Fonts.MediumFontSize,
                        TextColor = Themes.DarkFontColor,
                        FontFamily = Fonts.BoldFont,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    },
                }
            };
            Content = stack;
            Padding = General.Padding;
            // Only X is proportional, so 0.5 centres the view horizontally. Y and width are
            // absolute units, and the height sizes to the content.
            rootLayout.Children.Add(this, new Rectangle(0.5, topOffset, SubPage.WidthWithoutPadding, AbsoluteLayout.AutoSize), AbsoluteLayoutFlags.XProportional);
            Device.StartTimer(TimeSpan.FromSeconds(timeInSeconds), () =>
            {
                MainThread.Enqueue(Hide);
                // Returning false tells Device.StartTimer not to repeat, so Hide is queued once
                // per Show.
                return false;
            });
        }

        /// <summary>
        /// Exceptions from the fade, the cast of Parent or the removal are caught and ignored. An
        /// example is the view no longer being inside an AbsoluteLayout.
        /// </summary>
        private async void Hide()
        {
            try
            {
                await this.FadeTo(0, 250);
                ((AbsoluteLayout)this.Parent).Children.Remove(this);
            }
            catch (Exception)
            {
            }
        }
    }
}
