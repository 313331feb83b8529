/*
 * Contract with one method that accepts the newly chosen ItemViewModel.
 */
using EvdaLor.Services;
using PCLCrypto;

namespace EvdaLor.ViewModels.Dialogs
{
	interface IItemChooser
	{
		void ChooseItem(ItemViewModel newItem);
	}
}
