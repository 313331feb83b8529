/*
 * Xamarin.Forms view that exposes its binding context as a typed view model, plus static factories
 * for activity indicators centred in an AbsoluteLayout.
 */
using System.Linq.Expressions;
using EvdaLor.Converters;
using Xamarin.Forms;

namespace EvdaLor.Mvvm
{
	internal class NativeContentView<TViewModel> : View where TViewModel : class, IViewModel
	{
		TViewModel viewModel;

		public TViewModel ViewModel {
			get { return viewModel; }
		}

		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();
			// Becomes null when the new context is not a TViewModel.
			viewModel = BindingContext as TViewModel;
		}


		public static View GetActivityIndicator ()
		{

			var activityIndicator = new ActivityIndicator ();

			// No source is set, so the binding resolves against the indicator's inherited
			// BindingContext, which should be an IViewModel.
			activityIndicator.SetBinding<IViewModel> (IsVisibleProperty, vm => vm.IsBusy);

			activityIndicator.SetBinding<IViewModel> (ActivityIndicator.IsRunningProperty, vm => vm.IsBusy);

			// With AbsoluteLayoutFlags.All the 0.5, 0.5 position is proportional, which centres
			// the indicator in the layout, while AutoSize keeps its natural size.
			activityIndicator.SetValue (AbsoluteLayout.LayoutBoundsProperty, new Rectangle (0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

			activityIndicator.SetValue (AbsoluteLayout.LayoutFlagsProperty, AbsoluteLayoutFlags.All);

			return activityIndicator;
		}

		public static View GetCustomActivityIndicator ()
		{
			// Unlike the other two, it has no bindings, so the caller sets IsVisible and
			// IsRunning.
			var activityIndicator = new ActivityIndicator ();

			activityIndicator.SetValue (AbsoluteLayout.LayoutBoundsProperty, new Rectangle (0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

			activityIndicator.SetValue (AbsoluteLayout.LayoutFlagsProperty, AbsoluteLayoutFlags.All);

			return activityIndicator;
		}

		public static View GetCacheActivityIndicator () 
		{

			var activityIndicator = new ActivityIndicator ();
			activityIndicator.SetBinding<IViewModel> (IsVisibleProperty, vm => vm.CachedDataInited, converter: new InvertBool());

			activityIndicator.SetBinding<IViewModel> (ActivityIndicator.IsRunningProperty, vm => vm.CachedDataInited, converter: new InvertBool());

			activityIndicator.SetValue (AbsoluteLayout.LayoutBoundsProperty, new Rectangle (0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

			activityIndicator.SetValue (AbsoluteLayout.LayoutFlagsProperty, AbsoluteLayoutFlags.All);

			return activityIndicator;
		}
	}
}
