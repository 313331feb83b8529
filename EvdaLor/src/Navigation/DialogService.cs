/*
 * Shows alerts, OK/Cancel prompts, action sheets and typed dialogs, one at a time, by having every
 * public display method hold the same async lock for as long as its dialog is open. Alerts and
 * dialogs follow the same path: resolve a view and view model from the view factory, fill in the
 * view model, call OnWillShow, await the dialog host, then call OnDidHide and read the result. The
 * keyboard is hidden before showing and again after closing. Action sheets go to the page returned
 * by pageResolver instead of the dialog host. Each constructor call stores the new service for
 * DisplayAlertStatic.
 */
using System;
using System.Threading.Tasks;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Dialogs;
using Xamarin.Forms;

namespace EvdaLor.Navigation
{
    class DialogService : IDialogService
    {

        private readonly Func<Page> pageResolver;
        private readonly IViewFactory viewFactory;
        private readonly IDialogHost dialogHost;
        private readonly IDeviceScreenManager screenManager;

        /// <summary>
        /// Overwritten by every constructor call, so DisplayAlertStatic always forwards to the most
        /// recently created service.
        /// </summary>
        private static IDialogService instance;

        /// <summary>
        /// A second display call waits here until the first call's dialog has finished and its
        /// using block has released the lock.
        /// </summary>
        private readonly AsyncLock locker = new AsyncLock();

        public DialogService(Func<Page> pageResolver, IViewFactory viewFactory, IDialogHost dialogHost, IDeviceScreenManager screenManager)
        {
            this.pageResolver = pageResolver;
            this.viewFactory = viewFactory;
            this.dialogHost = dialogHost;
            this.screenManager = screenManager;
            instance = this;
        }

        /// <summary>
        /// Before any DialogService has been constructed, nothing is shown and the task completes
        /// at once with false.
        /// </summary>
        public static Task<bool> DisplayAlertStatic(string title, string message, string accept, string cancel, bool okRed = false)
        {
            if (instance!=null)
            {
                return instance.DisplayAlert(title, message, accept, cancel, okRed);
            }
            return Task.FromResult(false);
        }

        /// <summary>
        /// Single-button alert: the cancel text becomes OkText, and isModal true sets CanDismiss to
        /// false.
        /// </summary>
        public async Task DisplayAlert(string title, string message, string cancel, bool isModal = false)
        {
            using (await locker.LockAsync())
            {
                screenManager.HideKeyboard();
                AlertViewModel viewModel;
                var element = viewFactory.Resolve(out viewModel);

                viewModel.Title = title;
                viewModel.Message = message;
                viewModel.OkText = cancel;

                viewModel.OnWillShow(true);

                viewModel.CanDismiss = !isModal;
                // The lock stays held until the host's task completes, so OnDidHide and the second
                // keyboard hide run only after that.
                await dialogHost.ShowDialog((View)element, viewModel);

                viewModel.OnDidHide();
                screenManager.HideKeyboard();
            }
        }

        /// <summary>
        /// okRed only chooses which view model type is resolved; the boolean returned is the view
        /// model's Result, read after the host's task completes.
        /// </summary>
        public async Task<bool> DisplayAlert(string title, string message, string accept, string cancel, bool okRed = false)
        {
            using (await locker.LockAsync())
            {
                screenManager.HideKeyboard();

                OkCancelViewModel viewModel;
                IView element;


                ResolveOkCancelDialog(okRed, out element, out viewModel);

                viewModel.Title = title;
                viewModel.Message = message;
                viewModel.OkText = accept;
                viewModel.CancelText = cancel;

                viewModel.OnWillShow(true);

                await dialogHost.ShowDialog((View)element, viewModel);

                viewModel.OnDidHide();

                screenManager.HideKeyboard();
                return viewModel.Result;
            }
        }

        public async Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
        {
            using (await locker.LockAsync())
            {
                screenManager.HideKeyboard();
                // Page.DisplayActionSheet returns the text of the tapped button; the page is
                // looked up through pageResolver on each call.
                return await pageResolver().DisplayActionSheet(title, cancel, destruction, buttons);
            }
        }

        /// <summary>
        /// setStateAction is passed to SetState before OnWillShow. The view model itself is
        /// returned, so callers read whatever state it holds after the dialog has closed.
        /// </summary>
        public async Task<TViewModel> DisplayDialogAsync<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class, IDialogViewModel
        {
            using (await locker.LockAsync())
            {
                screenManager.HideKeyboard();

                TViewModel viewModel;
                var element = viewFactory.Resolve(out viewModel);

                viewModel.SetState(setStateAction);
                viewModel.OnWillShow(true);

                await dialogHost.ShowDialog((View)element, viewModel);

                viewModel.OnDidHide();

                screenManager.HideKeyboard();
                return viewModel;
            }
        }

        /// <summary>
        /// Each branch resolves a concrete subtype and hands it back as OkCancelViewModel, so the
        /// caller fills in a single base type whichever colour was chosen.
        /// </summary>
        private void ResolveOkCancelDialog(bool okRed, out IView view, out OkCancelViewModel viewModel)
        {
            if (okRed)
            {
                OkCancelOkRedViewModel okRedViewModel;
                view = viewFactory.Resolve(out okRedViewModel);
                viewModel = okRedViewModel;
            }
            else
            {
                OkCancelOkBlueViewModel okBlueViewModel;
                view = viewFactory.Resolve(out okBlueViewModel);
                viewModel = okBlueViewModel;
            }
        }
    }
}
