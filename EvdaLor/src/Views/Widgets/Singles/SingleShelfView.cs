/*
 * A phone shelf of singles: a header row with a title and a "show all" button, then a horizontal
 * list of the shelf's widgets with arrows on both sides. Binding a ShelfWidget builds the list and
 * subscribes to its widget count. The list is rebuilt only when the count crosses the compact
 * threshold, because that changes item size, template and shelf height.
 */
using System;
using EvdaLor.Const;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Controls.Collections;
using Xamarin.Forms;
using EvdaLor.Localization;
using EvdaLor.Controls;
using EvdaLor.Effects;

namespace EvdaLor.Views.Widgets.Singles
{
    using General = EvdaLor.Const.General;

    class SingleShelfView : AbsoluteLayout
    {
        /// <summary>
        /// The shelf whose count event is subscribed, kept so the handler can be detached when the
        /// context changes. The list in content is replaced as a whole rather than updated.
        /// </summary>
        private ShelfWidget currentShelf;
        private View content;

        private readonly Image leftArrow = new Image { Source = "ico_shelf_arrow_left.png" };
        private readonly Image rightArrow = new Image { Source = "ico_shelf_arrow_right.png" };

        private readonly ExtLabel title = new ExtLabel {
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

        public SingleShelfView()
        {
            Padding = General.TopBottomPadding;
            WidthRequest = SubPage.Width;

            var titleLayout = new StackLayout
            {
                Padding = General.LeftRightPadding,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = Shelf.HeaderHeight,
                Children = { title, showAll }
            };
            this.Children.Add(titleLayout, Shelf.HeaderBounds);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Unsubscribing first stops the old shelf from rebuilding this view after it has been
            // rebound.
            if (currentShelf != null)
                currentShelf.WigetsCountChanged -= OnWigetsCountChanged;
            if (content != null)
            {
                Children.Remove(content);
                content = null;
            }
            currentShelf = BindingContext as ShelfWidget;
            // With no shelf, the method stops after removing the list, so nothing is subscribed.
            if (currentShelf == null)
                return;

            HeightRequest = currentShelf.Measure().Height;
            title.Text = currentShelf.Title;
            showAll.Command = currentShelf.NavigateToContentCommand;

            AddShelfContent(currentShelf);
            // The handler is subscribed last, after the list exists, because it replaces content.
            currentShelf.WigetsCountChanged += OnWigetsCountChanged;
        }

        private void OnWigetsCountChanged(int oldValue, int newValue)
        {
            // Only crossing the threshold matters: going from 3 to 5 rebuilds, while going from 5
            // to 6 keeps the current list.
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
                CellType = CellType.Single
            };

            Rectangle bounds;

            if (shelf.IsCompactWidgets())
            {
                content.BackgroundColor = Color.Transparent;
                // Compact lists sit directly under the header on a transparent background. Detail
                // lists sit one spacing lower on the light page colour. Both are the item height
                // plus one spacing above and below.
                bounds = new Rectangle(0, Shelf.HeaderHeight, Shelf.HeaderBounds.Width, size.Height + 2 * General.Spacing);
            }
            else
            {
                content.BackgroundColor = Themes.PageBackLightColor;
                bounds = new Rectangle(0, Shelf.HeaderHeight + General.Spacing, Shelf.HeaderBounds.Width,
                                        size.Height + 2 * General.Spacing);
            }

            Children.Add(content, bounds);

            // The arrow top skips the list's top spacing and any Popular or Friends header, so the
            // arrows centre on the cover itself.
            UpdateArrows(shelf.Wigets.Count, bounds.Top + shelf.GetHeaderHeight() + General.Spacing, SmallCover.CoverHeight);
        }

        private void UpdateArrows(int count, double top, double coverHeight)
        {
            // Existing arrows are removed first so repeated builds never add them twice; fewer
            // than two widgets leaves no arrows.
            if (Children.Contains(leftArrow))
                Children.Remove(leftArrow);
            if (Children.Contains(rightArrow))
                Children.Remove(rightArrow);
            if (count < 2)
                return;

            var height = RootPage.ShelfLeftArrowBounds.Height;
            var width = RootPage.ShelfLeftArrowBounds.Width;
            // The arrows are centred on the cover: a cover height of 200 and an arrow height of 40
            // put the arrow 80 below top. The right arrow's right edge lines up with the sub page
            // width.
            Children.Add(leftArrow, new Rectangle(0, top + (coverHeight - height) / 2, width, height));
            Children.Add(rightArrow, new Rectangle(SubPage.Width - width, top + (coverHeight - height) / 2, width, height));
        }
    }
}
