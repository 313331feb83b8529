/*
 * Picks the cell template for each item in a mixed friends list by the item's runtime type, and
 * supplies default templates that can be replaced through the public setters. OnSelectTemplate
 * tests the types in a fixed order and returns the first match, so an item that is both an ILoader
 * and a Friend gets the loader cell. An item that matches none of the tested types makes selection
 * throw, so every kind of object placed in the list needs a branch here.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.DataModel;
using EvdaLor.Utils;
using EvdaLor.Views.Widgets.General;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Main
{
    class FriendsPageTemplateSelector : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ILoader)
            {
                return LoaderTemplate;
            }
            else if (item is Friend)
            {
                return FriendTemplate;
            }
            else if (item is ProfileAttacher)
            {
                return ProfileAttacherTemplate;
            }
            else if (item is BigFontString)
            {
                return BigStringTemplate;
            }
            else if (item is SmallFontString)
            {
                return SmallStringTemplate;
            }
            else if (item is ICommand)
            {
                return AddMoreFriendsTemplate;
            }
            // Reached for an item of any other type, and also for null, since every is-test is
            // false for null.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Starts as a DataTemplate with no view type or factory; friend rows get a real view only
        /// if a template is assigned through this setter.
        /// </summary>
        public DataTemplate FriendTemplate { get; set; } = new DataTemplate();

        /// <summary>
        /// Both messages are the same loading text, so the loader reads the same whether it reports
        /// no more items or no items at all.
        /// </summary>
        public DataTemplate LoaderTemplate { get; set; } = new DataTemplate(
            () => new LoaderView()
            {
                NoMoreMessage = Localization.AppResources.Loading,
                NoOneMessage = Localization.AppResources.Loading
            });

        public DataTemplate FeaturedTemplate { get; set; } = new DataTemplate(() => new ContentView
        {
            Content = new BoxView
            {
                Color = Color.Red,
                HeightRequest = 50,
                WidthRequest = 50,
                HorizontalOptions = LayoutOptions.Center,
                Margin = General.Padding
            }
        });

        public DataTemplate ProfileAttacherTemplate { get; set; } = new DataTemplate(typeof(AttachLoginCell));

        public DataTemplate AddMoreFriendsTemplate { get; set; } = new DataTemplate(() =>
        {
            var view = new ContentView();
            var button = new TextButton
            {
                Style = (Style)Application.Current.Resources["BlueTextButtonStyle"],
                Text = Localization.AppResources.NewsFriendsAddMore
            };
            // The path "." binds the button's command to the item itself, which is the ICommand
            // that routed the item to this template, so tapping the button runs that command.
            button.SetBinding(TextButton.CommandProperty, ".");
            view.Padding = General.Padding;
            view.Content = button;
            return view;
        });

        public DataTemplate BigStringTemplate { get; set; } = new DataTemplate(() =>
        {
            var view = new ContentView();
            var label = new ExtLabel
            {
                FontSize = Fonts.ExtraLargeFontSize,
                FontFamily = Fonts.BoldFont,
                TextColor = Themes.GreyFontColor,
                HorizontalTextAlignment = TextAlignment.Start
            };
            // The big and small string templates differ only in size, weight and alignment: this
            // one is bold, extra large and start aligned, the small one regular, medium and
            // centred; both show the item's Value.
            label.SetBinding<BigFontString>(Label.TextProperty, s => s.Value);
            view.Padding = General.Padding;
            view.Content = label;
            return view;
        });

        public DataTemplate SmallStringTemplate { get; set; } = new DataTemplate(() =>
        {
            var view = new ContentView();
            var label = new ExtLabel
            {
                FontSize = Fonts.MediumFontSize,
                FontFamily = Fonts.RegularFont,
                TextColor = Themes.GreyFontColor,
                HorizontalTextAlignment = TextAlignment.Center
            };
            label.SetBinding<SmallFontString>(Label.TextProperty, s => s.Value);
            view.Padding = General.Padding;
            view.Content = label;
            return view;
        });
    }
}
