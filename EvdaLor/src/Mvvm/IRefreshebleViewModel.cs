/*
 * View model with a settable refreshing flag and a refresh command.
 */
using System.Windows.Input;

namespace EvdaLor.Mvvm
{
	public interface IRefreshebleViewModel
	{
		bool IsRefreshing { get; set; }

		ICommand RefreshCommand { get; }
	}
}
