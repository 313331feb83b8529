/*
 * Holds a review provider with change notification through SetProperty, plus a settable command
 * used to switch reviews.
 */
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.Services;

namespace EvdaLor.ViewModels.Main
{
	internal class ReviewSwitchViewModel : ObservableObject
	{
		private ReviewProvider reviewProvider;
		public ReviewProvider ReviewProvider
		{
			get
			{
				return reviewProvider;
			}
			set
			{
				SetProperty(ref reviewProvider, value);
			}
		}

		public ICommand SwitchReviewCommand { get; set; }
	}
}
