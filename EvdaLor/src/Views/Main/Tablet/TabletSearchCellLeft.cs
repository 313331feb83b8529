/*
 * Hosts a SearchPanel in a column that fills the landscape content height, with a KeyboardBox
 * stacked below it. Unlike TabletSearchCell, this cell puts the border on itself rather than on
 * the panel.
 */
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.ViewModels;
using Xamarin.Forms;

namespace EvdaLor.Views.Main.Tablet
{
    class TabletSearchCellLeft : ContentView
    {
        public TabletSearchCellLeft()
        {
            WidthRequest = RootPage.PanelWidth;
			// For example, a landscape content height of 700 and a Spacing of 10 give 680.
			HeightRequest = RootPage.LandscapeContentBounds.Height - 2 * General.Spacing;
            BackgroundColor = Themes.ReviewBackColor;
            
            // CenterAndExpand lets the panel take the spare height of the stack and stay centred
            // within it, above the KeyboardBox.
            var child = new SearchPanel()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var stack = new StackLayout { Padding = 0, Spacing = 0 };
            stack.Children.Add(child);
            stack.Children.Add(new Controls.KeyboardBox());

            Content = stack;
            
            EvdaLor.Effects.BorderEffect.SetThickness(this, FeedLayout.CellsBorder);
            EvdaLor.Effects.BorderEffect.SetColor(this, Themes.AccordionHeaderColor);
        }
    }
}
