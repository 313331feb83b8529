/*
 * Base for commands whose work subclasses supply as a task. Execute checks CanExecute, logs the
 * name and file, and marks the run as in progress around the await. For a serial command, that
 * flag makes CanExecute false and raises CanExecuteChanged at both start and end. The explicit
 * ICommand.Execute awaits the same path and logs any exception, so none escapes the async void
 * method.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Utils;

namespace EvdaLor.Mvvm
{
	/// <summary>
	/// A serial command refuses to start again while a run is in progress. Execute returns the
	/// run's task so callers can await it.
	/// </summary>
	public abstract class AsyncCommandBase : ICommand
	{
		private readonly bool isSerial;
		private readonly string name;
		private readonly string filePath;
		private bool isExecuting;

		protected AsyncCommandBase (bool isSerial, string name, string filePath)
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

		public async Task Execute (object parameter)
		{
			if (!CanExecute (parameter)) {
				return;
			}
			Logger.Debug (string.Format ("{0} ({1})", name, filePath), "AsyncCommand");
			SetExecuting (true);
			try {
				await ExecuteImpl (parameter);
			} finally {
				// The flag is cleared even when ExecuteImpl throws, so a failed serial command can
				// run again.
				SetExecuting (false);
			}
		}

		async void ICommand.Execute (object parameter)
		{
			try {
				await Execute (parameter);
			} catch (Exception ex) {
				Logger.Error (ex, name);
			}
		}

		public void ChangeCanExecute ()
		{
			CanExecuteChanged?.Invoke (this, EventArgs.Empty);
		}

		private void SetExecuting (bool value)
		{
			isExecuting = value;
			if (isSerial) {
				ChangeCanExecute ();
			}
		}

		protected abstract Task ExecuteImpl (object parameter);

		protected abstract bool CanExecuteImpl (object parameter);
	}
}
