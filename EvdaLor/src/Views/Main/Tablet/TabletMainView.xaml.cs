/*
 * Tablet main page that gives its Container to the MainViewModel as page presenter whenever the
 * binding context changes, and sends back gestures to a handler that hides the application unless
 * the base page consumes them.
 */
using Xamarin.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using EvdaLor.Const;
using EvdaLor.Views.Auth;
using Xamarin.Forms.Xaml;
using EvdaLor.Utils;
using EvdaLor.Controls;
using EvdaLor.Controls.Collections;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels;
using EvdaLor.Views.Main;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Views.Main.Tablet
{
    public partial class TabletMainView: ModalPageView
    {
        public TabletMainView()
        {
            InitializeComponent(); 
        }

        public override void InvokeBackGesture()
        {
            OnBackButtonPressed();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context type is ignored, and PagePresenter stays unchanged.
            var viewModel = BindingContext as MainViewModel;
            if (viewModel != null)
                viewModel.PagePresenter = Container;
        }
        #region impl

        protected override bool OnBackButtonPressed()
        {
            // The base page gets the first chance to handle the press; the app is hidden only when
            // that returns false.
            if (base.OnBackButtonPressed()) return true;

            var screenManager = DependencyService.Get<IDeviceScreenManager>();
            screenManager.HideApplication();

            // Returning true marks the press as handled, so the platform's default back action
            // does not run.
            return true;
        }

        #endregion

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
        }
    }
}
