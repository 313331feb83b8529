/*
 * Shows the enabled skins from the theme repository as selectable items. When one is picked, it
 * alone is marked selected, its id is saved and the dialog closes. The skin list is reloaded on
 * every show, which also fills the id lookup used later to map a chosen item back to its skin.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Services;

namespace EvdaLor.ViewModels.Dialogs
{
    internal class ChooseSkinViewModel : DialogViewModelBase, IItemChooser
    {
        private readonly IThemeRepository themeRepository;

        /// <summary>
        /// Keyed by skin id and filled only with enabled skins, so ChooseItem can look up any item
        /// in the list.
        /// </summary>
        private readonly Dictionary<int, UserSkin> allSkins;

        private ObservableCollection<ItemViewModel> items;

        public ChooseSkinViewModel(IThemeRepository themeRepository)
        {
            this.themeRepository = themeRepository;
            allSkins = new Dictionary<int, UserSkin>();
        }

        public override async void OnWillShow(bool isFirstTime)
        {
			var skins = await themeRepository.GetSkinsAsync();
			var selectedSkin = await themeRepository.GetMySkinAsync();
			
			SelectedSkin = selectedSkin;

			var items = new ObservableCollection<ItemViewModel>();
			foreach (var skin in skins.Where(s=> s.IsEnabled))
			{
                // An item starts selected only if == holds between the current skin and this skin,
                // both as fetched from the repository.
                items.Add(new ItemViewModel(this, skin.Id, skin.IsEnabled, skin.SkinUrl)
				{
					IsSelected = selectedSkin == skin
				});
                allSkins[skin.Id] = skin;
			}
            Items = items;
        }

        public string Title => AppResources.ProfileChooseSkin;

        public UserSkin SelectedSkin { get; set; }

        public ObservableCollection<ItemViewModel> Items
        {
            get { return items; }
            set { SetProperty(ref items, value); }
        }

        public void ChooseItem(ItemViewModel newItem)
        {
            foreach (var item in Items)
            {
                // IsSelected becomes true only for the chosen item, which clears the previous
                // choice.
                item.IsSelected = item == newItem;
            }

            themeRepository.SetSkinId(newItem.ItemId);
            SelectedSkin = allSkins[newItem.ItemId];

            CloseDialogAction();
        }
    }
}
