/*
 * Wraps a bordered, light-backed FeedHeader in a panel-wide view; only its outer padding,
 * General.BottomPadding, sets it apart from RegisterCell.
 */
using EvdaLor.Const;
using EvdaLor.Effects;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Feed
{
    using General = EvdaLor.Const.General;

    internal class OtherCell : ContentView
    {
        public OtherCell()
        {
            this.Content = new FeedHeader()
            {
                BackgroundColor = Themes.PageBackLightColor,
                Padding = FeedLayout.FeedItemPadding
            };

            // The border is attached to the inner header rather than this view, so the outer
            // padding set below lies outside it.
            BorderEffect.SetColor(this.Content, Themes.AccordionHeaderColor);

            BorderEffect.SetThickness(this.Content, FeedLayout.CellsBorder);

            this.Padding = General.BottomPadding;
            this.WidthRequest = RootPage.PanelWidth;
        }
    }
}
