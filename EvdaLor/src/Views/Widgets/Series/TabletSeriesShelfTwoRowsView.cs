/*
 * Builds a tablet shelf whose scrolling list shows series in columns of two stacked covers. When
 * the binding context changes, the SeriesShelf is wrapped in a CollectionGroupper, and each of its
 * rows becomes one SeriesColumn cell that binds its two covers. A bordered background box spans
 * the whole panel behind the header, the list and the two arrows laid over the list edges.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Controls.Collections;
using EvdaLor.Effects;
using EvdaLor.Localization;
using EvdaLor.Services;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Series
{
    using General = EvdaLor.Const.General;

    internal class TabletSeriesShelfTwoRowsView : AbsoluteLayout
    {
        private readonly Image leftArrow;

        private readonly Image rightArrow;

        private readonly HorizontalListView collectionView;

        private readonly ExtLabel title;

        private readonly TouchView showAll;

        /// <summary>
        /// The template creates one SeriesColumn per grouped row rather than a single cover.
        /// </summary>
        private static readonly DataTemplate SericesCellTemplate = new DataTemplate(typeof(SeriesColumn));

        public TabletSeriesShelfTwoRowsView()
        {
            leftArrow = new Image {
                Source = "ico_shelf_arrow_left.png"
            };
            rightArrow = new Image {
                Source = "ico_shelf_arrow_right.png"
            };

            // A cell is one column: two cover heights plus the spacing between them. For example,
            // covers 200 high with a spacing of 10 give 410.
            collectionView = new HorizontalListView {
                ItemHeight = Shelf.SeriesInShelfSize.Height * 2 + General.Spacing,
                ItemWidth = Shelf.SeriesInShelfSize.Width,
                ItemTemplate = SericesCellTemplate,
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

            var line = new BoxView {
                Color = Themes.ReviewBackColor
            };
            var header = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                HeightRequest = Shelf.HeaderHeight,
                Children = { title, showAll }
            };
            BorderEffect.SetColor(line, Themes.AccordionHeaderColor);
            BorderEffect.SetThickness(line, 1);

            Padding = new Thickness(General.Spacing, General.Spacing, General.Spacing, General.HalfSpacing);
            WidthRequest = SubPage.Width;

            // The background starts at minus the padding so it reaches the panel's left and top
            // edges, and it ends one spacing below the list.
            Children.Add(line, new Rectangle(-General.Spacing, -General.Spacing, RootPage.PanelWidth, Shelf.SeriesShelfTwoRowContentBounds.Bottom + General.Spacing));
            Children.Add(header, Shelf.HeaderBounds);
            Children.Add(collectionView, Shelf.SeriesShelfTwoRowContentBounds);

            var shelfHeigth = Shelf.SeriesInShelfSize.Height;
            var arrowHeigth = RootPage.ShelfLeftArrowBounds.Height;
            var arrowWidth = RootPage.ShelfLeftArrowBounds.Width;

            // The arrows are centred on the two-row column height and shifted left by the padding,
            // so the left one touches the panel edge and the right one ends at the panel's right
            // edge.
            Children.Add(leftArrow, new Rectangle(-General.Spacing, Shelf.HeaderBounds.Bottom + General.Spacing + (shelfHeigth * 2 + General.Spacing - arrowHeigth) / 2, arrowWidth, arrowHeigth));
            Children.Add(rightArrow, new Rectangle(RootPage.PanelWidth - General.Spacing - arrowWidth, Shelf.HeaderBounds.Bottom + General.Spacing + (shelfHeigth * 2 + General.Spacing - arrowHeigth) / 2, arrowWidth, arrowHeigth));
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var shelf = BindingContext as SeriesShelf;

            // A new grouper is made on every context change. Its size matches the column cell, and
            // its count of 2 matches the two slots of a SeriesColumn.
            var groupper = new CollectionGroupper<IWidget>(2, new Size(Shelf.SeriesInShelfSize.Width, Shelf.SeriesInShelfSize.Height * 2 + General.Spacing ), null);
            groupper.SetCollection(shelf);

            collectionView.ItemsSource = groupper;
            // A non-SeriesShelf context leaves the show-all button without a command.
            showAll.Command = shelf?.NavigateCommand;
        }

        /// <summary>
        /// Cell for one grouped row: a top cover at the origin and a bottom cover one cover height
        /// plus one spacing below it.
        /// </summary>
        private class SeriesColumn : AbsoluteLayout
        {
            private readonly MySeriesView topSeries = new MySeriesView();
            private readonly MySeriesView bottomSerie = new MySeriesView();

            public SeriesColumn()
            {
                Children.Add(topSeries, new Rectangle(new Point(0, 0), Shelf.SeriesInShelfSize));
                Children.Add(bottomSerie, new Rectangle(new Point(0, Shelf.SeriesInShelfSize.Height + General.Spacing), Shelf.SeriesInShelfSize));
            }

            protected override void OnBindingContextChanged()
            {
                base.OnBindingContextChanged();

                var vm = BindingContext as CollectionGroupper<IWidget>.ItemsRow;
                // A missing row, an empty one, or one with more than two widgets hides both
                // covers.
                if( vm == null || vm.Count == 0 || vm.Count > 2)
                {
                    topSeries.IsVisible = false;
                    bottomSerie.IsVisible = false;
                    return;
                }

                // With one widget, only the top cover shows and is bound to it.
                if(vm.Count == 1)
                {
                    topSeries.IsVisible = true;
                    bottomSerie.IsVisible = false;
                    topSeries.BindingContext = vm[0];
                    return;
                }

                if(vm.Count == 2)
                {
                    topSeries.IsVisible = true;
                    bottomSerie.IsVisible = true;

                    topSeries.BindingContext = vm[0];
                    bottomSerie.BindingContext = vm[1];
                }
            }
        }
    }
}
