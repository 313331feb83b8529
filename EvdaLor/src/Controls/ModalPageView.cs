/*
 * Base class for full-screen modal pages. The constructor applies the carrier padding and a black
 * background. The view model is stored in BindingContext, and RootView and PreviousView hold
 * navigation links. A hardware back press goes first to the view model when it can handle one.
 */
using EvdaLor.Const;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
    public abstract class ModalPageView : ContentPage, IView
    {
        protected ModalPageView()
        {
            Padding = General.CarrierPadding;
            BackgroundColor = Color.Black;
        }

        public bool DisableKeyboardScroll { get; protected set; }

        public static readonly BindableProperty EdgeGestureHandlerProperty = BindableProperty
          .Create("EdgeGestureHandler", typeof(IEdgeGestureHandler), typeof(ModalPageView));
        public IEdgeGestureHandler EdgeGestureHandler
        {
            get { return (IEdgeGestureHandler)GetValue(EdgeGestureHandlerProperty); }
            set { SetValue(EdgeGestureHandlerProperty, value); }
        }

        /// <summary>
        /// Reads through BindingContext with "as", so a context that is not an IViewModel reads as
        /// null.
        /// </summary>
        public IViewModel ViewModel
        {
            get { return BindingContext as IViewModel; }
            set { BindingContext = value; }
        }

        public IView RootView { get; set; }
        public IView PreviousView { get; set; }
        public bool FinalyClosed { get; set; }

        /// <summary>
        /// Does nothing in this class; derived pages may override it.
        /// </summary>
        public virtual void InvokeBackGesture()
        {
        }

        protected override bool OnBackButtonPressed()
        {
            // A view model that implements IBackButtonHandler returns the value for the page.
            // Otherwise the default page handling decides.
            var backButtonHandler = (ViewModel as IBackButtonHandler);
            if (backButtonHandler != null)
                return backButtonHandler.BackButtonPressed();

            return base.OnBackButtonPressed();
        }
    }
}
