/*
 * Builds the avatar-picking dialog and swaps its content between two button sets according to a
 * state bound from the view model. The constructor places a header strip, a title, a close button
 * and an inner stack layout on the base view, then binds DialogState. Each change of that property
 * runs OnStatePropertyChanged, which clears the stack layout and fills it again. None gives an
 * explanatory label, an attach button and a gallery button. Any other value gives a VK button and
 * a gallery button. The buttons are rebuilt on every change and bound to commands of the current
 * binding context.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Dialogs;
using Xamarin.Forms;
using ImageButton = EvdaLor.Controls.ImageButton;

namespace EvdaLor.Views.Dialogs
{
    using Profile = EvdaLor.Const.Profile;

    // ReSharper disable once ClassNeverInstantiated.Global
    internal class PickAvatarDialogView : DialogViewBase
    {
        /// <summary>
        /// Computed once, when the type is initialised, as 48% of SubPage.Width. For example, a
        /// width of 400 gives buttons 192 wide. Both layouts use this value, so their buttons line
        /// up.
        /// </summary>
        private static readonly double ButtonWidth = SubPage.Width * 0.48;

        /// <summary>
        /// The default is Unknown, and Xamarin raises propertyChanged only when the value actually
        /// changes. The stack layout therefore stays empty until the bound state differs from
        /// Unknown.
        /// </summary>
        public static readonly BindableProperty DialogStateProperty =
            BindableProperty.Create(
                "DialogState",
                typeof(PickAvatarDialogState),
                typeof(PickAvatarDialogView),
                PickAvatarDialogState.Unknown,
                propertyChanged: OnStatePropertyChanged);

        private readonly ExtLabel header;
        private readonly ImageButton close;
        private readonly StackLayout layout;
        private readonly BoxView headerBack;

        public PickAvatarDialogView()
        {
            header = new ExtLabel
            {
                Style = (Style) Application.Current.Resources["ExtraLargeSansBoldDarkLabelStyle"],
                Text = AppResources.ProfileAvatarDialogTitle
            };
            close = new ImageButton
            {
                ImageSource = "ico_modal_exit.png"
            };
            layout = new StackLayout
            {
                Spacing = General.Spacing,
                Padding = new Thickness(General.Spacing, General.DoubleSpacing),
                BackgroundColor = Themes.PageBackMediumColor
            };
            headerBack = new BoxView
            {
                Color = Themes.WhiteFontColor
            };
            // Binds against the base view model type, so closing works for any dialog view model
            // that exposes BackCommand.
            close.SetBinding<DialogViewModelBase>(TouchView.CommandProperty, vm => vm.BackCommand);

            // The background box and the title share the same bounds. Adding the box first keeps
            // it drawn behind the title text.
            Children.Add(headerBack, DialogConstatnts.AlertHeaderBounds);
            Children.Add(header, DialogConstatnts.AlertHeaderBounds);
            Children.Add(close, DialogConstatnts.CrossBounds);
            // Only this stack layout's children are replaced on a state change. The header and
            // close button stay in place.
            Children.Add(layout, DialogConstatnts.PickAvatarContentBounds);
            // Set after the children exist, because the callback it can trigger writes into
            // layout.
            this.SetBinding<PickAvatarDialogViewModel>(DialogStateProperty, vm => vm.DialogState);
            HeightRequest = DialogConstatnts.PickAvatarHeight;
        }

        public PickAvatarDialogState DialogState
        {
            get { return (PickAvatarDialogState) GetValue(DialogStateProperty); }
            set { SetValue(DialogStateProperty, value); }
        }

        private static void OnStatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (PickAvatarDialogView) bindable;
            // Only None selects the attach layout. Unknown and every other value fall through to
            // the VK layout.
            if ((PickAvatarDialogState)newValue == PickAvatarDialogState.None)
            {
                view.ToNoneLayout();
            }
            else
            {
                view.ToVkLayout();
            }
        }

        private void ToVkLayout()
        {
            var fromVkButton = new TextButton
            {
                Style = (Style) Application.Current.Resources["BlueTextButtonStyle"],
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Text = AppResources.ProfileAvatarDialogUseVk,
                WidthRequest = ButtonWidth,
                HeightRequest = Profile.ButtonHeight
            };
            var fromGalleryButton = new TextButton
            {
                Style = (Style) Application.Current.Resources["BlueTextButtonStyle"],
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Text = AppResources.ProfileAvatarDialogFromGallery,
                WidthRequest = ButtonWidth,
                HeightRequest = Profile.ButtonHeight
            };

            fromVkButton.SetBinding<PickAvatarDialogViewModel>(TouchView.CommandProperty, vm => vm.UseVkCommand);
            fromGalleryButton.SetBinding<PickAvatarDialogViewModel>(TouchView.CommandProperty, vm => vm.GalleryCommand);

            // BatchBegin and BatchCommit wrap the clear and the adds, so the layout is
            // recalculated once instead of after each change to its children.
            layout.BatchBegin();
            layout.Children.Clear();
            layout.Children.Add(fromVkButton);
            layout.Children.Add(fromGalleryButton);
            layout.BatchCommit();
        }

        private void ToNoneLayout()
        {
            // CenterAndExpand lets the label take the spare height, which pushes the two buttons
            // toward the bottom of the content area.
            var vkLabel = new ExtLabel
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Text = AppResources.ProfileAvatarDialogVkLabel,
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = Fonts.MediumFontSize,
                TextColor = Themes.DarkFontColor,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = Fonts.RegularFont
            };
            // The explicit colours are local values, so they take precedence over matching setters
            // in the applied style.
            var attachVkButton = new TextButton
            {
                Style = (Style) Application.Current.Resources["PositiveTextButtonStyle"],
                HorizontalOptions = LayoutOptions.Center,
                Text = AppResources.ProfileAvatarDialogAttachVk,
                WidthRequest = ButtonWidth,
                HeightRequest = Profile.ButtonHeight,
                NormalColor = (Color) Application.Current.Resources["VkColor"],
                BackgroundColor = (Color) Application.Current.Resources["VkColorPressed"],
            };
            var fromGalleryButton = new TextButton
            {
                Style = (Style) Application.Current.Resources["BlueTextButtonStyle"],
                HorizontalOptions = LayoutOptions.Center,
                Text = AppResources.ProfileAvatarDialogFromGallery,
                WidthRequest = ButtonWidth,
                HeightRequest = Profile.ButtonHeight
            };

            // The attach button goes to AttackVkCommand, while the gallery button uses the same
            // GalleryCommand as in the other layout.
            attachVkButton.SetBinding<PickAvatarDialogViewModel>(TouchView.CommandProperty, vm => vm.AttackVkCommand);
            fromGalleryButton.SetBinding<PickAvatarDialogViewModel>(TouchView.CommandProperty, vm => vm.GalleryCommand);

            layout.BatchBegin();
            layout.Children.Clear();
            layout.Children.Add(vkLabel);
            layout.Children.Add(attachVkButton);
            layout.Children.Add(fromGalleryButton);
            layout.BatchCommit();
        }
    }
}
