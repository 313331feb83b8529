/*
 * Builds the phone library screen and chooses templates for the rows of its list. The page sets
 * its background colour and stacks three children in order: a top bar, a content view typed to
 * LibraryViewModel placed in the portrait content area, and a cache activity indicator. In
 * Xamarin.Forms, later children draw above earlier ones, so the indicator sits on top of the
 * content. The template selector sends shelf widgets to one of six shelf templates by shelf type
 * and compactness. It sends the two series node kinds to their own templates, and everything else
 * gets the series header template.
 */
using System;

using Xamarin.Forms.Xaml;
using Xamarin.Forms;

using EvdaLor.Mvvm;
using EvdaLor.Controls;
using EvdaLor.Views;
using EvdaLor.Services;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using EvdaLor.Views.Widgets.Singles;

namespace EvdaLor.Views.Main.Phone
{
    internal class PhoneLibraryPage : SubPageView
    {
        #region constructors .................................................

        public PhoneLibraryPage()
        {
            this.BackgroundColor = Const.Themes.PageBackMediumColor;

            var p = new PhoneLibraryPageContent();

            Children.Add(new RootPageTopBarView());
            // The bounds-and-flags overload places the content inside the shared portrait content
            // rectangle, leaving room for the top bar added just before it.
            Children.Add(p, Const.RootPage.PortraitContentBounds, Const.RootPage.Flags);
            // This is added last so that the cache indicator covers the top bar and content while
            // it is visible.
            Children.Add(NativeContentView<LibraryViewModel>.GetCacheActivityIndicator());
        }

        #endregion
    }

    /// <summary>
    /// The constructor is empty, so all binding and rendering come from the generic
    /// NativeContentView base for LibraryViewModel.
    /// </summary>
    internal class PhoneLibraryPageContent : NativeContentView<LibraryViewModel>
    {
        public PhoneLibraryPageContent()
        {


        }


    }

    //-------------------------------------------------------------------------

    public class PhoneLibraryPageTemplateSelector: DataTemplateSelector
    {
        /// <summary>
        /// All six shelf templates default to SingleShelfView. They only differ if a caller assigns
        /// other templates through the setters.
        /// </summary>
        public DataTemplate ShelfReadingNowCompactTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));
        public DataTemplate ShelfReadingNowDetailsTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));
        public DataTemplate ShelfFreeCompactTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));
        public DataTemplate ShelfFreeDetailsTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));
        public DataTemplate ShelfVisionsCompactTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));
        public DataTemplate ShelfVisionsDetailsTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));

        /// <summary>
        /// The series templates default to empty DataTemplate instances until they are assigned.
        /// </summary>
        public DataTemplate SeriesHeaderTemplate { get; set; } = new DataTemplate();
        public DataTemplate TwoSeriesTemplate { get; set; } = new DataTemplate();
        public DataTemplate OneSeriesTemplate { get; set; } = new DataTemplate();

        #region methods ......................................................


        /// <summary>
        /// The shelf test comes first. A ShelfWidget whose ShelfType is not Vision, ReadingNow or
        /// Free falls out of that block. It is not a series node either, so it ends up with
        /// SeriesHeaderTemplate.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ShelfWidget shelf)
            {
                if (shelf.ShelfType == ShelfType.Vision)
                {
                    // The same compact-or-details split repeats for each shelf type, and only the
                    // template pair changes.
                    if (HelfHelper.IsCompactWidgets(shelf))
                        return ShelfVisionsCompactTemplate;
                    else
                        return ShelfVisionsDetailsTemplate;
                }
                else if (shelf.ShelfType == ShelfType.ReadingNow)
                {
                    if (HelfHelper.IsCompactWidgets(shelf))
                        return ShelfReadingNowCompactTemplate;
                    else
                        return ShelfReadingNowDetailsTemplate;
                }
                else if (shelf.ShelfType == ShelfType.Free)
                {
                    if (HelfHelper.IsCompactWidgets(shelf))
                        return ShelfFreeCompactTemplate;
                    else
                        return ShelfFreeDetailsTemplate;
                }
            }

            if (item is SeriesGroupper.TwoSeriesNode)
            {
                return TwoSeriesTemplate;
            }
            else if (item is SeriesGroupper.OneSeriesNode)
            {
                return OneSeriesTemplate;
            }

            // This is the fallback for any unmatched item, including null and unhandled shelf
            // types.
            return SeriesHeaderTemplate;
        }

        #endregion
    }
}
