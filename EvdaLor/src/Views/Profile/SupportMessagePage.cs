/*
 * Builds a full-screen support chat page that shows either an empty-state prompt or the message
 * area, switched by the view model's HasContent flag through a pair of opposite bindings. On
 * Android the message area is only the native content view; on other platforms it is a two-row
 * grid that stacks the content, a fade strip and a writing panel whose editor and send button bind
 * to MyText and SaveCommand. Every binding here is typed to SupportMessageViewModel, so the
 * inherited binding context must be that view model.
 */
using EvdaLor.Controls;
using EvdaLor.Converters;
using EvdaLor.Effects;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Profile;

using Xamarin.Forms;

namespace EvdaLor.Views.Profile
{
    class SupportMessagePage : SubPageView
    {
	    public SupportMessagePage()
        {
            IsFullScreen = true;
            HideTabs = true;
            BackgroundColor = Const.Themes.PageBackMediumColor;

            var title = new ExtLabel
            {
                WidthRequest = Const.SubPage.MenuTextWidth,
                HeightRequest = Const.SubPage.MenuHeight,
                Style = (Style)Application.Current.Resources["ExtraLargeSansLightWhiteLabelStyle"],
                LineBreakMode = LineBreakMode.TailTruncation,
                Text = AppResources.SupportMessagePageTitle
            };

            View messages;
            var noMessages = new NoMessagesView();
            // Only non-Android platforms get the grid with the built-in write panel; the Android
            // branch places the content view alone.
            if (Device.OS == TargetPlatform.Android)
            {
	            messages = new SupportMessagePageContent();
            }
            else
            {

	            var grid = new Grid
	            {
		            RowSpacing = 0,
		            Padding = 0,
		            WidthRequest = Const.SubPage.FullScreenPageContentBounds.Width,
		            HeightRequest = Const.SubPage.FullScreenPageContentBounds.Height,
		            RowDefinitions =
		            {
			            new RowDefinition()
			            {
				            // The star row takes whatever height the auto row leaves. As the write
				            // panel grows up to five editor lines, the message area shrinks.
				            Height = new GridLength(1, GridUnitType.Star)
			            },
			            new RowDefinition()
			            {
				            Height = GridLength.Auto
			            }
		            }
	            };

	            var pageContent = new SupportMessagePageContent()
	            {
		            VerticalOptions = LayoutOptions.Fill,
		            HorizontalOptions = LayoutOptions.Fill
	            };

	            // No row is set, so this stays in row 0. With VerticalOptions End it lies over the
	            // bottom edge of the messages, just above the write panel.
	            var fadeContentView = new GradientContentView
	            {
		            Content = new BoxView { WidthRequest = 0, HeightRequest = 0, Color = Color.Transparent },
		            StartColor = Color.Transparent,
		            EndColor = Color.Black.MultiplyAlpha(0.03225806451612903),
		            Orientation = GradientOrientation.Vertical,
		            HeightRequest = Const.ReviewComment.WriteCommentGradientBounds.Height,
		            WidthRequest = Const.SubPage.Width,
		            VerticalOptions = LayoutOptions.End
	            };

	            var writePanel = new WritePanel
	            {
		            VerticalOptions = LayoutOptions.EndAndExpand,
		            HorizontalOptions = LayoutOptions.Fill
	            };
	            // Moves the panel into the auto-sized second row. Without it the panel would share
	            // row 0 and cover the message content.
	            writePanel.SetValue(Grid.RowProperty, 1);

	            grid.Children.Add(pageContent);
	            grid.Children.Add(fadeContentView);
	            grid.Children.Add(writePanel);

	            messages = grid;
            }

            // InvertBool keeps the two views exclusive: with HasContent false the empty-state view
            // shows and the messages are hidden, and with true the reverse.
            noMessages.SetBinding<SupportMessageViewModel>(VisualElement.IsVisibleProperty, vm => vm.HasContent, BindingMode.Default, new InvertBool());
            messages.SetBinding<SupportMessageViewModel>(VisualElement.IsVisibleProperty, vm => vm.HasContent);
            noMessages.Button.SetBinding<SupportMessageViewModel>(TouchView.CommandProperty, vm => vm.WriteFirstMessageCommand);

            // YProportional 0.5 centres the empty view vertically and WidthProportional 1 spans
            // the full width, while height stays absolute at 0.66 of the sub-page width.
            this.Children.Add(noMessages, new Rectangle(0, 0.5, 1, Const.SubPage.Width * 0.66), AbsoluteLayoutFlags.YProportional | AbsoluteLayoutFlags.WidthProportional);

            this.Children.Add(new SubPageTopBarView
            {
                Content = title
            });

            this.Children.Add(messages, Const.SubPage.FullScreenPageContentBounds, Const.SubPage.Flags);
            // Added after the other children.
            this.Children.Add(NativeContentView<SupportMessageViewModel>.GetActivityIndicator());
        }

	    /// <summary>
	    /// Lays out a horizontal row of editor and send button with padding, followed by a
	    /// KeyboardBox stacked under it.
	    /// </summary>
	    class WritePanel : StackLayout
	    {
		    public WritePanel()
		    {
			    Spacing = 0;
			    Padding = 0;

			    var sendButton = new TextButton
			    {
				    Text = AppResources.Send,
				    Style = (Style)Application.Current.Resources["BlueTextButtonStyle"],
				    VerticalOptions = LayoutOptions.Start,
				    WidthRequest = Const.ReviewComment.CommentSendWidth,
				    HeightRequest = Const.ReviewComment.CommentSendHeight
			    };

			    var editor = new ExtEditor()
			    {
				    VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.Start,
				    WidthRequest = Const.ReviewComment.CommentEditorWidth,
				    MinimumHeightRequest = Const.ReviewComment.CommentSendHeight,
					FontSize = Const.Fonts.MediumFontSize,
					FontFamily = Const.Fonts.RegularFont,
					TextColor = Const.Themes.DarkFontColor,
				    MaxLines = 5,
				    CanHide = false
			    };
			    editor.Focused += EditorOnFocused;

			    sendButton.SetBinding<SupportMessageViewModel>(TouchView.CommandProperty, vm => vm.SaveCommand);
			    editor.SetBinding<SupportMessageViewModel>(Editor.TextProperty, vm => vm.MyText);

			    var panel = new StackLayout
			    {
				    Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Padding = Const.General.HalfPadding,
				    Children =
				    {
					    editor,
					    sendButton
				    }
			    };

				Children.Add(panel);
			    Children.Add(new KeyboardBox());
		    }

		    /// <summary>
		    /// Each time the editor gains focus, CanHide is set back to false, reapplying the value
		    /// given at construction.
		    /// </summary>
		    void EditorOnFocused(object sender, FocusEventArgs focusEventArgs)
		    {
			    var editor = ((ExtEditor) sender);
			    if (focusEventArgs.IsFocused)
			    {
				    editor.CanHide = false;
			    }
		    }
	    }

	    /// <summary>
	    /// Every size and offset is a fraction of Const.SubPage.Width, so the logo, pointer, bubble
	    /// and button keep their proportions on any screen width.
	    /// </summary>
	    class NoMessagesView : AbsoluteLayout
	    {
		    /// <summary>
		    /// Public so the page can bind the view model's WriteFirstMessageCommand to it.
		    /// </summary>
		    public readonly TextButton Button;

			public NoMessagesView()
		    {
			    var logo = new Image
			    {
				    Source = "ico_ziggy_mech.png",
					WidthRequest = Const.SubPage.Width * 0.34,
					HeightRequest = Const.SubPage.Width * 0.485
			    };

			    var mark = new BoxView
			    {
				    Color = Const.Themes.ReviewBackColor,
					Rotation = 45,
					WidthRequest = Const.SubPage.Width * 0.033,
					HeightRequest = Const.SubPage.Width * 0.033
			    };

			    var label = new ExtLabel
			    {
				    BackgroundColor = Const.Themes.ReviewBackColor,
					FontSize = Const.Fonts.MediumFontSize,
				    FontFamily = Const.Fonts.RegularFont,
					TextColor = Const.Themes.DarkFontColor,
					HeightRequest = Const.SubPage.Width * 0.168,
				    WidthRequest = Const.SubPage.Width * 0.558,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					LineBreakMode = LineBreakMode.WordWrap,
				    Text = AppResources.SupportMessagePageNewRequestLabel
			    };

				Button = new TextButton
				{
					Style = (Style)Application.Current.Resources["BlueTextButtonStyle"],
					Text = AppResources.SuportMessagePageNewRequestButton
				};

			    RoundedCornerEffect.SetRadius(label, Const.General.Spacing / 2d);

				this.Children.Add(logo, new Rectangle(Const.SubPage.Width * 0.045, 0, Const.SubPage.Width * 0.34, Const.SubPage.Width * 0.485), AbsoluteLayoutFlags.None);
				// The logo ends at 0.045 + 0.34 = 0.385 of the width. The rotated square starts
				// just past that edge, half a unit left, so it sits near the label that begins at
				// 0.408.
				this.Children.Add(mark, new Rectangle(Const.SubPage.Width * (0.385 + 0.0065) - 0.5, Const.SubPage.Width * 0.198, Const.SubPage.Width * 0.033, Const.SubPage.Width * 0.033), AbsoluteLayoutFlags.None);
				this.Children.Add(label, new Rectangle(Const.SubPage.Width * 0.408, Const.SubPage.Width * 0.127, Const.SubPage.Width * 0.558, Const.SubPage.Width * 0.185), AbsoluteLayoutFlags.None);
				// PositionProportional with (0.5, 1) centres the button horizontally and places it
				// at the bottom, while its size stays absolute.
				this.Children.Add(Button, new Rectangle(0.5, 1, Const.SubPage.Width * 0.542, Const.SubPage.Width * 0.082), AbsoluteLayoutFlags.PositionProportional);

		    }
	    }
	}
}
