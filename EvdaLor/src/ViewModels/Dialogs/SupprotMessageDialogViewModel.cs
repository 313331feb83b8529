/*
 * Shows a support message and records whether it was closed with OK. Result starts false and only
 * OkCommand sets it to true, so callers can tell an OK close from any other close.
 */
using System.Windows.Input;

using EvdaLor.DataModel;
using EvdaLor.Mvvm;

namespace EvdaLor.ViewModels.Dialogs
{
	internal class SupprotMessageDialogViewModel : DialogViewModelBase
	{
		private SupportMessage message;
		private ICommand okCommand;

		public SupportMessage Message
		{
			get { return message; }
			set { SetProperty(ref message, value); }
		}

		public bool Result { get; private set; }

		public ICommand OkCommand
		{
			// Created on first read and then cached.
			get { return okCommand ?? (okCommand = new SyncCommand(OnExecutedOk)); }
		}

		private void OnExecutedOk()
		{
			Result = true;
			CloseDialogAction?.Invoke();
		}
	}
}
