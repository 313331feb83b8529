/*
 * Shows one ItemViewModel as a square cell with a circular background, a centred image and a
 * full-size button that runs the item's SelectCommand. CreateControl builds the layout, and
 * OnDataChanged binds it to each new data object after unhooking the old one, so the background
 * colour follows IsSelected.
 */
using EvdaLor.Controls;
using EvdaLor.Controls.Collections;
using EvdaLor.ViewModels.Dialogs;
using Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
	class ChooseItemCell : FastCell
	{
		/// <summary>
		/// Both colours are read from application resources the first time this class is used, so
		/// those keys must already exist.
		/// </summary>
		private static readonly Color NormalColor = (Color)Application.Current.Resources["NormalItemBackground"];
		private static readonly Color ActivelColor = (Color)Application.Current.Resources["ActiveItemBackground"];

		private readonly AbsoluteLayout layout = new AbsoluteLayout();
		private readonly RoundedBoxView back = new RoundedBoxView { Color = NormalColor, IsCircle = true };
		private readonly ExtCachedImage frontImage = new ExtCachedImage();
		private readonly FadeButton button = new FadeButton();
		private ItemViewModel bage;

		public double Size { get; set; }

		protected override void CreateControl()
		{
			// Size is read only here, so a change made after this call does not resize the layout.
			layout.WidthRequest = Size;
			layout.HeightRequest = Size;
			layout.Children.Add(back, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
			// Proportional bounds put the image at the centre, at 66% of the cell's width and
			// height.
			layout.Children.Add(frontImage, new Rectangle(0.5, 0.5, 0.66, 0.66), AbsoluteLayoutFlags.All);
			// The button is added last, so it sits above the image and background and gets the
			// taps.
			layout.Children.Add(button, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

			frontImage.DownsampleToViewSize = true;

			View = layout;
		}

		protected override void OnDataChanged(object data)
		{
			// Detaching the previous item stops its changes from recolouring this cell once the
			// cell shows other data.
			if (bage != null)
			{
				bage.PropertyChanged -= BageOnPropertyChanged;
				button.Command = null;
			}

			bage = data as ItemViewModel;
			// Null or non-ItemViewModel data leaves the cell unbound, keeping its current visuals.
			if (bage == null)
				return;

			back.Color = bage.IsSelected? ActivelColor: NormalColor;
			frontImage.Source = bage.Image;
			bage.PropertyChanged += BageOnPropertyChanged;
			button.Command = bage.SelectCommand;
		}

		private void BageOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
		{
			if (propertyChangedEventArgs.PropertyName == "IsSelected")
			{
				back.Color = bage.IsSelected ? ActivelColor : NormalColor;
			}
		}

		protected override void OnReusing()
		{
			// Clears the previous item's look while the cell is being reused.
			back.Color = Color.Gray;
			frontImage.Source = null;
		}
	}
}
