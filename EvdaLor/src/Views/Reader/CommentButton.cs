/*
 * Builds a small rounded comment button: a horizontal panel holding a comment icon followed by
 * either a spinner or a count label. CreateContent returns the panel with the icon and spinner, so
 * the spinner shows until Count gets text. The Count change handler then swaps the spinner for the
 * label, and swaps back when Count returns to null. The constructor creates the three child views
 * that CreateContent and the handler share, and all sizes come from RootPage.MenuHeight.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using Xamarin.Forms;
using EvdaLor.Effects;

namespace EvdaLor.Views.Reader
{
    class CommentButton : TouchView
    {
        public CommentButton()
        {
            // With MenuHeight 60, the spinner is 20 by 20, the same size as the icon in
            // CreateContent.
            indicator = new ActivityIndicator
            {
                IsRunning = true,
                IsVisible = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = RootPage.MenuHeight / 3,
                HeightRequest = RootPage.MenuHeight / 3,
                Color = Themes.WhiteFontColor
            };

            // The label joins the panel only once Count has text; StartAndExpand lets it take the
            // width left after the icon.
            label = new Controls.ExtLabel
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Fonts.MediumFontSize,
                TextColor = Themes.WhiteFontColor,
                FontFamily = Fonts.RegularFont,
                HorizontalOptions = LayoutOptions.StartAndExpand,
            };

            panel = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = General.LeftRightPadding,
                Spacing = General.Spacing,
                HeightRequest = RootPage.MenuHeight / 2,
                WidthRequest = RootPage.MenuHeight * 2,
            };

            // The starting background is the NormalColor tint raised by 0.1 luminosity, so the two
            // differ only by that lift.
            BackgroundColor = Themes.SearchBarColor.MultiplyAlpha(0.33).AddLuminosity(0.1);
            NormalColor = Themes.SearchBarColor.MultiplyAlpha(0.33);            

            HeightRequest = RootPage.MenuHeight / 2;
            WidthRequest = RootPage.MenuHeight * 1.5;

            RoundedCornerEffect.SetRadius(this, General.Spacing / 4);
        }

        public static readonly BindableProperty CountProperty = BindableProperty.Create(
            nameof(Count), typeof(string), typeof(CommentButton),
            null,
            BindingMode.OneWay,
            null,
            (bindable, oldValue, newValue) =>
            {
                var p = (CommentButton)bindable;
                var s = newValue as string;
                // Null means no count yet, so the label is taken out and the spinner put back; any
                // other string, even an empty one, is shown as text instead. The Contains checks
                // keep each view in the panel at most once, so a repeated value leaves the layout
                // unchanged.
                if (s == null)
                {
                    p.indicator.IsVisible = true;
                    if (p.panel.Children.Contains(p.label))
                    {
                        p.panel.Children.Remove(p.label);
                    }
                    if (!p.panel.Children.Contains(p.indicator))
                    {
                        p.panel.Children.Add(p.indicator);
                    }
                }
                else
                {
                    p.indicator.IsVisible = false;
                    if (p.panel.Children.Contains(p.indicator))
                    {
                        p.panel.Children.Remove(p.indicator);
                    }
                    p.label.Text = s;
                    if (!p.panel.Children.Contains(p.label))
                    {
                        p.panel.Children.Add(p.label);
                    }
                }
            });

        public string Count
        {
            get { return (string)GetValue(CountProperty); }
            set { SetValue(CountProperty, value); }
        }

        protected override View CreateContent()
        {
            var image = new Image
                  {
                      WidthRequest = RootPage.MenuHeight / 3,
                      HeightRequest = RootPage.MenuHeight / 3,
                      Source = "ico_page_comments.png",
                      HorizontalOptions = LayoutOptions.End,
                  };

            // The icon goes in first, so the spinner or label always sits after it; this relies on
            // panel and indicator already being built by the constructor.
            panel.Children.Add(image);
            panel.Children.Add(indicator);

            RoundedCornerEffect.SetRadius(panel, General.Spacing / 4);
            return panel;
        }

        /// <summary>
        /// Width and height follow MenuHeight (60 gives 120 by 40), y is one Spacing below
        /// MenuHeight, and x is a fixed 0.95.
        /// </summary>
        public static readonly Rectangle ButtonBounds = new Rectangle(0.95, RootPage.MenuHeight + General.Spacing, RootPage.MenuHeight * 2, RootPage.MenuHeight / 1.5);

        private readonly ActivityIndicator indicator;
        private readonly Controls.ExtLabel label;
        private readonly StackLayout panel;
    }
}
