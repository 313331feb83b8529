/*
 * Adapts a parameterless Task-returning delegate to AsyncCommandBase, which receives the serial
 * flag and the caller's member name and file path. The command parameter is ignored, and an
 * optional callback is told when execution starts and ends.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace EvdaLor.Mvvm
{
	public class AsyncCommand : AsyncCommandBase
	{
		private readonly Func<Task> onExecuteAsync;
		private readonly Action<bool> onExecutingChanged;
		private readonly Func<bool> canExecute;

		public AsyncCommand(Func<Task> onExecuteAsync,
							Func<bool> canExecute=null,
							Action<bool> onExecutingChanged =null, 
		                    bool isSerial = true,
		                    [CallerMemberName] string name = null,
		                    [CallerFilePath] string filePath = null)
			:base(isSerial, name, filePath)
		{
			this.onExecuteAsync = onExecuteAsync;
			this.onExecutingChanged = onExecutingChanged;
			// Without a predicate the command is always executable.
			this.canExecute = canExecute ?? new Func<bool>(()=>true);
		}

		protected override async Task ExecuteImpl (object parameter)
		{
            // Raised before awaiting, e.g. to set a busy flag.
            onExecutingChanged?.Invoke(true);
            try
            {
                await onExecuteAsync();
            }
            finally
            {
                // Reached even if the delegate throws, so a busy flag driven by this callback is
                // cleared.
                onExecutingChanged?.Invoke(false);
            }
		}

		protected override bool CanExecuteImpl (object parameter)
		{
			return canExecute();
		}
	}
}
