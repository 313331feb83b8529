/*
 * Wraps one SearchPanel in a content cell that is as wide as the panel and as tall as
 * SearchPanel.ViewHeight, with cell padding and a BorderEffect border drawn around the inner
 * panel.
 */
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.ViewModels;
using Xamarin.Forms;

namespace EvdaLor.Views.Main.Tablet
{
    class TabletSearchCell : ContentView
    {
        public TabletSearchCell()
        {
            Padding = General.CellPadding;
            WidthRequest = RootPage.PanelWidth;
            HeightRequest = SearchPanel.ViewHeight;
            var child = new SearchPanel();
            EvdaLor.Effects.BorderEffect.SetThickness(child, FeedLayout.CellsBorder);
            EvdaLor.Effects.BorderEffect.SetColor(child, Themes.AccordionHeaderColor);
            Content = child;
        }
    }
}
