/*
 * A view with a settable view model and a settable FinalyClosed flag.
 */
namespace EvdaLor.Mvvm
{
	public interface IView
	{
		IViewModel ViewModel { get; set; }

        bool FinalyClosed { get; set; }
	}
}
