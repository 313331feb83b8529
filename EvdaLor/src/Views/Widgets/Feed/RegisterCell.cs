/*
 * Wraps a bordered, light-backed FeedHeader in a panel-wide view, padded outside by
 * General.CellPadding where OtherCell uses General.BottomPadding.
 */
using EvdaLor.Const;
using EvdaLor.Effects;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Feed
{
    using General = EvdaLor.Const.General;

    internal class RegisterCell : ContentView
    {
        public RegisterCell()
        {
            this.Content = new FeedHeader()
            {
                BackgroundColor = Themes.PageBackLightColor,
                Padding = FeedLayout.FeedItemPadding
            };
            BorderEffect.SetColor(this.Content, Themes.AccordionHeaderColor);

            BorderEffect.SetThickness(this.Content, FeedLayout.CellsBorder);

            this.Padding = General.CellPadding;
            // Requesting RootPage.PanelWidth gives this cell the same requested width as
            // OtherCell, which asks for the same value.
            this.WidthRequest = RootPage.PanelWidth;
        }
    }
}
