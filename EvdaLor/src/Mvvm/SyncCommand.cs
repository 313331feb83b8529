/*
 * Adapts a parameterless Action and an optional predicate to SyncCommandBase, passing along the
 * serial flag and the caller's member name and file path. Both the action and the predicate ignore
 * the command parameter.
 */
using System;
using System.Runtime.CompilerServices;

namespace EvdaLor.Mvvm
{
	public class SyncCommand : SyncCommandBase
	{
		private readonly Action onExeute;
		private readonly Func<bool> canExecute;

		public SyncCommand (Action onExeute,
		                    Func<bool> canExecute = null, 
		                    bool isSerial = true,
		                    [CallerMemberName] string name = null,
		                    [CallerFilePath] string filePath = null)
			: base (isSerial, name, filePath)
		{
			this.onExeute = onExeute;
			this.canExecute = canExecute ?? new Func<bool> (() => true);
		}

		protected override void ExecuteImpl (object parameter)
		{
			onExeute ();
		}

		protected override bool CanExecuteImpl (object parameter)
		{
			return canExecute();
		}
	}
}
