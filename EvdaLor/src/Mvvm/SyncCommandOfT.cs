/*
 * Typed synchronous command: the parameter must be a T and is cast before it reaches the action
 * and the predicate.
 */
using System;
using System.Runtime.CompilerServices;

namespace EvdaLor.Mvvm
{
	public class SyncCommand<T> : SyncCommandBase
	{
		private readonly Action<T> onExecute;
		private readonly Func<T, bool> canExecute;

		public SyncCommand(Action<T> onExecute,
						   Func<T, bool> canExecute = null,
		                   bool isSerial = true,
		                   [CallerMemberName] string name = null,
		                   [CallerFilePath] string filePath = null)
			:base (isSerial, name, filePath)
		{
			this.onExecute = onExecute;
			// A missing predicate accepts every T.
			this.canExecute = canExecute ?? new Func<T, bool> ((p) => true);
		}

		protected override void ExecuteImpl(object parameter)
		{ 	
			// A wrong type throws here, while CanExecuteImpl merely reports false for it.
			if (!(parameter is T)) {
				throw new ArgumentException (string.Format ("Wrong parametr type. Expected: {0}, Actual: {1}", typeof(T).FullName, parameter.GetType ().FullName));
			}

			onExecute((T)parameter);
		}

		protected override bool CanExecuteImpl (object parameter)
		{
			// Null never matches is T, so a null parameter disables the command.
			return parameter is T && canExecute ((T)parameter);
		}
	}
}
