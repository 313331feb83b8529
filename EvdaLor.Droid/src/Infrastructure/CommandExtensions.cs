using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Mvvm;

namespace EvdaLor.Droid.Infrastructure
{
    static class CommandExtensions
    {
        /// <summary>
        /// Runs the command if it can run now. True when it ran to its end here: an async command
        /// is awaited; any other command is only started, so its end is not known and it gives
        /// false, as does a command that can't run.
        /// </summary>
        public static async Task<bool> ExecuteAsync(this ICommand command, object parameter = null)
        {
            if (command == null || !command.CanExecute(parameter))
            {
                return false;
            }

            if (command is AsyncCommandBase asyncCommand)
            {
                await asyncCommand.Execute(parameter);
                return true;
            }

            command.Execute(parameter);
            return false;
        }
    }
}
