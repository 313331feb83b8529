/*
 * Contracts for a selectable badge item that raises a selection event, and for an owner holding
 * the badge collection, a command and the current badge.
 */
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;

namespace EvdaLor.ViewModels.Main
{
	interface ISelectableBadgeViewModel
	{
		ICommand BadgeCommand { get; }
		UserBadge Badge { get; }
		bool IsSelected { get; set; }
		event System.EventHandler<bool> SelectedChanded;
	}
	
	interface IBadgeCollectionOwner
	{
		UICollection<ISelectableBadgeViewModel> CurrentBadges { get; }

		ICommand BadgeCommand { get; }

		UserBadge Badge { get; set; }
	}
}
