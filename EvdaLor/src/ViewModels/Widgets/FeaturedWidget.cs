/*
 * A widget over a list of promotions whose command opens whatever a tapped promotion points to. A
 * series promotion gets a series widget from the layout factory and pushes the series shop screen
 * with it. A shelf promotion fetches a shelf widget, loads its data and pushes a gallery of its
 * items. Any other type opens the promotion's target URL through the device.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Widgets
{
    internal class FeaturedWidget : Widget<List<Promotion>>
    {
        private ICommand navigateToContentCommand;

        public FeaturedWidget(ILayoutFactory layoutFactory, IUIFacadeService uiFacadeService) : base(layoutFactory, uiFacadeService)
        {
        }

        public ICommand NavigateToContentCommand
        {
            get
            {
                // The command is created on first access and cached, so every binding shares one
                // instance.
                return navigateToContentCommand ?? (navigateToContentCommand = new AsyncCommand<Promotion>(OnExecuteNavigateToContentAsync));
            }
        }

        private async Task OnExecuteNavigateToContentAsync(Promotion promotion)
        {
            if (promotion == null)
            {
                return;
            }

            if (promotion.Type == PromotionType.Series)
            {
                // The "as" casts here and in the shelf branch mean a null or differently typed
                // result skips navigation without any message.
                var w = LayoutFactory.GetSeriesWiget(promotion.LocalizedSeriesId) as SeriesWidget;
                if (w != null)
                {
                    await UiFacadeService.MainPageNavigator.PushScreenAsync<ShopSeriesViewModel>(vm => vm.Series = w);
                }
            }
            else if (promotion.Type == PromotionType.Shelf)
            {
                var w = await LayoutFactory.GetShelf(promotion.ShelfId) as ShelfWidget;
                if (w != null)
                {
                    // The data is loaded before the push so the gallery receives a filled Wigets
                    // collection.
                    await w.LoadData(false);
                    await UiFacadeService.MainPageNavigator.PushScreenAsync<SinglesGaleryViewModel>(vm => vm.SetCollection(w.Wigets));
                }
            }
            else
            {
                // A null or malformed TargetUrl makes the Uri constructor throw.
                Device.OpenUri(new System.Uri(promotion.TargetUrl));
            }
        }

        /// <summary>
        /// This returns an already completed task; navigation for this widget runs through
        /// NavigateToContentCommand instead.
        /// </summary>
        protected override Task OnExecutedNavigateToContent()
        {
            return Task.FromResult(true);
        }
    }
}
