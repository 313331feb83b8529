/*
 * Assembles the bottom part of the profile settings panel as one vertical stack, top to bottom. It
 * holds two labelled switches, the language choices, the newsletter checkbox, the per-series
 * notification checkboxes, a logout button on platforms other than iOS, the app version and the
 * log widget, with one-pixel grey dividers between groups. Every control binds by property path to
 * the inherited ProfileSettingsViewModel context, so these parts only work inside a view whose
 * BindingContext exposes those members. The nested row types read their data from each
 * NotificationItem instead.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Controls.Collections;
using EvdaLor.Converters;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Profile;
using Xamarin.Forms;

namespace EvdaLor.Views.Profile.SettingsParts
{
    class Footer : StackLayout
    {
        public Footer()
        {
            Padding = 0;
            Spacing = General.Spacing;

            // Each row puts a label at the start, and the switch's EndAndExpand pushes the switch
            // to the far right edge.
            StackLayout first = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 0, Spacing = 0, HorizontalOptions = LayoutOptions.Fill };
            StackLayout second = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 0, Spacing = 0, HorizontalOptions = LayoutOptions.Fill };

            // The switch is SubPage.MenuHeight wide and 1.5 spacings tall; for example, a spacing
            // of 10 gives a height of 15.
            MySwitch wifiSwitch = new MySwitch
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = SubPage.MenuHeight,
                HeightRequest = General.Spacing * 1.5
            };
            // This binds by path, so the switch follows whatever OnlyWifiDownload the current
            // binding context exposes.
            wifiSwitch.SetBinding<ProfileSettingsViewModel>(MySwitch.IsCheckedProperty, vm => vm.OnlyWifiDownload);

            MySwitch widgetSwitch = new MySwitch
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = SubPage.MenuHeight,
                HeightRequest = General.Spacing * 1.5
            };
            widgetSwitch.SetBinding<ProfileSettingsViewModel>(MySwitch.IsCheckedProperty, vm => vm.ShowGameWidget);

            // The button is built on every platform but added to the stack only when the OS is not
            // iOS, further down.
            TextButton logoutButton = new TextButton
            {
                Text = AppResources.ProfileLogout,
                FontSize = Fonts.MediumFontSize,
                Style = (Style) Application.Current.Resources["NegativeTextButtonStyle"]
            };
            // Tapping the button runs the view model's LogoutCommand through the TouchView command
            // property.
            logoutButton.SetBinding<ProfileSettingsViewModel>(TouchView.CommandProperty, vm => vm.LogoutCommand);

            first.Children.Add(new ExtLabel
            {
                Text = AppResources.ProfileSettingsWifi,
                Style = (Style) Application.Current.Resources["MediumSansBoldDarkLabelStyle"],
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            });
            first.Children.Add(wifiSwitch);

            second.Children.Add(new ExtLabel
            {
                Text = AppResources.ProfileSettingsShowGameWidget,
                Style = (Style) Application.Current.Resources["MediumSansBoldDarkLabelStyle"],
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            });
            second.Children.Add(widgetSwitch);
            
            // The one-pixel grey BoxView dividers separate the switch rows, the language list and
            // the notification block.
            Children.Add(new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill, Color = Themes.GreyFontColor });
            Children.Add(first);
            Children.Add(second);
            Children.Add(new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill, Color = Themes.GreyFontColor });
            Children.Add(new LanguageLayout { HorizontalOptions = LayoutOptions.Fill });
            Children.Add(new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill, Color = Themes.GreyFontColor });
            Children.Add(new ExtLabel
            {
                HorizontalOptions = LayoutOptions.Fill,
                Style = (Style) Application.Current.Resources["LargeSansRegularDarkLabelStyle"],
                Text = AppResources.ProfileSettingsNewsTitle
            });
            Children.Add(new NewsLetterSubscription { HorizontalOptions = LayoutOptions.Center });
            Children.Add(new NotificationSeriesLayout { HorizontalOptions = LayoutOptions.Fill });
            Children.Add(new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill, Color = Themes.GreyFontColor });
            // On iOS the stack goes straight from the last divider to the version label.
            if (Device.OS != TargetPlatform.iOS)
            {
                Children.Add(logoutButton);
            }
            
            // The version text comes from Config.AppVersion, not from a binding.
            Children.Add(new ExtLabel { Text = Config.AppVersion, Style = (Style) Application.Current.Resources["MediumSansRegularDarkLabelStyle"] });
            // Invisible: quick taps under the version send the log to support.
            Children.Add(new Widgets.SendLogWidget());
        }

        /// <summary>
        /// Renders one checkbox row per NotificationItem in the view model's Notifications
        /// collection, stacked vertically on the review background.
        /// </summary>
        class NotificationSeriesLayout : StackCollectionView<NotificationItem>
        {
            public NotificationSeriesLayout()
            {
                Orientation = StackOrientation.Vertical;
                Spacing = General.Spacing / 2;
                Padding = General.Padding;
                BackgroundColor = Themes.ReviewBackColor;

                // The template is given as a type, so each item gets a fresh NotifyRowTemplate
                // instance.
                ItemTemplate = new DataTemplate(typeof(NotifyRowTemplate));
                this.SetBinding<ProfileSettingsViewModel>(ItemsSourceProperty, vm => vm.Notifications);
            }

            /// <summary>
            /// Its bindings use NotificationItem paths, so each row expects an item as its binding
            /// context.
            /// </summary>
            class NotifyRowTemplate : StackLayout
            {
                public NotifyRowTemplate()
                {
                    Orientation = StackOrientation.Horizontal;
                    Padding = 0;
                    Spacing = General.Spacing / 2;

                    // The checkbox is 70% of the auth editor height; an editor height of 40 gives
                    // a 28-unit square.
                    var checkMarkSize = AuthConst.EditorHeight * 0.7;

                    var checkButton = new CheckBoxView
                    {
                        HeightRequest = checkMarkSize,
                        WidthRequest = checkMarkSize
                    };

                    // The row height matches the checkbox, so the label cannot make the row
                    // taller.
                    HeightRequest = checkMarkSize;

                    // TwoWay makes ticking the box write the new value back to the item's
                    // IsChecked, not only display it.
                    checkButton.SetBinding<NotificationItem>(CheckBoxView.IsCheckedProperty, i => i.IsChecked, 
                                                                                BindingMode.TwoWay);
                    var label = new ExtLabel
                    {
                        HeightRequest = checkMarkSize,
                        Style = (Style) Application.Current.Resources["MediumSansRegularDarkLabelStartStyle"]
                    };

                    // The title comes from the item, unlike the newsletter label, which uses fixed
                    // localized text.
                    label.SetBinding<NotificationItem>(Label.TextProperty, i => i.Title);
                    Children.Add(checkButton);
                    Children.Add(label);
                }
            }
        }

        /// <summary>
        /// A single checkbox row with fixed text, sized like the notification rows, whose box edits
        /// the view model's MonthlyUpdate.
        /// </summary>
        class NewsLetterSubscription : StackLayout
        {
            public NewsLetterSubscription()
            {
                Orientation = StackOrientation.Horizontal;
                Spacing = General.Spacing;

                var checkMarkSize = AuthConst.EditorHeight * 0.7;

                var checkButton = new CheckBoxView
                {
                    HeightRequest = checkMarkSize,
                    WidthRequest = checkMarkSize
                };

                HeightRequest = checkMarkSize;

                // TwoWay writes the user's choice back to MonthlyUpdate.
                checkButton.SetBinding<ProfileSettingsViewModel>(CheckBoxView.IsCheckedProperty, i => i.MonthlyUpdate, BindingMode.TwoWay);
                var label = new ExtLabel
                {
                    HeightRequest = checkMarkSize,
                    Style = (Style) Application.Current.Resources["MediumSansRegularDarkLabelStartStyle"],
                    Text = AppResources.ProfileSettingsNewsletterSubscription
                };

                Children.Add(checkButton);
                Children.Add(label);
            }
        }

        /// <summary>
        /// Lists the languages in a fixed order: the system default first, then Russian, then
        /// English.
        /// </summary>
        class LanguageLayout : StackLayout
        {
            public LanguageLayout()
            {
                Spacing = General.Spacing / 2;
                Padding = 0;

                var button1 = new LanguageButton(Language.System);
                var button2 = new LanguageButton(Language.Russian);
                var button3 = new LanguageButton(Language.English);

                Children.Add(button1);
                Children.Add(button2);
                Children.Add(button3);
            }

            /// <summary>
            /// One tappable language row. It sends its language to SetLanguageCommand and shows a
            /// tick when the bound current language matches.
            /// </summary>
            class LanguageButton : TouchView
            {
                /// <summary>
                /// The language is kept in a field because CreateContent reads it to choose the row
                /// layout and to use as the tick converter's parameter.
                /// </summary>
                private readonly Language language;

                public LanguageButton(Language language)
                {
                    this.language = language;
                    this.SetBinding<ProfileSettingsViewModel>(TouchView.CommandProperty, vm => vm.SetLanguageCommand);
                    // SetLanguageCommand receives this Language value as its parameter.
                    CommandParameter = language;
                    HeightRequest = General.AuthButtonHeight;
                    WidthRequest = Const.Profile.ProfileSettingsPanelWidth;
                    NormalColor = Themes.ReviewBackColor;
                    // The background starts at the review colour with its luminosity lowered by
                    // 0.2, while NormalColor keeps the original review colour.
                    BackgroundColor = Themes.ReviewBackColor.AddLuminosity(-0.2);
                }

                /// <summary>
                /// Builds the row as an absolute layout: an optional flag at the left, the label
                /// after it, and the tick pinned to the right.
                /// </summary>
                protected override View CreateContent()
                {
                    AbsoluteLayout layout = new AbsoluteLayout();

                    // All sizes scale with SubPage.Width. For a width of 1000, the flag would be
                    // 42 by 29 and the label 460 wide.
                    var imageWidth = SubPage.Width * 0.042;
                    var imageHeight = SubPage.Width * 0.029;
                    var labelWidth = SubPage.Width * 0.46;
                    double smlSptng = General.Spacing / 2;

                    // The labels are placed at y = -smlSptng, which lifts them up into this top
                    // padding.
                    layout.Padding = smlSptng;

                    var tickImage = new Image {Source = "ico_tick_blue.png"};
                    // The tick's visibility is bound to the view model's Language through
                    // EqualsToTrue, with this button's language as the parameter.
                    tickImage.SetBinding<ProfileSettingsViewModel>(IsVisibleProperty, vm => vm.Language,
                        converter: new EqualsToTrue {Parameter = language});

                    var labelView = new ExtLabel
                    {
                        Style = (Style) Application.Current.Resources["MediumSansBoldDarkStartLabelStyle"]
                    };

                    // The System entry has no flag, so its label starts at x = 0.
                    if (language == Language.System)
                    {
                        layout.Children.Add(labelView, new Rectangle(0, -smlSptng, labelWidth, General.AuthButtonHeight),
                            AbsoluteLayoutFlags.None);
                        labelView.Text = AppResources.ProfileSettingLanguageAuto;
                    }
                    else if (language == Language.Russian)
                    {
                        var flagView = new Image {Source = "ico_flag_ru.png"};
                        // YProportional makes the 0.5 a fraction of the height, which centres the
                        // flag vertically while x stays at an absolute 0.
                        layout.Children.Add(flagView, new Rectangle(0, 0.5, imageWidth, imageHeight),
                            AbsoluteLayoutFlags.YProportional);
                        // The label starts one small spacing to the right of the flag.
                        layout.Children.Add(labelView,
                            new Rectangle(imageWidth + smlSptng, -smlSptng, labelWidth, General.AuthButtonHeight),
                            AbsoluteLayoutFlags.None);
                        labelView.Text = AppResources.ProfileSettingLanguageRu;
                    }
                    else
                    {
                        // Any language other than System or Russian gets the English flag and
                        // text.
                        var flagView = new Image {Source = "ico_flag_en.png"};
                        layout.Children.Add(flagView, new Rectangle(0, 0.5, imageWidth, imageHeight),
                            AbsoluteLayoutFlags.YProportional);
                        layout.Children.Add(labelView,
                            new Rectangle(imageWidth + smlSptng, -smlSptng, labelWidth, General.AuthButtonHeight),
                            AbsoluteLayoutFlags.None);
                        labelView.Text = AppResources.ProfileSettingLanguageEn;
                    }

                    // PositionProportional places the tick at the right edge, centred vertically.
                    // Its size stays an absolute square of one spacing.
                    layout.Children.Add(tickImage, new Rectangle(1, 0.5, General.Spacing, General.Spacing),
                        AbsoluteLayoutFlags.PositionProportional);


                    return layout;
                }
            }
        }
    }
}
