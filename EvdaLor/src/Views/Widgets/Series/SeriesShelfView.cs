/*
 * Builds a horizontally scrolling shelf of series covers with a header and a show-all button. The
 * header sits at the shelf's header bounds and the list sits below it at the series content
 * bounds. Two arrow images are laid over the list's sides. All data arrives through the binding
 * context, which is expected to be a SeriesShelf.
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

    internal class SeriesShelfView : AbsoluteLayout
    {
        private readonly Image leftArrow;

        private readonly Image rightArrow;

        private readonly HorizontalListView collectionView;

        private readonly ExtLabel title;

        private readonly TouchView showAll;

        /// <summary>
        /// typeof here resolves to the nested MySeriesView declared just below, not to the
        /// namespace-level class of the same name.
        /// </summary>
        private static readonly DataTemplate SquareSericesCellTemplate = new DataTemplate(typeof(MySeriesView));

        private class MySeriesView : SeriesSmallCoverView
        {
            public MySeriesView() : base(Shelf.SeriesInShelfSize.Width, Shelf.SeriesInShelfSize.Height)
            {
                
            }
        }

        public SeriesShelfView()
        {
            leftArrow = new Image {
                Source = "ico_shelf_arrow_left.png"
            };
            rightArrow = new Image {
                Source = "ico_shelf_arrow_right.png"
            };

            // Each cell is exactly one series cover, so the item width and height match the cover
            // size used by the cell template.
            collectionView = new HorizontalListView {
                ItemHeight = Shelf.SeriesInShelfSize.Height,
                ItemWidth = Shelf.SeriesInShelfSize.Width,
                ItemTemplate = SquareSericesCellTemplate,
                ColumnSpacing = General.Spacing,
                RowSpacing = General.Spacing,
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
                VerticalOptions = LayoutOptions.Center,
            };

			Padding = General.TopBottomPadding;
			WidthRequest = SubPage.Width;

            var header = new StackLayout {
                Padding = General.LeftRightPadding,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = Shelf.HeaderHeight,
                Children = { title, showAll }
            };
            Children.Add(header, Shelf.HeaderBounds);
            Children.Add(collectionView, Shelf.SeriesShelfContentBounds);

            var arrowHeigth = RootPage.ShelfLeftArrowBounds.Height;
            var arrowWidth = RootPage.ShelfLeftArrowBounds.Width;

            // Each arrow's top is the header's bottom plus one spacing, which is where the list
            // row starts, plus half the leftover height, so the arrow is centred on the row. For
            // example, a cover height of 200 and an arrow height of 40 put it 80 below the row
            // top. Because the arrows are added last, they draw above the list.
            Children.Add(leftArrow, new Rectangle(0, Shelf.HeaderBounds.Bottom + General.Spacing + (Shelf.SeriesInShelfSize.Height - arrowHeigth) / 2, arrowWidth, arrowHeigth));
            Children.Add(rightArrow, new Rectangle(RootPage.PanelWidth - arrowWidth, Shelf.HeaderBounds.Bottom + General.Spacing + (Shelf.SeriesInShelfSize.Height - arrowHeigth) / 2, arrowWidth, arrowHeigth));
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // If the context is not a SeriesShelf, the list is emptied and the button loses its
            // command.
            var shelf = BindingContext as SeriesShelf;
            collectionView.ItemsSource = shelf;
            showAll.Command = shelf?.NavigateCommand;
        }
    }
}
