/*
 * Lays out one, two or three compact covers side by side, with one class for each count. Each
 * cover gets its own SingleWidgetUpdater. When a row's binding context changes, its widgets come
 * either from a CollectionGroupper ItemsRow by index or from the matching adapter node's left,
 * centre and right widgets. Every row requests the full three-in-row size, so rows with fewer
 * covers keep the same width and leave the remaining slots empty. Dispose hands each updater null.
 */
using EvdaLor.Const;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using System;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Singles
{
    using General = EvdaLor.Const.General;

    class OneSingleRow : AbsoluteLayout, IDisposable
    { 
        /// <summary>
        /// Connects the single cover to whatever widget the row is bound to.
        /// </summary>
        private readonly SingleWidgetUpdater updater;

        public OneSingleRow()
        {
            Padding = General.LeftRightTopPadding;
            // The width is the three-cover row width even here, so a lone cover sits in the left
            // slot of an otherwise empty row.
            WidthRequest = SmallCover.ThreeInRowRowSize.Width;
            HeightRequest = SmallCover.ThreeInRowRowSize.Height;
             
            var cover = new NoneHeaderCompactView(SmallCover.CompacWigetWidth, SmallCover.ThreInRowSize);
            updater = new SingleWidgetUpdater(cover);
            Children.Add(cover, new Rectangle(0, 0, SmallCover.CompacWigetWidth, SmallCover.CompactWigetHeight));
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Two binding sources are supported and an ItemsRow is tried first; its items are cast
            // to SingleWidget, which gives null for any other widget type.
            var row = BindingContext as CollectionGroupper<Services.IWidget>.ItemsRow;
            if (row != null)
            {
                updater.SetData(row[0] as SingleWidget);
                // Returning here stops the node branch below from overwriting the updater with
                // null.
                return;
            }

            var node = BindingContext as SingleTreeToGrouppedCollectionAdapter.OneItemNode;
            // If the context is neither type, node is null and the updater is given null.
            updater.SetData(node?.LeftWidget);
        }

        public void Dispose()
        {
            // Resets the updater's data to null when the row is disposed.
            updater.SetData(null);
        }
    }

    class TwoSingleRow : AbsoluteLayout, IDisposable
    {
        private readonly SingleWidgetUpdater updater1, updater2;

        public TwoSingleRow()
        {
            Padding = General.LeftRightTopPadding;
            WidthRequest = SmallCover.ThreeInRowRowSize.Width;
            HeightRequest = SmallCover.ThreeInRowRowSize.Height;

            var cover1 = new NoneHeaderCompactView(SmallCover.CompacWigetWidth, SmallCover.ThreInRowSize);
            updater1 = new SingleWidgetUpdater(cover1);
            Children.Add(cover1, new Rectangle(0, 0, SmallCover.CompacWigetWidth, SmallCover.CompactWigetHeight));

            var cover3 = new NoneHeaderCompactView(SmallCover.CompacWigetWidth, SmallCover.ThreInRowSize);
            updater2 = new SingleWidgetUpdater(cover3);
            // The second slot starts one cover width plus one spacing from the left; with a width
            // of 100 and a spacing of 10 it begins at x 110.
            Children.Add(cover3, new Rectangle(SmallCover.CompacWigetWidth + General.Spacing, 0,
                                               SmallCover.CompacWigetWidth, SmallCover.CompactWigetHeight));
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var row = BindingContext as CollectionGroupper<Services.IWidget>.ItemsRow;
            if (row != null)
            {
                updater1.SetData(row[0] as SingleWidget);
                // Index 1 is read without a check, so an ItemsRow bound here is expected to hold
                // at least two items.
                updater2.SetData(row[1] as SingleWidget);
                return;
            }

            var node = BindingContext as SingleTreeToGrouppedCollectionAdapter.TwoItemsNode;
            updater1.SetData(node?.LeftWidget);
            // Node widgets map in order: left goes to the first cover and centre to the second.
            updater2.SetData(node?.CentreWidget);
        }

        public void Dispose()
        {
            updater1.SetData(null);
            updater2.SetData(null);
        }
    }
     
    class ThreeSingleRow : AbsoluteLayout, IDisposable
    {       
        private readonly SingleWidgetUpdater updater1, updater2, updater3;

        public ThreeSingleRow()
        {
            Padding = General.LeftRightTopPadding;
            WidthRequest = SmallCover.ThreeInRowRowSize.Width;
            HeightRequest = SmallCover.ThreeInRowRowSize.Height;
             
            var cover1 = new NoneHeaderCompactView(SmallCover.CompacWigetWidth, SmallCover.ThreInRowSize);
            updater1 = new SingleWidgetUpdater(cover1);
            Children.Add(cover1, new Rectangle(0, 0, SmallCover.CompacWigetWidth, SmallCover.CompactWigetHeight));
             
            var cover2 = new NoneHeaderCompactView(SmallCover.CompacWigetWidth, SmallCover.ThreInRowSize);
            updater2 = new SingleWidgetUpdater(cover2);
            Children.Add(cover2, new Rectangle(SmallCover.CompacWigetWidth + General.Spacing, 0,
                                               SmallCover.CompacWigetWidth, SmallCover.CompactWigetHeight));
            
            var cover3 = new NoneHeaderCompactView(SmallCover.CompacWigetWidth, SmallCover.ThreInRowSize);
            updater3 = new SingleWidgetUpdater(cover3);
            // The third slot is offset by two widths plus two spacings, so with 100 and 10 the
            // covers start at x 0, 110 and 220.
            Children.Add(cover3, new Rectangle(2 * SmallCover.CompacWigetWidth + 2 * General.Spacing, 0,
                                               SmallCover.CompacWigetWidth, SmallCover.CompactWigetHeight));
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var row = BindingContext as CollectionGroupper<Services.IWidget>.ItemsRow;
            if (row != null)
            {
                updater1.SetData(row[0] as SingleWidget);
                updater2.SetData(row[1] as SingleWidget);
                // All three indexes are read, so the row needs at least three items.
                updater3.SetData(row[2] as SingleWidget);
                return;
            }

            var node = BindingContext as SingleTreeToGrouppedCollectionAdapter.ThreeItemsNode;
            updater1.SetData(node?.LeftWidget);
            updater2.SetData(node?.CentreWidget);
            updater3.SetData(node?.RightWidget);
        }

        public void Dispose()
        {
            updater1.SetData(null);
            updater2.SetData(null);
            updater3.SetData(null);
        }
    }
}
