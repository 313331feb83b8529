/*
 * Typed variant of AsyncCommand: the command parameter must be a T, and it is cast and handed to
 * both the executing delegate and the predicate, with the same start and end callbacks around
 * execution.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace EvdaLor.Mvvm
{
	public class AsyncCommand<T> : AsyncCommandBase
	{
		private readonly Func<T,Task> onExecuteAsync;
		private readonly Action<bool> onExecutingChanged;
		private readonly Func<T,bool> canExecute;

		public AsyncCommand(Func<T,Task> onExecuteAsync,
							Func<T,bool> canExecute=null,
							Action<bool> onExecutingChanged =null, 
		                    bool isSerial = true,
		                    [CallerMemberName] string name = null,
		                    [CallerFilePath] string filePath = null)
			:base(isSerial, name, filePath)
		{
			this.onExecuteAsync = onExecuteAsync;
			this.onExecutingChanged = onExecutingChanged;
			this.canExecute = canExecute ?? new Func<T,bool>((p)=>true);
		}

		protected override async Task ExecuteImpl (object parameter)
		{
			// Rejected before the start callback runs, so a wrong type never toggles the busy
			// state.
			if (!(parameter is T)) {
				throw new ArgumentException (string.Format ("Wrong parametr type. Expected: {0}, Actual: {1}", typeof(T).FullName, parameter.GetType ().FullName));
			}

			onExecutingChanged?.Invoke(true);
			try {
				await onExecuteAsync((T)parameter);
			} finally {
				onExecutingChanged?.Invoke(false);
			}
		}

		protected override bool CanExecuteImpl (object parameter)
		{
			// A null or wrongly typed parameter disables the command without calling the
			// predicate.
			return parameter is T && canExecute ((T)parameter);
		}
	}
}
