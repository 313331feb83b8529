/*
 * A tablet shelf of singles: the same header row and horizontal list as the phone shelf, drawn
 * over a bordered background box that is resized to fit the list after each build. Binding a
 * ShelfWidget sets the header, builds the list and subscribes to the widget count. The list is
 * rebuilt only when the count crosses the compact threshold. The arrows and the background reach
 * one spacing past the layout's left and top edges.
 */
using System;
using Xamarin.Forms;
using EvdaLor.Localization;
using EvdaLor.Controls.Collections;
using EvdaLor.Const;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Effects;
using EvdaLor.Controls;

namespace EvdaLor.Views.Widgets.Singles
{
    using General = EvdaLor.Const.General;

    class TabletSingleShelfView : AbsoluteLayout
    {
        private ShelfWidget currentShelf;
        /// <summary>
        /// Added before the title row so it draws behind it. Its bounds start as the header bounds
        /// and are widened in AddShelfContent.
        /// </summary>
        private readonly View backView;
        private View content;

        private readonly Image leftArrow = new Image { Source = "ico_shelf_arrow_left.png" };
        private readonly Image rightArrow = new Image { Source = "ico_shelf_arrow_right.png" };

        private readonly ExtLabel title = new ExtLabel
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Start,
            FontSize = Fonts.ExtraLargeFontSize,
            FontFamily = Fonts.BoldFont,
            TextColor = Themes.GreyFontColor
        };

        private readonly TouchView showAll = new TextDisclosureButton
        {
            Text = AppResources.ShowAll,
            HorizontalOptions = LayoutOptions.EndAndExpand,
            VerticalOptions = LayoutOptions.Center
        };

        public TabletSingleShelfView()
        {
            backView = new BoxView 
            {
                Color = Themes.ReviewBackColor,
            };
            BorderEffect.SetColor(backView, Themes.AccordionHeaderColor);
            BorderEffect.SetThickness(backView, 1);

            Padding = General.LeftRightTopPadding;
            WidthRequest = RootPage.PanelWidth - General.Padding.HorizontalThickness;

            var titleLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HeightRequest = Shelf.HeaderHeight,
                Children = { title, showAll }
            };
            this.Children.Add(backView, Shelf.HeaderBounds);
            this.Children.Add(titleLayout, Shelf.HeaderBounds);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Detaches from the previous shelf before switching, so that shelf's count changes no
            // longer rebuild this view.
            if (currentShelf != null)
                currentShelf.WigetsCountChanged -= OnWigetsCountChanged;
            if (content != null)
            {
                Children.Remove(content);
                content = null;
            }
            currentShelf = BindingContext as ShelfWidget;
            if (currentShelf == null)
                return;

            HeightRequest = currentShelf.Measure().Height;

            title.Text = currentShelf.Title;
            showAll.Command = currentShelf.NavigateToContentCommand;

            AddShelfContent(currentShelf);
            // The handler is subscribed only once the list exists, because it removes and replaces
            // that list.
            currentShelf.WigetsCountChanged += OnWigetsCountChanged;
        }

        private void OnWigetsCountChanged(int oldValue, int newValue)
        {
            // Going from 2 to 4 widgets rebuilds; going from 4 to 7 does not, since item size and
            // template stay the same.
            if (oldValue.IsCompactWidgets() == newValue.IsCompactWidgets())
                return;
            if (content != null)
            {
                Children.Remove(content);
                content = null;
            }
            HeightRequest = currentShelf.Measure().Height;

            AddShelfContent(currentShelf);
        }

        private void AddShelfContent(ShelfWidget shelf)
        {
            var size = shelf.GetWidgetSize();

            content = new HorizontalListView
            {
                ItemHeight = (int)size.Height,
                ItemWidth = (int)size.Width,
                ItemTemplate = shelf.GetItemTemplate(),
                ColumnSpacing = General.Spacing,
                RowSpacing = General.Spacing,
                ItemsSource = shelf.Wigets,
                CellType = CellType.Single,
                HasLeftRightOffset = false
            };

            // The list starts right under the header, with one spacing above and below the item
            // height.
            var bounds = shelf.IsCompactWidgets() ? 
                new Rectangle(0, Shelf.HeaderHeight, Shelf.HeaderBounds.Width, size.Height + 2 * General.Spacing) :
                new Rectangle(0, Shelf.HeaderHeight, Shelf.HeaderBounds.Width, size.Height + 2 * General.Spacing);

            // The background starts one spacing left of and above the layout origin and spans the
            // full panel width. Its height is the list bottom plus one spacing, so with that
            // negative origin it ends level with the list bottom. Example: a bottom of 300 and a
            // spacing of 10 give y -10 and height 310.
            backView.SetValue(AbsoluteLayout.LayoutBoundsProperty,
                              new Rectangle(-General.Spacing, -General.Spacing,
                                            RootPage.PanelWidth, bounds.Bottom + General.Spacing));

            Children.Add(content, bounds);

            // The arrow top skips the list's top spacing and any header band, so the arrows centre
            // on the cover.
            UpdateArrows(shelf.Wigets.Count, bounds.Top + shelf.GetHeaderHeight() + General.Spacing, SmallCover.CoverHeight);
        }

        private void UpdateArrows(int count, double top, double coverHeight)
        {
            // Old arrows are removed before new ones are added, so rebuilds never duplicate them;
            // one widget or none shows no arrows.
            if (Children.Contains(leftArrow))
                Children.Remove(leftArrow);
            if (Children.Contains(rightArrow))
                Children.Remove(rightArrow);
            if (count < 2)
                return;

            var height = RootPage.ShelfLeftArrowBounds.Height;
            var width = RootPage.ShelfLeftArrowBounds.Width;
            // The arrows sit at the background's edges: the left one at minus one spacing, and the
            // right one ending one spacing short of the panel width. Both are centred as top plus
            // half the difference between cover and arrow height.
            Children.Add(leftArrow, new Rectangle(-General.Spacing, top + (coverHeight - height) / 2, width, height));
            Children.Add(rightArrow, new Rectangle(RootPage.PanelWidth - General.Spacing - width, top + (coverHeight - height) / 2, width, height));
        }
    }
}
