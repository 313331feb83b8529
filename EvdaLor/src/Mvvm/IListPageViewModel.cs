/*
 * Page view model exposing one inflater for all its items.
 */
using EvdaLor.Utils;

namespace EvdaLor.Mvvm
{
	public interface IListPageViewModel
	{
        ViewModelInflater AllItemsCollection { get; }
    }
}
