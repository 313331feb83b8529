/*
 * Builds a full-screen search page whose layout is driven by the bound SearchState. The search bar
 * sits centred over an illustration, or a not-found image with a speech-bubble label, while no
 * results are shown, and moves to the top for other states. Static bounds are computed once in the
 * static constructor. The SearchState change callback toggles visibility and repositions views. A
 * KeyboardBox's Overlap value lifts the centred elements by that amount whenever it changes.
 * Nested classes supply the category check boxes and the platform-specific search editor.
 */
using System;
using EvdaLor.Controls;
using EvdaLor.Effects;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Image = Xamarin.Forms.Image;
using Rectangle = Xamarin.Forms.Rectangle;
using StackLayout = Xamarin.Forms.StackLayout;
using static EvdaLor.Const.SubPage;

namespace EvdaLor.Views.Main
{
	internal class SearchPage : SubPageView
	{
		private readonly Image newSearchImage;
		private readonly Image notFoundImage;
		private readonly ExtLabel notFoundLabel;
		private readonly SearchView searchView;
		private readonly CheckBoxPanel checkBoxes;
		private readonly SearchPageContent content;
		private readonly BoxView labelTail;
		private readonly ActivityIndicator indicator;
		private readonly KeyboardBox keyboardBox;
		/// <summary>
		/// Resolved during type initialization, so the application resources must already contain
		/// this key before SearchPage is first touched.
		/// </summary>
		private static readonly Style HeaderStyle = (Style)Application.Current.Resources["ExtraLargeSansLightWhiteLabelStyle"];
		public static readonly double SearchHeight;
		private static readonly double TailSize;
		public static readonly double SearchCenterOffSet;

		public static readonly Rectangle SearchTopBounds;
		public static readonly Rectangle SearchCenterBounds;

		public static readonly Rectangle NewImageBounds;
		public static readonly Rectangle NotFoundImageBounds;
		public static readonly Rectangle NotFoundLabelBounds;
		public static readonly Rectangle NotFoundLabelTailBounds;
		private static readonly double Imageheight;

		/// <summary>
		/// One-way from the view model with NotStarted as default; OnSerachStateChanged applies
		/// visibility and bounds on every change.
		/// </summary>
		public static readonly BindableProperty SearchStateProperty =
			BindableProperty.Create("SearchState", typeof(SearchState), typeof(SearchPage), SearchState.NotStarted,
				BindingMode.OneWay, null, OnSerachStateChanged);

		public SearchState SearchState
		{
			get => (SearchState)GetValue(SearchStateProperty);
			set => SetValue(SearchStateProperty, value);
		}

		static SearchPage()
		{
			// Tail square half-size, as one eighth of the bubble height (Width * 0.17); with Width
			// 360 it is 61.2 / 8 = 7.65.
			TailSize = Const.SubPage.Width * 0.17 / 8d;
			// Editor height plus the SearchView's own vertical padding, so the bounds match the
			// view's full height.
			SearchHeight = Const.AuthConst.EditorHeight + Const.General.Padding.VerticalThickness;
			SearchTopBounds = new Rectangle(Const.SubPage.ContentBounds.Location, new Size(Const.SubPage.ContentBounds.Width, SearchHeight));
			// Y that vertically centres the search bar in the content area; e.g. content top 60,
			// height 500, SearchHeight 60 gives (500 - 60) / 2 + 60 = 280.
			SearchCenterOffSet = (Const.SubPage.ContentBounds.Height - SearchTopBounds.Height) / 2d + Const.SubPage.ContentBounds.Top;
			SearchCenterBounds = new Rectangle(Const.SubPage.ContentBounds.X, SearchCenterOffSet, Const.SubPage.ContentBounds.Width, SearchHeight);

			// Three quarters of the free space above the centred bar; with the numbers above (280
			// - 60) * 0.75 = 165.
			Imageheight = (SearchCenterOffSet - Const.SubPage.ContentBounds.Top) * 0.75;
			// Bottom of the image rests on the top of the centred search bar (Y = 280 - 165 = 115
			// in the example).
			NotFoundImageBounds = new Rectangle(Const.SubPage.Width * 0.07, SearchCenterOffSet - Imageheight, Const.SubPage.Width * 0.3, Imageheight);
			// Width * 0.085 is half the bubble height, so the bubble is vertically centred on the
			// image and then raised by TailSize, leaving a TailSize gap to its left.
			NotFoundLabelBounds = new Rectangle(NotFoundImageBounds.Right + TailSize, NotFoundImageBounds.Center.Y - Const.SubPage.Width * 0.085 - TailSize, Const.SubPage.Width * 0.556, Const.SubPage.Width * 0.17);
			// A 2*TailSize square centred vertically on the bubble and two units inside its left
			// edge; rotated 45 degrees in the constructor, its left corner points out into the gap
			// toward the image.
			NotFoundLabelTailBounds = new Rectangle(NotFoundLabelBounds.Left - TailSize + 2, NotFoundLabelBounds.Center.Y - TailSize, TailSize * 2, TailSize * 2);
			// Square of side Imageheight, centred horizontally and resting on the centred bar;
			// e.g. (360 - 165) / 2 = 97.5.
			NewImageBounds = new Rectangle((Const.SubPage.Width - Imageheight) / 2d, SearchCenterOffSet - Imageheight, Imageheight, Imageheight);
		}

		public SearchPage()
		{
			BackgroundColor = Const.Themes.PageBackMediumColor;
			IsFullScreen = true;
			var menuLabel = new ExtLabel
			{
				WidthRequest = Const.SubPage.MenuTextWidth,
				HeightRequest = Const.SubPage.MenuHeight,
				Style = HeaderStyle,
				LineBreakMode = LineBreakMode.TailTruncation,
				Text = AppResources.SearchTitle
			};

			searchView = new SearchView();

			newSearchImage = new Image
			{
				Source = "ico_ziggy_search.png",
				HeightRequest = NewImageBounds.Height,
				WidthRequest = NewImageBounds.Width
			};

			// Starts hidden, as do the label and tail below, because the change callback does not
			// run for the default NotStarted value, so the constructor must set that state's
			// visibility itself.
			notFoundImage = new Image
			{
				Source = "ico_ziggy_sad.png",
				HeightRequest = NotFoundImageBounds.Height,
				WidthRequest = NotFoundImageBounds.Width,
				IsVisible = false
			};

			notFoundLabel = new ExtLabel
			{
				BackgroundColor = Const.Themes.ReviewBackColor,
				FontSize = Const.Fonts.MediumFontSize,
				FontFamily = Const.Fonts.RegularFont,
				TextColor = Const.Themes.DarkFontColor,
				HeightRequest = NotFoundLabelBounds.Height,
				WidthRequest = NotFoundLabelBounds.Width,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				LineBreakMode = LineBreakMode.WordWrap,
				Text = AppResources.SearchNotFound,
				IsVisible = false
			};

			labelTail = new BoxView
			{
				Color = Const.Themes.ReviewBackColor,
				Rotation = 45,
				WidthRequest = NotFoundLabelTailBounds.Width,
				HeightRequest = NotFoundLabelTailBounds.Height,
				IsVisible = false
			};

			indicator = new ActivityIndicator();

			keyboardBox = new KeyboardBox();

			// Rounded corners with half the general spacing as radius.
			RoundedCornerEffect.SetRadius(notFoundLabel, Const.General.Spacing / 2d);

			checkBoxes = new CheckBoxPanel();

			content = new SearchPageContent { IsVisible = false };

			// Binds the page's SearchState to the view model property of the same name, which
			// drives OnSerachStateChanged.
			this.SetBinding(SearchStateProperty, nameof(SearchViewModel.SearchState));
			var pageTopBar = new SearchPageTopBar
			{
				Content = menuLabel
			};
			pageTopBar.SetBinding(SearchPageTopBar.SettingsCommandProperty, nameof(SearchViewModel.SettingsCommand));
			Children.Add(pageTopBar);

			// One unit high and placed directly below the centred search bar; only its Overlap
			// property is read by this page.
			Children.Add(keyboardBox, new Rectangle(0, SearchCenterBounds.Bottom, AbsoluteLayout.AutoSize, 1), AbsoluteLayoutFlags.None);

			Children.Add(newSearchImage, NewImageBounds, AbsoluteLayoutFlags.None);
			Children.Add(notFoundImage, NotFoundImageBounds, AbsoluteLayoutFlags.None);
			Children.Add(labelTail, NotFoundLabelTailBounds, AbsoluteLayoutFlags.None);
			Children.Add(notFoundLabel, NotFoundLabelBounds, AbsoluteLayoutFlags.None);
			// Starts at the centred position, matching the NotStarted default.
			Children.Add(searchView, SearchCenterBounds, Const.SubPage.Flags);
			// Full width, filling from just below the centred bar to the bottom of the full-screen
			// content area.
			Children.Add(checkBoxes, new Rectangle(0, SearchCenterOffSet + SearchHeight, 1d, FullScreenPageContentBounds.Height - SearchCenterOffSet - SearchHeight), AbsoluteLayoutFlags.WidthProportional);
			// Result content fills the area below the top-docked search bar.
			Children.Add(content, new Rectangle(FullScreenPageContentBounds.X, FullScreenPageContentBounds.Y + SearchHeight, FullScreenPageContentBounds.Width, FullScreenPageContentBounds.Height - SearchHeight), Const.SubPage.Flags);

			// Centred horizontally by the X-proportional flag and placed a little below the top
			// search position.
			Children.Add(indicator, new Rectangle(.5, SearchTopBounds.Bottom + 2 * Const.General.DoubleSpacing, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize), AbsoluteLayoutFlags.XProportional);
		}

		/// <summary>
		/// NotFound shows the sad image, bubble, tail and check boxes; NotStarted shows the search
		/// image and check boxes; Normal shows content; Searching shows and runs the indicator. Any
		/// state other than NotFound and NotStarted docks the bar at the top.
		/// </summary>
		private static void OnSerachStateChanged(BindableObject bindable, object oldValue, object newValue)
		{
			// ArgumentException with ParamName "jobject" and ObjectDisposedException are caught
			// and ignored, leaving any bounds already set in place.
			try
			{
				var newValue1 = (SearchState)newValue;
				var searchPage = (SearchPage)bindable;
				searchPage.labelTail.IsVisible = newValue1 == SearchState.NotFound;
				searchPage.newSearchImage.IsVisible = newValue1 == SearchState.NotStarted;
				searchPage.notFoundImage.IsVisible = newValue1 == SearchState.NotFound;
				searchPage.notFoundLabel.IsVisible = newValue1 == SearchState.NotFound;
				searchPage.checkBoxes.IsVisible = newValue1 == SearchState.NotFound || newValue1 == SearchState.NotStarted;
				searchPage.content.IsVisible = newValue1 == SearchState.Normal;
				searchPage.indicator.IsVisible = newValue1 == SearchState.Searching;
				searchPage.indicator.IsRunning = newValue1 == SearchState.Searching;

				// Reads the current overlap so a state change made while it is non-zero keeps the
				// lifted layout consistent with KeyboardBoxOnPropertyChanged.
				var overlap = searchPage.keyboardBox.Overlap;

				if (newValue1 == SearchState.NotFound)
				{
					// Shift the bar first, then derive tail from label and label from image
					// through the Get helpers, which each fall back to the static bounds when
					// overlap is below 1.
					AbsoluteLayout.SetLayoutBounds(searchPage.searchView, searchPage.GetShiftedBounds(overlap, SearchCenterBounds));
					AbsoluteLayout.SetLayoutBounds(searchPage.labelTail, searchPage.GetTailBounds(overlap));
					AbsoluteLayout.SetLayoutBounds(searchPage.notFoundLabel, searchPage.GetLabelBounds(overlap));
					AbsoluteLayout.SetLayoutBounds(searchPage.notFoundImage, searchPage.GetNotFoundImageBounds(overlap));
				}
				else if(newValue1 == SearchState.NotStarted)
				{
					AbsoluteLayout.SetLayoutBounds(searchPage.searchView, searchPage.GetShiftedBounds(overlap, SearchCenterBounds));
					AbsoluteLayout.SetLayoutBounds(searchPage.newSearchImage, searchPage.GetNewImageBounds(overlap));
				}
				else
				{
					// Top states ignore overlap entirely.
					AbsoluteLayout.SetLayoutBounds(searchPage.searchView, SearchTopBounds);
				}
			}
			catch (ArgumentException e) when (e.ParamName == "jobject")
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// Guards against adding the handler twice when OnParentSet runs more than once while
		/// attached.
		/// </summary>
		private bool subscribed;

		/// <summary>
		/// Subscribes to keyboardBox changes only while the page has a parent and removes the
		/// handler when it is detached.
		/// </summary>
		protected override void OnParentSet()
		{
			base.OnParentSet();
			if (Parent == null && subscribed)
			{
				subscribed = false;
				keyboardBox.PropertyChanged -= KeyboardBoxOnPropertyChanged;
			}

			if (Parent != null && !subscribed)
			{
				subscribed = true;
				keyboardBox.PropertyChanged += KeyboardBoxOnPropertyChanged;
			}
		}

		private void KeyboardBoxOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// Only Overlap changes affect layout.
			if (propertyChangedEventArgs.PropertyName != nameof(KeyboardBox.Overlap))
				return;

			var overlap = ((KeyboardBox) sender).Overlap;

			try
			{
				// Overlap above 1 lifts the centred elements; otherwise they return to their
				// static bounds.
				if (overlap > 1)
				{
					if (SearchState == SearchState.NotFound)
					{
						AbsoluteLayout.SetLayoutBounds(searchView, GetShiftedBounds(overlap, SearchCenterBounds));
						AbsoluteLayout.SetLayoutBounds(labelTail, GetTailBounds(overlap));
						AbsoluteLayout.SetLayoutBounds(notFoundLabel, GetLabelBounds(overlap));
						AbsoluteLayout.SetLayoutBounds(notFoundImage, GetNotFoundImageBounds(overlap));
					}
					else if (SearchState == SearchState.NotStarted)
					{
						AbsoluteLayout.SetLayoutBounds(searchView, GetShiftedBounds(overlap, SearchCenterBounds));
						AbsoluteLayout.SetLayoutBounds(newSearchImage, GetNewImageBounds(overlap));
					}
					else
					{
						// Top-docked states keep the same bounds whatever the overlap.
						AbsoluteLayout.SetLayoutBounds(searchView, SearchTopBounds);
					}
				}
				else
				{
					if (SearchState == SearchState.NotFound)
					{
						AbsoluteLayout.SetLayoutBounds(searchView, SearchCenterBounds);
						AbsoluteLayout.SetLayoutBounds(labelTail, NotFoundLabelTailBounds);
						AbsoluteLayout.SetLayoutBounds(notFoundLabel, NotFoundLabelBounds);
						AbsoluteLayout.SetLayoutBounds(notFoundImage, NotFoundImageBounds);
					}
					else if (SearchState == SearchState.NotStarted)
					{
						AbsoluteLayout.SetLayoutBounds(searchView, SearchCenterBounds);
						AbsoluteLayout.SetLayoutBounds(newSearchImage, NewImageBounds);
					}
					else
					{
						AbsoluteLayout.SetLayoutBounds(searchView, SearchTopBounds);
					}
				}

			}
			catch (ArgumentException e) when (e.ParamName == "jobject")
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// Moves the rectangle up by overlap, keeping size; e.g. Y 280 with overlap 100 becomes
		/// 180.
		/// </summary>
		private Rectangle GetShiftedBounds(double overlap, Rectangle originalBounds)
		{
			return new Rectangle(originalBounds.X, originalBounds.Y - overlap, originalBounds.Width, originalBounds.Height);
		}

		private Rectangle GetNewImageBounds(double overlap)
		{
			if (overlap < 1)
			{
				return NewImageBounds;
			}
			// Space left between the menu bar plus spacing and the lifted bar; e.g. 280 - 100 - 10
			// - 50 = 120, so the image shrinks to min(120, 165) = 120 and sits at Y 280 - 120 -
			// 100 = 60.
			var height = SearchCenterOffSet - overlap - Const.General.Spacing - Const.SubPage.MenuHeight;
			var imageSize = Math.Min(height, Imageheight);
			var rectangle = new Rectangle((Const.SubPage.Width - imageSize) / 2, SearchCenterOffSet - imageSize - overlap, imageSize, imageSize);
			return rectangle;
		}

		private Rectangle GetNotFoundImageBounds(double overlap)
		{
			if (overlap < 1)
			{
				return NotFoundImageBounds;
			}
			// Same shrink rule as GetNewImageBounds, but the width follows the height by the 0.3 /
			// 0.425 factor instead of the fixed Width * 0.3.
			var height = Math.Min(SearchCenterOffSet - overlap - Const.General.Spacing - Const.SubPage.MenuHeight, Imageheight);
			var rectangle = new Rectangle(Const.SubPage.Width * 0.07, SearchCenterOffSet - height - overlap, height * 0.3 / 0.425, height);
			return rectangle;
		}

		private Rectangle GetLabelBounds(double overlap)
		{
			if (overlap < 1)
			{
				return NotFoundLabelBounds;
			}
			// Repeats the static-constructor bubble formula against the shifted image so the
			// bubble follows the image.
			var imageRectangle = GetNotFoundImageBounds(overlap);
			return new Rectangle(imageRectangle.Right + TailSize, imageRectangle.Center.Y - Const.SubPage.Width * 0.085 - TailSize, Const.SubPage.Width * 0.556, Const.SubPage.Width * 0.17);
		}

		private Rectangle GetTailBounds(double overlap)
		{
			if (overlap < 1)
			{
				return NotFoundLabelTailBounds;
			}
			// Same tail formula, relative to the shifted bubble.
			var labelBounds = GetLabelBounds(overlap);
			return new Rectangle(labelBounds.Left - TailSize + 2, labelBounds.Center.Y - TailSize, TailSize * 2, TailSize * 2);
		}

		/// <summary>
		/// Vertical panel with a divider line, a header and one row of three check boxes, each
		/// followed by its label.
		/// </summary>
		private class CheckBoxPanel : StackLayout
		{
			public CheckBoxPanel()
			{
				Orientation = StackOrientation.Vertical;
				Padding = Const.General.LeftRightPadding;
				Spacing = Const.General.Spacing;
				WidthRequest = Const.SubPage.WidthWithoutPadding;

				var shortEditorHeight = Const.AuthConst.EditorHeight * 0.7;
				var spacer = new BoxView
				{
					HorizontalOptions = LayoutOptions.Fill,
					HeightRequest = 1,
					Color = Const.Themes.GreyFontColor
				};

				var header = new ExtLabel
				{
					HorizontalOptions = LayoutOptions.Center,
					Style = labelStyle,
					Text = AppResources.SearchCategories
				};

				var checkBoxContainer = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					Spacing = Const.General.HalfSpacing,
					Padding = 0,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					HeightRequest = shortEditorHeight,
				};

				var seriesCheckBox = new CheckBoxView
				{
					HeightRequest = shortEditorHeight,
					WidthRequest = shortEditorHeight
				};

				var singleUserCheckBox = new CheckBoxView
				{
					HeightRequest = shortEditorHeight,
					WidthRequest = shortEditorHeight
				};

				var groupUserCheckBox = new CheckBoxView
				{
					HeightRequest = shortEditorHeight,
					WidthRequest = shortEditorHeight
				};

				var groupUserLabel = new ExtLabel
				{
					Margin = new Thickness(0, 0, Const.General.HalfSpacing, 0),
					Style = labelStyle,
					Text = AppResources.SearchBarGroupPlayers
				};

				var singleUserLabel = new ExtLabel
				{
					Margin = new Thickness(0, 0, Const.General.HalfSpacing, 0),
					Style = labelStyle,
					Text = AppResources.SearchBarGroupSingles
				};

				var seriesLabel = new ExtLabel
				{
					Margin = new Thickness(0, 0, Const.General.HalfSpacing, 0),
					Style = labelStyle,
					Text = AppResources.SearchBarGroupSeries
				};

				// Row order is group, single, series.
				checkBoxContainer.Children.Add(groupUserCheckBox);
				checkBoxContainer.Children.Add(groupUserLabel);

				checkBoxContainer.Children.Add(singleUserCheckBox);
				checkBoxContainer.Children.Add(singleUserLabel);

				checkBoxContainer.Children.Add(seriesCheckBox);
				checkBoxContainer.Children.Add(seriesLabel);

				// Check states are bound two ways only if the bindable property defaults to that;
				// the names used are SearchInUsers, SearchInSingles and SearchInSeries.
				groupUserCheckBox.SetBinding(CheckBoxView.IsCheckedProperty, nameof(SearchViewModel.SearchInUsers));

				singleUserCheckBox.SetBinding(CheckBoxView.IsCheckedProperty, nameof(SearchViewModel.SearchInSingles));

				seriesCheckBox.SetBinding(CheckBoxView.IsCheckedProperty, nameof(SearchViewModel.SearchInSeries));

				Children.Add(spacer);
				Children.Add(header);
				Children.Add(checkBoxContainer);
			}

			/// <summary>
			/// Static initializers run before the first instance constructor, so this is set before
			/// the constructor above reads it.
			/// </summary>
			private static readonly Style labelStyle = (Style)Application.Current.Resources["MediumSansRegularGreyLabelStyle"];

		}

		/// <summary>
		/// Wraps the query editor; its Padding plus the editor height make up SearchHeight.
		/// </summary>
		private class SearchView : AbsoluteLayout
		{
			public SearchView()
			{
				Padding = Const.General.Padding;

				View editor;
				// iOS gets a native SearchBar with SearchCommand; other platforms get an ExtEntry
				// with the same command and IsSearch set. Both bind their text to QueryString.
				if (Device.OS == TargetPlatform.iOS)
				{
					editor = new SearchBar
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Center,
						HeightRequest = Const.AuthConst.EditorHeight,
						WidthRequest = Const.SubPage.WidthWithoutPadding,
						FontFamily = Const.Fonts.RegularFont,
						FontSize = Const.Fonts.MediumFontSize,
						PlaceholderColor = Const.Themes.GreyFontColor,
						Placeholder = AppResources.SearchButton,
						TextColor = Const.Themes.DarkFontColor,
						HorizontalTextAlignment = TextAlignment.Start,
						BackgroundColor = Const.Themes.ReviewBackColor,
					};
					editor.SetBinding(SearchBar.SearchCommandProperty, nameof(SearchViewModel.SearchCommand));
					editor.SetBinding(SearchBar.TextProperty, nameof(SearchViewModel.QueryString));
				}
				else
				{
					editor = new ExtEntry
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.Center,
						HeightRequest = Const.AuthConst.EditorHeight,
						WidthRequest = Const.SubPage.WidthWithoutPadding,
						FontFamily = Const.Fonts.RegularFont,
						FontSize = Const.Fonts.MediumFontSize,
						PlaceholderColor = Const.Themes.GreyFontColor,
						Placeholder = AppResources.SearchButton,
						TextColor = Const.Themes.DarkFontColor,
						HorizontalTextAlignment = TextAlignment.Start,
						BackgroundColor = Const.Themes.ReviewBackColor,
						Keyboard = Keyboard.Text,
						NormalColor = Const.Themes.GreyFontColor,
						ActiveColor = Const.Themes.DarkFontColor,
						IsSearch = true
					};
					editor.SetBinding(ExtEntry.CommandProperty, nameof(SearchViewModel.SearchCommand));
					editor.SetBinding(Entry.TextProperty, nameof(SearchViewModel.QueryString));
				}

				// Any "NeedHideKeyboard" message sent by the Application removes focus from the
				// editor.
				MessagingCenter.Subscribe<Application>(this, "NeedHideKeyboard", app =>
				{
					editor.Unfocus();
				});

				// Full width through the width-proportional flag, with a fixed editor height.
				Children.Add(editor, new Rectangle(0, 0, 1, Const.AuthConst.EditorHeight), AbsoluteLayoutFlags.WidthProportional);
			}
		}

	}
}
