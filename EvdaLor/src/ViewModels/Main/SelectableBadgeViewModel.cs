/*
 * A badge item whose command, when the item is selectable, makes it the only selected badge of its
 * owner and sets the owner's Badge; otherwise the command forwards to the owner's BadgeCommand.
 */
using System;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;

namespace EvdaLor.ViewModels.Main
{
	internal class SelectableBadgeViewModel : ObservableObject, ISelectableBadgeViewModel
	{
		private readonly IBadgeCollectionOwner writeReviewViewModel;
		private readonly bool isSelectable;

		private ICommand badgeCommand;

		private bool isSelected;

		private UserBadge badge;

		public SelectableBadgeViewModel(UserBadge badge, IBadgeCollectionOwner writeReviewViewModel, bool isSelectable)
		{
			this.writeReviewViewModel = writeReviewViewModel;
			this.isSelectable = isSelectable;

			Badge = badge;
		}

		public ICommand BadgeCommand => badgeCommand ??
				(badgeCommand = new SyncCommand(OnExecutedBadge, CanExecuteBadge));

		public bool IsSelected
		{
			get => isSelected;
			set
			{
				// The early return keeps SelectedChanded from firing when the value does not
				// change.
				if (isSelected == value)
					return;

				SetProperty(ref isSelected, value);
				SelectedChanded?.Invoke(this, value);
			}
		}

		public event EventHandler<bool> SelectedChanded;

		public UserBadge Badge
		{
			get => badge;

			set => SetProperty(ref badge, value);
		}

		private void OnExecutedBadge()
		{
			if (isSelectable)
			{
				// Assigning IsSelected to every badge in the owner's list deselects the rest,
				// firing SelectedChanded only on badges whose value actually changes.
				foreach (var badgeViewModel in writeReviewViewModel.CurrentBadges)
					badgeViewModel.IsSelected = badgeViewModel == this;

				writeReviewViewModel.Badge = Badge;
			}
			else
			{
				writeReviewViewModel.BadgeCommand.Execute(null);
			}
		}

		/// <summary>
		/// Without an owner the command is disabled, which keeps both branches above from touching
		/// a null owner.
		/// </summary>
		private bool CanExecuteBadge() => writeReviewViewModel != null;
	}
}
