using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.ViewModels.Profile
{
    /// <summary>
    /// Shows every skin of a profile in a grid. The shelf is handed over by the profile that
    /// opens the page, and the same instance is kept, so a reload of that profile shows here too.
    /// </summary>
    class AllSkinsViewModel : SubPageViewModel
    {
        private SkinsShelf skins;

        public AllSkinsViewModel(IUIFacadeService uiFacadeService)
            : base(uiFacadeService)
        {
        }

        public SkinsShelf Skins
        {
            get { return skins; }
            set { SetProperty(ref skins, value); }
        }

        public void SetSkins(SkinsShelf skins)
        {
            Skins = skins;
        }
    }
}
