/*
 * Builds a vertical list of three rows, one per reading mode, which expects a
 * ReaderSettingsViewModel as its binding context. Each row runs SetModeCommand with its own mode
 * as the parameter. It shows a tick only while the view model's Mode equals that mode, so the
 * selection mark follows the view model without this layout holding any state.
 */
using System.Linq;
using Xamarin.Forms;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.Controls;
using EvdaLor.ViewModels.Profile;
using FFImageLoading.Forms;
using EvdaLor.Localization;
using EvdaLor.Services;
using EvdaLor.Converters;

namespace EvdaLor.Views.Dialogs
{
	class PageSelectLayout : StackLayout
	{
		#region Types

		private class ReaderModeButton : TouchView
		{
			#region [Fields]

			/// <summary>
			/// This mode is both the command parameter and the value the tick's visibility is
			/// compared against.
			/// </summary>
			private readonly GeneralReadingMode mode;

			#endregion


			#region [Ctor]

			public ReaderModeButton(GeneralReadingMode mode)
			{
				this.mode = mode;
				this.SetBinding(TouchView.CommandProperty, (ReaderSettingsViewModel vm) => vm.SetModeCommand);
				this.CommandParameter = mode;

				this.HeightRequest = Const.General.AuthButtonHeight;
				this.WidthRequest = Const.Profile.ProfileSettingsPanelWidth;
				this.NormalColor = Const.Themes.ReviewBackColor;
				this.BackgroundColor = Const.Themes.ReviewBackColor.AddLuminosity(-0.2);
			}

			#endregion


			#region [Overrided Methods]

			protected override View CreateContent()
			{
				var rootPanel = new AbsoluteLayout
				{
					Padding = Const.General.LeftRightPadding
				};

				var iconImage = new Image
				{
					Source = "ico_tick_blue.png"
				};
				// EqualsToTrue gets this row's mode as its parameter, so the tick is visible only
				// for the row whose mode matches vm.Mode.
				iconImage.SetBinding(VisualElement.IsVisibleProperty, (ReaderSettingsViewModel vm) => vm.Mode, converter: new EqualsToTrue { Parameter = this.mode });

				var nameLabel = new ExtLabel { Style = (Style)Application.Current.Resources["MediumSansBoldDarkStartLabelStyle"] };
				// Any mode other than Centrefold or Page gets the focused-reading text.
				if (mode == GeneralReadingMode.Centrefold)
				{
					nameLabel.Text = AppResources.ReaderSettingsReadByCentrefold;
				}
				else if (mode == GeneralReadingMode.Page)
				{
					nameLabel.Text = AppResources.ReaderSettingsReadByPage;
				}
				else
				{
					nameLabel.Text = AppResources.ReaderSettingsReadByFocused;
				}
				// With AbsoluteLayoutFlags.All, the label spans the whole panel, and the tick is
				// drawn on top of it.
				rootPanel.Children.Add(nameLabel, new Rectangle(0, 0.5, 1, 1), AbsoluteLayoutFlags.All);

				var iconSize = Const.General.Spacing;
				// PositionProportional with x = 1 and y = 0.5 pins the icon to the right edge at
				// mid-height, while the icon's size stays at Spacing units rather than a fraction
				// of the panel.
				rootPanel.Children.Add(iconImage, new Rectangle(1, 0.5, iconSize, iconSize), AbsoluteLayoutFlags.PositionProportional);

				return rootPanel;
			}

			#endregion
		}

		#endregion


		#region [Ctor]

		public PageSelectLayout()
		{
			this.Spacing = Const.General.Spacing;
			this.Padding = 0;

			var readByPageButton = new ReaderModeButton(GeneralReadingMode.Page);
			var readByCentrefoldButton = new ReaderModeButton(GeneralReadingMode.Centrefold);
			var focusedReadingButton = new ReaderModeButton(GeneralReadingMode.Focused);

			// The order of adding sets the top-to-bottom order: page, then centrefold, then
			// focused.
			this.Children.Add(readByPageButton);
			this.Children.Add(readByCentrefoldButton);
			this.Children.Add(focusedReadingButton);
		}

		#endregion
	}
}
