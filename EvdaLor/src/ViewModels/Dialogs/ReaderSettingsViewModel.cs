/*
 * Holds the reading mode picked in the dialog. SetModeCommand stores the mode passed as its
 * parameter and closes the dialog, so callers read Mode after the close.
 */
using System.Windows.Input;
using EvdaLor.Mvvm;
namespace EvdaLor.ViewModels.Dialogs
{
	internal class ReaderSettingsViewModel : DialogViewModelBase
	{
		private GeneralReadingMode mode;
		private ICommand setModeCommand;

		public GeneralReadingMode Mode {
			get { return mode; }
			set { SetProperty (ref mode, value); }
		}

		public ICommand SetModeCommand {
			get { return setModeCommand ?? (setModeCommand = new SyncCommand<GeneralReadingMode> (OnExecutedSetMode)); }
		}

		private void OnExecutedSetMode (GeneralReadingMode newMode)
		{
			Mode = newMode;
			CloseDialogAction.Invoke ();
		}

	}
}
