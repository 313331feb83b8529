/*
 * Builds a support-message dialog as an absolute layout with three parts: a header band holding
 * the title and close button, an avatar beside a rounded speech bubble, and a reply button in the
 * bottom band. The bubble shows the sender name, the elapsed time and the message text. Close and
 * reply bind to the view model's back and OK commands, while the bubble's text and elapsed time
 * come from its Message. Every position is computed once in the constructor from WidthRequest and
 * HeightRequest, so both must already hold the dialog's size when it runs.
 */
using EvdaLor.Controls;
using EvdaLor.Converters;
using EvdaLor.Effects;
using EvdaLor.ViewModels.Dialogs;
using Xamarin.Forms;
using EvdaLor.Const;
using EvdaLor.Localization;
using ImageButton = EvdaLor.Controls.ImageButton;

namespace EvdaLor.Views.Dialogs
{
	internal class SupportMessageDialogView : DialogViewBase
	{
		private readonly ExtLabel header;
		private readonly ExtLabel name;
		private readonly ExtLabel elapsed;
		private readonly WrappedTruncatedLabel text;
		private readonly StackLayout layout;
		private readonly ImageButton close;
		private readonly BoxView back;
		private readonly Image image;
		private readonly TextButton button;
		private readonly BoxView tail;

		/// <summary>
		/// Side length of the square tail, equal to the standard spacing.
		/// </summary>
		private static readonly double tailSize = General.Spacing;

		public SupportMessageDialogView ()
		{
		    header = new ExtLabel() { Style = (Style)Application.Current.Resources["ExtraLargeSansBoldDarkLabelStyle"], Text = AppResources.SupportMessageDialogTitle };
            name = new ExtLabel
            {
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Themes.BlueFontColor,
                FontSize = Fonts.ExtraLargeFontSize,
                FontFamily = Fonts.BoldFont,
                Text = AppResources.SupportMessageSupportSenderName
            };

		    elapsed = new ExtLabel
		    {
		        HorizontalTextAlignment = TextAlignment.Start,
		        TextColor = Themes.GreyFontColor,
		        FontSize = Fonts.MediumFontSize,
		        FontFamily = Fonts.BoldFont
		    };

		    text = new WrappedTruncatedLabel
		    {
		        MaxLines = 7,
		        TextColor = Themes.DarkFontColor,
		        HorizontalTextAlignment = TextAlignment.Start,
		        VerticalTextAlignment = TextAlignment.Start,
		        FontSize = Fonts.MediumFontSize,
		        FontFamily = Fonts.RegularFont
		    };

		    layout = new StackLayout
		    {
		        Padding = General.Padding,
		        Spacing = 0,
		        BackgroundColor = Themes.ReviewBackColor
		    };

		    close = new ImageButton() { ImageSource = "ico_modal_exit.png" };
		    back = new BoxView() { Color = Themes.PageBackMediumColor };
		    image = new Image() { Source = "ico_techsupport_avatar", HeightRequest = ReviewComment.ReviewHeaderHeight, WidthRequest = ReviewComment.ReviewHeaderHeight };
		    button = new TextButton() { Style = (Style)Application.Current.Resources["BlueTextButtonStyle"], Text = AppResources.SupportMessageDialorReply };

		    // Rotated 45 degrees and coloured like the bubble, this square shows as a pointer from
		    // the bubble toward the avatar.
		    tail = new BoxView { Color = Themes.ReviewBackColor, Rotation = 45, WidthRequest = tailSize, HeightRequest = tailSize };
		    

            // bindings

		    close.SetBinding(TouchView.CommandProperty, (DialogViewModelBase vm) => vm.BackCommand);
		    button.SetBinding(TouchView.CommandProperty, (SupprotMessageDialogViewModel vm) => vm.OkCommand);


		    text.SetBinding(Label.TextProperty, (SupprotMessageDialogViewModel vm) => vm.Message.Text);

		    elapsed.SetBinding(Label.TextProperty, (SupprotMessageDialogViewModel vm) => vm.Message.ElapsedTime, converter: new ElapsedTime());
		    

		    BackgroundColor = Themes.ReviewBackColor;

			//setting childs
			layout.Children.Add(name);
			layout.Children.Add(elapsed);
			layout.Children.Add(text);

			// setting effect
			RoundedCornerEffect.SetRadius (layout, General.Spacing / 2);


			//setup children

			Children.Add (back, new Rectangle (0, 0, WidthRequest, SubPage.MenuHeight));
			Children.Add(header, new Rectangle(0, 0, WidthRequest, SubPage.MenuHeight));
			// Placed one spacing in from the right edge and centred vertically within the header
			// band.
			Children.Add(close,
				new Rectangle(WidthRequest - DialogConstatnts.CrossBounds.Width - General.Spacing, 
							  (SubPage.MenuHeight - DialogConstatnts.CrossBounds.Height) / 2, 
							  DialogConstatnts.CrossBounds.Width, 
							  DialogConstatnts.CrossBounds.Height
							 )
			);

			Children.Add (back, new Rectangle (0, SubPage.MenuHeight, WidthRequest, HeightRequest - 2 * SubPage.MenuHeight));

			Children.Add (image, new Rectangle (General.Spacing, SubPage.MenuHeight + General.Spacing, ReviewComment.ReviewHeaderHeight, ReviewComment.ReviewHeaderHeight));

		    // Centred on the bubble's left edge (x = avatar height + 2 spacing) and vertically on
		    // the avatar, so half the square sticks out. With spacing 10 and avatar 40, for
		    // example, the tail starts at x 55 while the bubble starts at 60. It is added before
		    // the bubble, so the bubble is drawn over its other half.
		    Children.Add(tail, new Rectangle(ReviewComment.ReviewHeaderHeight + (2 * General.Spacing) - tailSize / 2, 
                                            SubPage.MenuHeight + General.Spacing + (ReviewComment.ReviewHeaderHeight - tailSize) / 2, 
                                            tailSize, 
                                            tailSize)
            );

			// The width leaves room for a left margin, the avatar, a gap and a right margin: width
			// − 3 spacing − avatar height. The height is AutoSize, so the bubble grows with its
			// text.
			Children.Add (layout, new Rectangle (ReviewComment.ReviewHeaderHeight + (2 * General.Spacing), 
                                                SubPage.MenuHeight + General.Spacing, 
                                                WidthRequest - (3 * General.Spacing) - ReviewComment.ReviewHeaderHeight, AbsoluteLayout.AutoSize));

		    // Only X is proportional, so the 0.5 x centres the button horizontally. The y stays
		    // absolute and centres the button vertically in the last MenuHeight band of the
		    // dialog.
		    Children.Add(button, new Rectangle(new Point(0.5, HeightRequest - SubPage.MenuHeight + (SubPage.MenuHeight - DialogConstatnts.AlertButtonBounds.Height) / 2), DialogConstatnts.AlertButtonBounds.Size),
		        AbsoluteLayoutFlags.XProportional);

		}
	}
}
