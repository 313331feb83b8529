/*
 * Chooses a row template for the mixed items of the search results list. Strings become section
 * headers. Wrapped series, single widgets and friends each get their own template. Shelf widgets
 * split into compact or details shelf templates, and a list of widgets becomes a series shelf. The
 * checks run in sequence and the first match wins, and anything unmatched gets a small transparent
 * spacer.
 */
using System.Collections.Generic;

using Xamarin.Forms;

using EvdaLor.DataModel;
using EvdaLor.ViewModels;
using EvdaLor.Services;
using EvdaLor.Views.Widgets;
using EvdaLor.ViewModels.Widgets;
using static EvdaLor.ViewModels.Main.SearchViewModel;
using EvdaLor.Views.Widgets.Singles;
using EvdaLor.Views.Widgets.Series;
using EvdaLor.Controls;

namespace EvdaLor.Views.Main.Phone
{
    public class PhoneSearchMainPageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderRowTemplate { get; set; } = new DataTemplate();

        public DataTemplate SeriesTemplate { get; set; } = new DataTemplate();
        public DataTemplate SingleTemplate { get; set; } = new DataTemplate();
        public DataTemplate UserTemplate { get; set; } = new DataTemplate();

        /// <summary>
        /// The fallback row is a transparent square, Const.General.Spacing on each side, that acts
        /// as empty space in the list.
        /// </summary>
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => {

            return new BoxView()
            {
                WidthRequest = Const.General.Spacing,
                HeightRequest = Const.General.Spacing,
                Color = Color.Transparent
            };
        });

        /// <summary>
        /// Both shelf templates default to SingleShelfView, and only the helper's compactness test
        /// decides which one is returned.
        /// </summary>
        public DataTemplate ShelfCompactTemplate { get; set; } = new DataTemplate(typeof(SingleShelfView));
        public DataTemplate ShelfDetailsTemplate{ get; set; } = new DataTemplate(typeof(SingleShelfView));
        public DataTemplate SeriesShelfTemplate{ get; set; } = new DataTemplate(typeof(SeriesShelfView));

        #region methods ......................................................


        /// <summary>
        /// Type tests run top to bottom, so an item matching more than one of them gets the
        /// template of the earliest match.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is string)
            {
                return HeaderRowTemplate;
            }
            else if (item is ItemViewModel<DataModel.Series>)
            {
                return SeriesTemplate;
            }
            else if (item is ItemViewModel<IWidget>)
            {
                return SingleTemplate;
            }
            else if (item is ItemViewModel<DataModel.Friend>)
            {
                return UserTemplate;
            }
            else if (item is ShelfWidget shelf)
            {
                if (HelfHelper.IsCompactWidgets(shelf))
                    return ShelfCompactTemplate;
                else
                    return ShelfDetailsTemplate;
            }
            else if (item is System.Collections.Generic.IList<IWidget>)
            {
                return SeriesShelfTemplate;
            }

            // This fallback covers null and any item type not tested above.
            return FakeRowTemplate;
        }

        #endregion
    }


}
