using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.Views.Widgets.General;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	/// <summary>
	/// Top bar of the main sections. It places itself at the top of the AbsoluteLayout it is added
	/// to and shows the content (the logo unless Content is set) at the left and the search button
	/// at the right; the search button runs UIActionsSerivice.SearchCommand, which opens search.
	/// </summary>
	[ContentProperty("Content")]
	public class RootPageTopBarView : AbsoluteLayout
	{
		private View content;

		public RootPageTopBarView()
		{
			Padding = RootPage.MenuBarPadding;
			BackgroundColor = TopBarColors.Header;
			SetValue(LayoutBoundsProperty, RootPage.TopBarBounds);
			SetValue(LayoutFlagsProperty, RootPage.Flags);

			SearchButton = new SearchButtonWidget();
			Children.Add(SearchButton, new Rectangle(1, 0.5, 0.4, RootPage.MenuHeight / 2),
				AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);

			Content = new Image
			{
				Source = "ico_logo.png",
				Aspect = Aspect.AspectFit,
				WidthRequest = RootPage.MenuLogoWidth,
				HeightRequest = RootPage.MenuLogoHeight
			};
		}

		/// <summary>
		/// The search button; its Command is the shared search command.
		/// </summary>
		public TouchView SearchButton { get; }

		/// <summary>
		/// Shown at the left, vertically centred, at its own size.
		/// </summary>
		public View Content
		{
			get { return content; }
			set
			{
				if (content != null)
				{
					Children.Remove(content);
				}
				content = value;
				if (content != null)
				{
					Children.Add(content, new Rectangle(0, 0.5, AutoSize, AutoSize), AbsoluteLayoutFlags.PositionProportional);
				}
			}
		}
	}

	/// <summary>
	/// Top bar of the phone search page: a search bar (SearchBar, whose text and SearchCommand the
	/// page binds) and a settings button at the right that runs SettingsCommand.
	/// </summary>
	public class IOSSearchPageTopBarView : AbsoluteLayout
	{
		public static readonly BindableProperty SettingsCommandProperty =
			BindableProperty.Create(nameof(SettingsCommand), typeof(ICommand), typeof(IOSSearchPageTopBarView));

		public IOSSearchPageTopBarView()
		{
			Padding = RootPage.MenuBarPadding;
			BackgroundColor = TopBarColors.Header;
			SetValue(LayoutBoundsProperty, RootPage.TopBarBounds);
			SetValue(LayoutFlagsProperty, RootPage.Flags);

			SearchBar = new SearchBar
			{
				FontFamily = Fonts.RegularFont,
				FontSize = Fonts.MediumFontSize
			};
			var settings = new CloseButton("ico_search_settings.png") { BindingContext = this };
			settings.SetBinding(TouchView.CommandProperty, new Binding(nameof(SettingsCommand)));

			// The search bar takes the width left of the settings button.
			Children.Add(SearchBar, new Rectangle(0, 0, General.Width - RootPage.MenuHeight - RootPage.MenuBarPadding.HorizontalThickness, RootPage.MenuHeight));
			Children.Add(settings);
		}

		public SearchBar SearchBar { get; }

		public ICommand SettingsCommand
		{
			get { return (ICommand) GetValue(SettingsCommandProperty); }
			set { SetValue(SettingsCommandProperty, value); }
		}
	}

	internal static class TopBarColors
	{
		/// <summary>
		/// The application's HeaderColor resource, as the other top bars use.
		/// </summary>
		public static Color Header
		{
			get
			{
				object value = null;
				Application.Current?.Resources?.TryGetValue("HeaderColor", out value);
				return value is Color ? (Color) value : Color.Default;
			}
		}
	}
}
