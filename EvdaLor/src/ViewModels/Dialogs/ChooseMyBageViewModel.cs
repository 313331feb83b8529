/*
 * Reloads every badge, disabled ones included, each time the dialog is about to show, and marks
 * the one the repository reports as the user's own. Picking an item updates the selection flags,
 * stores the badge in SelectedBadge, passes its Id to SetBageId and closes the dialog. Callers
 * read SelectedBadge after the dialog closes; there is no callback.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Services;

namespace EvdaLor.ViewModels.Dialogs
{
	internal class ChooseMyBageViewModel : DialogViewModelBase, IItemChooser
	{
		private readonly IThemeRepository themeRepository;
		private readonly Dictionary<int, UserBadge> allBadges;
		private ObservableCollection<ItemViewModel> items;

		public ChooseMyBageViewModel (IThemeRepository themeRepository)
		{
			this.themeRepository = themeRepository;
			allBadges = new Dictionary<int, UserBadge>();
		}

		public string Title {
            get { return AppResources.ProfileChooseBadge; }
		}

		public ObservableCollection<ItemViewModel> Items {
			get { return items; }
			set { SetProperty (ref items, value); }
		}

		/// <summary>
		/// Runs on every show and allBadges is never cleared, so a second show overwrites the entry
		/// for an Id already present.
		/// </summary>
		public override async void OnWillShow (bool isFirstTime)
		{
			var bages = await themeRepository.GetBagesAsync();
			UserBadge selectedBadge = await themeRepository.GetMyBageAsync();
			// The current badge is fetched on each show, so SelectedBadge matches the repository
			// before any item is picked.
			SelectedBadge = selectedBadge;

			
			var itemViewModels = new ObservableCollection<ItemViewModel> ();

			foreach (UserBadge bage in bages) {
				
				// Disabled badges are still listed, but ItemViewModel shows them with a locked
				// image and blocks their command.
				itemViewModels.Add (new ItemViewModel (this, bage.Id, bage.IsEnabled, bage.SelectUrl) { IsSelected = selectedBadge == bage });
				allBadges[bage.Id] = bage;
			}

			// A new collection replaces the old one, so selection flags from an earlier show are
			// dropped.
			Items = itemViewModels;
		}

		public UserBadge SelectedBadge { get; private set; }

		public void ChooseItem (ItemViewModel newItem)
		{
			foreach (ItemViewModel viewModel in Items) {
				viewModel.IsSelected = viewModel == newItem;
			}
			int newitemId = newItem.ItemId;
			// Set before SetBageId and the close, so SelectedBadge already holds the new choice
			// when the dialog goes away.
			SelectedBadge = allBadges[newitemId];
			themeRepository.SetBageId(newitemId);
			CloseDialogAction.Invoke ();
		}
	}
}
