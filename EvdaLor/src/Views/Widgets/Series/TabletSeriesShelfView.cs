/*
 * Builds a tablet shelf with a single row of series covers, a header with a title and a show-all
 * button, and a bordered background box covering the whole panel. Its size is fixed from the panel
 * width and the content bounds rather than from its children. The list and the button are filled
 * from a SeriesShelf binding context.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Controls.Collections;
using EvdaLor.Effects;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Series
{
    using General = EvdaLor.Const.General;

    internal class TabletSeriesShelfView : AbsoluteLayout
    {
        private readonly Image leftArrow;
        private readonly Image rightArrow;
        private readonly HorizontalListView collectionView;
        private readonly ExtLabel title;
        private readonly TouchView showAll;
        private static readonly DataTemplate SquareSericesCellTemplate = new DataTemplate(typeof(MySeriesView));

        public TabletSeriesShelfView()
        {
            leftArrow = new Image {
                Source = "ico_shelf_arrow_left.png"
            };
            rightArrow = new Image {
                Source = "ico_shelf_arrow_right.png"
            };

            collectionView = new HorizontalListView {
                ItemHeight = Shelf.SeriesInShelfSize.Height,
                ItemWidth = Shelf.SeriesInShelfSize.Width,
                ItemTemplate = SquareSericesCellTemplate,
                ColumnSpacing = General.Spacing,
                RowSpacing = General.Spacing,
                HasLeftRightOffset = false
            };

            title = new ExtLabel {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = Fonts.ExtraLargeFontSize,
                FontFamily = Fonts.BoldFont,
                TextColor = Themes.GreyFontColor,
                Text = AppResources.SeriesBubble
            };

            showAll = new TextDisclosureButton {
                Text = AppResources.ShowAll,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };

            var line = new BoxView { Color = Themes.ReviewBackColor };
            var header = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                HeightRequest = Shelf.HeaderHeight,
                Children = { title, showAll }
            };
            BorderEffect.SetColor(line, Themes.AccordionHeaderColor);
            BorderEffect.SetThickness(line, 1);

            // Padding is two spacings on the left, top and right but one at the bottom. The width
            // request subtracts the horizontal padding so that content plus padding equals the
            // panel width; for example, a panel of 700 with a spacing of 10 gives 660.
            Padding = new Thickness(2 * General.Spacing, 2 * General.Spacing, 2 * General.Spacing, General.Spacing);
            WidthRequest = RootPage.PanelWidth - Padding.HorizontalThickness;
            // The height stops one spacing below the list content.
            HeightRequest = Shelf.SeriesShelfContentBounds.Bottom + General.Spacing;

            // Starting at minus the padding, the box reaches the panel's top-left corner and spans
            // the full panel width. Its height adds three spacings to the content bottom: two to
            // undo the top offset and one beyond the list.
            Children.Add(line, new Rectangle(-2 * General.Spacing, -2 * General.Spacing, RootPage.PanelWidth, Shelf.SeriesShelfContentBounds.Bottom + 3 * General.Spacing));

            Children.Add(header, Shelf.HeaderBounds);
            Children.Add(collectionView, Shelf.SeriesShelfContentBounds);

            var arrowHeigth = RootPage.ShelfLeftArrowBounds.Height;
            var arrowWidth = RootPage.ShelfLeftArrowBounds.Width;

            // Each arrow is centred on the cover row and pulled out by the padding, so both sit
            // flush with the panel's edges.
            Children.Add(leftArrow, new Rectangle(-2 * General.Spacing, Shelf.HeaderBounds.Bottom + General.Spacing + (Shelf.SeriesInShelfSize.Height - arrowHeigth) / 2, arrowWidth, arrowHeigth));
            Children.Add(rightArrow, new Rectangle(RootPage.PanelWidth - 2 * General.Spacing - arrowWidth, Shelf.HeaderBounds.Bottom + General.Spacing + (Shelf.SeriesInShelfSize.Height - arrowHeigth) / 2, arrowWidth, arrowHeigth));
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // If the context is not a SeriesShelf, the list gets no items and the button gets no
            // command.
            var shelf = BindingContext as SeriesShelf;
            collectionView.ItemsSource = shelf;
            showAll.Command = shelf?.NavigateCommand;
        }
    }
}
