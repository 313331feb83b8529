/*
 * Extension helpers that size and choose templates for shelf widgets. A shelf counts as compact
 * when it holds four or more widgets. Compactness and shelf type together choose the item size and
 * one of six shared templates, and only Popular and Friends shelves get a header band.
 */
using EvdaLor.Services;
using EvdaLor.Const;
using Xamarin.Forms;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Views.Widgets.Singles
{
    using General = EvdaLor.Const.General;

    static class HelfHelper
    {
        /// <summary>
        /// The templates are static and shared by all shelves; each one creates a new view for
        /// every item.
        /// </summary>
        static readonly DataTemplate NoneHeaderCompactTemplate = new DataTemplate(typeof(NoneHeaderCompactView));
        static readonly DataTemplate PopularCompactTemplate = new DataTemplate(typeof(PopularCompactView));
        static readonly DataTemplate RecomendedCompactTemplate = new DataTemplate(typeof(RecomendedCompactView));

        static readonly DataTemplate NoneHeaderDetailsTemplate = new DataTemplate(typeof(NoneHeaderDetailsView));
        static readonly DataTemplate PopularDetailsTemplate = new DataTemplate(typeof(PopularDetailsView));
        static readonly DataTemplate RecomendedDetailsTemplate = new DataTemplate(typeof(RecomendedDetailsView));

        public static double GetHeaderHeight(this ShelfType type)
        {
            // Popular and Friends shelves reserve a header above each item; every other type gets
            // zero.
            if (type == ShelfType.Popular || type == ShelfType.Friends)
                return SmallCover.HeaderHeight;
            return 0;
        }

        public static double GetHeaderHeight(this ShelfWidget shelf)
        {
            if (shelf.ShelfType == ShelfType.Popular || shelf.ShelfType == ShelfType.Friends)
                return SmallCover.HeaderHeight;
            return 0;
        }

        public static bool IsCompactWidgets(this int count)
        {
            // This is the threshold: 3 widgets gives false and 4 gives true.
            return count >= 4;
        }

        public static bool IsCompactWidgets(this ShelfWidget shelf)
        {
            return shelf.Wigets.Count.IsCompactWidgets();
        }

        public static Size GetWidgetSize(this ShelfWidget shelf, bool inSubPage = false)
        {
            // The compact flag comes from the shelf's widget count, so a shelf of the same type
            // can get either size.
            return shelf.ShelfType.GetWidgetSize(IsCompactWidgets(shelf), inSubPage);
        }

        public static Size GetWidgetSize(this ShelfType type, bool isCompact = true, bool inSubPage = false)
        {
            double width, height;

            // Compact items have a fixed width and ignore inSubPage. Their height stacks the
            // cover, two button rows and the name line, plus the header and its spacing for
            // Popular and Friends. Both dimensions are truncated to whole numbers.
            if (isCompact)
            {
                width = SmallCover.CoverWidth;
                height = SmallCover.CoverHeight + 2 * SmallCover.ButtonHeight + SmallCover.SingleNameHeight;
                if (type == ShelfType.Popular || type == ShelfType.Friends)
                    height += SmallCover.HeaderHeight + SmallCover.HeaderSpacing;
                return new Size((int)(width), (int)(height));
            }

            // Non-compact items span the available width. In a sub page it is the sub page width
            // less two spacings; on non-phone iOS it is the panel width less four spacings;
            // otherwise it is the panel width less two spacings.
            double spacing = 0;
            if (inSubPage)
            {
                width = SubPage.Width - 2 * General.Spacing;
                spacing = 2 * General.Spacing;
            }
            else
                if (!General.IsPhone && Device.OS == TargetPlatform.iOS)
                {
                    width = RootPage.PanelWidth - 4 * General.Spacing;
                    spacing = General.Spacing;
                }
                else
                {
                    width = RootPage.PanelWidth - 2 * General.Spacing;
                }

            // Detail items have no name line or header term, and spacing adds height only in the
            // sub page and non-phone iOS cases.
            height = SmallCover.CoverHeight + 2 * SmallCover.ButtonHeight + spacing;

            return new Size((int)(width), (int)(height));
        }

        public static DataTemplate GetItemTemplate(this ShelfWidget shelf)
        {
            if (IsCompactWidgets(shelf))
            {
                // Friends shelves use the Recomended views. Example: four Popular widgets give
                // PopularCompactTemplate, and three give PopularDetailsTemplate.
                if (shelf.ShelfType == ShelfType.Popular)
                    return PopularCompactTemplate;
                else if (shelf.ShelfType == ShelfType.Friends)
                    return RecomendedCompactTemplate;
                else
                    return NoneHeaderCompactTemplate;
            }

            if (shelf.ShelfType == ShelfType.Popular)
                return PopularDetailsTemplate;
            else if (shelf.ShelfType == ShelfType.Friends)
                return RecomendedDetailsTemplate;
            else
                return NoneHeaderDetailsTemplate;
        }
    }
}
