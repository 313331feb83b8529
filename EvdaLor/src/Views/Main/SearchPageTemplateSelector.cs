/*
 * Chooses the search results row template from the item's runtime type alone: a string is a
 * section header, and a result wrapped in SearchViewModel.ItemViewModel picks the series, issue or
 * user template by its type argument.
 */
using System;
using Xamarin.Forms;
using EvdaLor.ViewModels.Main;
using FFImageLoading.Forms;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using EvdaLor.DataModel;
using EvdaLor.Services;

namespace EvdaLor.Views.Main
{
    class SearchPageTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each of the four templates defaults to a parameterless DataTemplate that names no view
        /// type or factory.
        /// </summary>
        public DataTemplate HeaderRowTemplate { get; set; } = new DataTemplate();

        public DataTemplate SeriesTemplate { get; set; } = new DataTemplate();

        public DataTemplate SingleTemplate { get; set; } = new DataTemplate();
        public DataTemplate UserTemplate { get; set; } = new DataTemplate();

        /// <summary>
        /// Maps each search result row to a template by its runtime type; string items are section
        /// headers.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is string)
            {
                return this.HeaderRowTemplate;
            }
            else if (item is SearchViewModel.ItemViewModel<Series>)
            {
                return this.SeriesTemplate;
            }
            else if (item is SearchViewModel.ItemViewModel<IWidget>)
            {
                return this.SingleTemplate;
            }
            else if (item is SearchViewModel.ItemViewModel<Friend>)
            {
                // Any other item, null included, throws NotImplementedException, so each new kind
                // of search row needs its own branch here.
                return this.UserTemplate;
            }
            else
                throw new NotImplementedException();

            
        }
    }
}
