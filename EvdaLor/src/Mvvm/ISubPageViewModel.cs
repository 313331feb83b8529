/*
 * Sub-page view model with a settable back-visibility flag and a back command.
 */
using System.Windows.Input;

namespace EvdaLor.Mvvm
{
	interface ISubPageViewModel
	{
        bool IsBackVisible { get; set; }

        ICommand BackCommand { get; }
    }
}
