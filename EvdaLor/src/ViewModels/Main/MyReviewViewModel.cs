/*
 * Holds the user's own review, raising change notification through SetProperty, along with
 * settable commands for editing or writing a review.
 */
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Main
{
	internal class MyReviewViewModel : ObservableObject, IVariableSizeRowModel
	{
		private Review myReview;
		public Review MyReview
		{
			get
			{
				return myReview;
			}
			set
			{
				SetProperty(ref myReview, value);
			}
		}

		public ICommand EditReviewCommand { get; set; }
		public ICommand WriteReviewCommand { get; set; }
	}
}
