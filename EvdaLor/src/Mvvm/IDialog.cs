/*
 * IDialogHost shows a view with its dialog view model; IDialog exposes a result task property.
 */
using System.Threading.Tasks;

using EvdaLor.ViewModels.Dialogs;

namespace EvdaLor.Mvvm
{
	internal interface IDialogHost
	{
		Task ShowDialog(Xamarin.Forms.View dialogContent, IDialogViewModel viewModel);
	}

	public interface IDialog<TResult>
	{
		Task<TResult> GetResultAsync{ get; }
	}
}
