/*
 * Enumerates avatar picker states: Unknown is 0, None is 1 and HasVk is 2.
 */
using EvdaLor.Services;
using PCLCrypto;

namespace EvdaLor.ViewModels.Dialogs
{
	enum PickAvatarDialogState
	{
		Unknown,
		None,
		HasVk
		
	}
}
