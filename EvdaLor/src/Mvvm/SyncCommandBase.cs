using System;
using System.Windows.Input;
using EvdaLor.Utils;

namespace EvdaLor.Mvvm
{
	/// <summary>
	/// A serial command ignores an Execute that arrives while it is still running, such as a
	/// second tap raised from inside the first.
	/// </summary>
	public abstract class SyncCommandBase : ICommand
	{
		private readonly bool isSerial;
		private readonly string name;
		private readonly string filePath;
		private bool isExecuting;

		protected SyncCommandBase (bool isSerial, string name, string filePath)
		{
			this.isSerial = isSerial;
			this.name = name;
			this.filePath = filePath;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute (object parameter)
		{
			return !(isSerial && isExecuting) && CanExecuteImpl (parameter);
		}

		public void Execute (object parameter)
		{
			if (!CanExecute (parameter)) {
				return;
			}
			Logger.Debug (string.Format ("{0} ({1})", name, filePath), "SyncCommand");
			isExecuting = true;
			try {
				ExecuteImpl (parameter);
			} finally {
				isExecuting = false;
			}
		}

		public void ChangeCanExecute ()
		{
			CanExecuteChanged?.Invoke (this, EventArgs.Empty);
		}

		protected abstract void ExecuteImpl (object parameter);

		protected abstract bool CanExecuteImpl (object parameter);
	}
}
