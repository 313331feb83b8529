// Stands in for MainActivity's part as the app's dialog host (IDialogHost: a DialogFragment through
// 004's DialogRenderer) and for Xamarin.Forms' Android platform's alert and action sheet (Page.DisplayAlert
// and DisplayActionSheet as AlertDialogs). Here the dialog's view is shown as the top page: the renderer
// draws the open dialog over the main page, typed input goes to it, and back closes it when it may be
// dismissed.
using System;
using System.Threading.Tasks;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.Views.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace EvdaLor.Host.StandIns
{
    internal sealed class HostDialogHost : IDialogHost
    {
        private OpenDialog current;

        /// <summary>The dialog on screen, or null.</summary>
        public OpenDialog Current => current;

        public Task ShowDialog(View dialogContent, IDialogViewModel viewModel)
        {
            // One dialog at a time, as MainActivity replaces the fragment tagged "dialog".
            current?.Close(fromCode: false);

            var dialog = new OpenDialog(this, dialogContent, viewModel);
            viewModel.CloseDialogAction = () => dialog.Close(fromCode: true);
            current = dialog;
            // The fragment's OnResume.
            (dialogContent as DialogViewBase)?.OnShow();
            viewModel.OnDidShow();
            viewModel.ReloadDataAysnc();
            return dialog.Closed;
        }

        /// <summary>Back on an open dialog: it closes when it may be dismissed. True when a dialog was open.</summary>
        public bool Back()
        {
            var dialog = current;
            if (dialog == null)
                return false;
            if (dialog.ViewModel.CanDismiss)
                dialog.Close(fromCode: false);
            return true;
        }

        public sealed class OpenDialog
        {
            private readonly HostDialogHost host;
            private readonly TaskCompletionSource<bool> closed = new TaskCompletionSource<bool>();
            private bool dismissing;

            public OpenDialog(HostDialogHost host, View view, IDialogViewModel viewModel)
            {
                this.host = host;
                View = view;
                ViewModel = viewModel;
            }

            public View View { get; }

            public IDialogViewModel ViewModel { get; }

            public Task Closed => closed.Task;

            public void Close(bool fromCode)
            {
                if (dismissing)
                    return;
                dismissing = true;
                ViewModel.OnWillHide();
                if (host.current == this)
                    host.current = null;
                (View as DialogViewBase)?.OnClose();
                closed.TrySetResult(true);
            }
        }
    }

    /// <summary>Xamarin.Forms' own alerts and action sheets (Page.DisplayAlert / DisplayActionSheet).</summary>
    internal sealed class PlatformAlerts : IDisposable
    {
        private readonly object subscriber = new object();

        public PlatformAlerts()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, args) => Current = new Alert(args.Title, args.Message, args.Accept == null ? new[] { args.Cancel } : new[] { args.Accept, args.Cancel }, text =>
            {
                Current = null;
                args.SetResult(text != null && text == args.Accept);
            }));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, args) =>
            {
                var buttons = new System.Collections.Generic.List<string>();
                if (args.Destruction != null)
                    buttons.Add(args.Destruction);
                if (args.Buttons != null)
                    buttons.AddRange(args.Buttons);
                if (args.Cancel != null)
                    buttons.Add(args.Cancel);
                Current = new Alert(args.Title, null, buttons.ToArray(), text =>
                {
                    Current = null;
                    args.SetResult(text ?? args.Cancel);
                });
            });
        }

        /// <summary>The alert or action sheet on screen, or null.</summary>
        public Alert Current { get; private set; }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName);
        }

        public sealed class Alert
        {
            public Alert(string title, string message, string[] buttons, Action<string> answer)
            {
                Title = title;
                Message = message;
                Buttons = Array.FindAll(buttons, b => b != null);
                Answer = answer;
            }

            public string Title { get; }
            public string Message { get; }
            public string[] Buttons { get; }
            /// <summary>Closes the alert with the button's text (null: cancelled by back).</summary>
            public Action<string> Answer { get; }
        }
    }
}
