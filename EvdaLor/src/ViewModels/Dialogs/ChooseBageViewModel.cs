/*
 * Loads the enabled badges once, when the dialog first appears, and shows each one as an
 * ItemViewModel that calls back into ChooseItem. Picking an item hands the full badge to
 * OnSelected and then closes the dialog. An item starts selected when its badge is == to
 * SelectedBage, so the caller sets SelectedBage before the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Services;

namespace EvdaLor.ViewModels.Dialogs
{
	internal class ChooseBageViewModel : DialogViewModelBase, IItemChooser
	{
		private readonly IThemeRepository themeRepository;
		/// <summary>
		/// Maps each Id to its badge so ChooseItem can return the full object from an item's
		/// ItemId; Add throws if two badges share an Id.
		/// </summary>
		private readonly Dictionary<int, UserBadge> allBadges;
		private ObservableCollection<ItemViewModel> items;

		public ChooseBageViewModel (IThemeRepository themeRepository)
		{
			this.themeRepository = themeRepository;
			allBadges = new Dictionary<int, UserBadge>();
		}

		public Action<UserBadge> OnSelected { get; set; }

		//Не менять на свойство в модели!
		public UserBadge SelectedBage { get; set; }

		public override async void OnDidShow ()
		{
			// Items is assigned only at the end of a load, so once one load has finished, any
			// later show returns here and keeps the first list.
			if (Items != null) {
				//По идее такого быть не должно как и вторич показа
				return;
			}

			List<UserBadge> bages = await themeRepository.GetBagesAsync();

			var itemViewModels = new ObservableCollection<ItemViewModel> ();

			// OrderBy on a bool puts false before true, so default badges go after all others;
			// within each group, badges are sorted by Order.
			foreach (UserBadge badge in bages.Where(b => b.IsEnabled).OrderBy(b => b.IsDefault).ThenBy(b=>b.Order)) {
				itemViewModels.Add (new ItemViewModel (this, badge.Id, badge.IsEnabled, badge.SelectUrl) { IsSelected = SelectedBage == badge });
				allBadges.Add(badge.Id,badge);
			}

			Items = itemViewModels;
		}

		public string Title {
            get { return AppResources.ProfileChooseBadge; }
		}

		public ObservableCollection<ItemViewModel> Items {
			get { return items; }
			set { SetProperty (ref items, value); }
		}

		public void ChooseItem (ItemViewModel newItem)
		{
			foreach (ItemViewModel viewModel in Items) {
				viewModel.IsSelected = viewModel == newItem;
			}
			// Each listed item's Id was added to allBadges in the same loop, so this lookup finds
			// a badge for any item that came from the list.
			OnSelected?.Invoke(allBadges[newItem.ItemId]);
			CloseDialogAction.Invoke();
		}
	}
}
