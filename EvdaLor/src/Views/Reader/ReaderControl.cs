using System.Windows.Input;
using EvdaLor.Models.Reader;
using EvdaLor.Models.Reader.ComicsMath;
using EvdaLor.ViewModels.Reader;
using Xamarin.Forms;

namespace EvdaLor.Views.Reader
{
	/// <summary>
	/// The comic pages of the reader. A platform renderer draws the display State it is given
	/// (with the Promotion over the pages when there is one) and reports taps on the pages through
	/// OnTap and OnDoubleTap, which run TapCommand and DoubleTapCommand with the tapped
	/// CanvasPoint.
	/// </summary>
	public class ReaderControl : View
	{
		public static readonly BindableProperty StateProperty =
			BindableProperty.Create(nameof(State), typeof(DisplayState), typeof(ReaderControl));

		public static readonly BindableProperty PromotionProperty =
			BindableProperty.Create(nameof(Promotion), typeof(IReaderPromotionViewModel), typeof(ReaderControl));

		public static readonly BindableProperty TapCommandProperty =
			BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(ReaderControl));

		public static readonly BindableProperty DoubleTapCommandProperty =
			BindableProperty.Create(nameof(DoubleTapCommand), typeof(ICommand), typeof(ReaderControl));

		public DisplayState State
		{
			get { return (DisplayState) GetValue(StateProperty); }
			set { SetValue(StateProperty, value); }
		}

		public IReaderPromotionViewModel Promotion
		{
			get { return (IReaderPromotionViewModel) GetValue(PromotionProperty); }
			set { SetValue(PromotionProperty, value); }
		}

		public ICommand TapCommand
		{
			get { return (ICommand) GetValue(TapCommandProperty); }
			set { SetValue(TapCommandProperty, value); }
		}

		public ICommand DoubleTapCommand
		{
			get { return (ICommand) GetValue(DoubleTapCommandProperty); }
			set { SetValue(DoubleTapCommandProperty, value); }
		}

		/// <summary>
		/// Animation lengths in milliseconds: page switch, zoom, and taking a hidden object.
		/// </summary>
		public int SwipeDuration { get; set; } = 300;

		public int ScrollDuration { get; set; } = 300;

		public int ConsumeDuration { get; set; } = 500;

		/// <summary>
		/// Whether a new touch may finish the running animations at once.
		/// </summary>
		public bool IsForceEnabled { get; set; } = true;

		public void OnTap(CanvasPoint point)
		{
			Run(TapCommand, point);
		}

		public void OnDoubleTap(CanvasPoint point)
		{
			Run(DoubleTapCommand, point);
		}

		private static void Run(ICommand command, CanvasPoint point)
		{
			if (command != null && command.CanExecute(point))
			{
				command.Execute(point);
			}
		}
	}
}
