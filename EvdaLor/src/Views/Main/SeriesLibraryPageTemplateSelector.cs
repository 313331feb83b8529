/*
 * Maps each item in a series page list to a view template by the item's runtime type, covering
 * loaders, reviews, the series header, the review mode switch, the user's own review, shelf
 * widgets, accordion tree nodes and subscription lists. The checks run top to bottom and the first
 * match wins, so an object that passes two tests gets the earlier template. Every template is a
 * settable property, which lets a consumer replace the defaults.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using EvdaLor.ViewModels.Main;
using FFImageLoading.Forms;
using EvdaLor.Views.Widgets.General;
using EvdaLor.Views.Widgets.Singles;
using EvdaLor.DataModel;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Services;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;

namespace EvdaLor.Views.Main
{
    public class SeriesLibraryPageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; } = new DataTemplate();

        public DataTemplate ReviewTemplate { get; set; } = new DataTemplate();

        public DataTemplate MyReviewTemplate { get; set; } = new DataTemplate(typeof(OwnReviewView));

        public DataTemplate WriteReviewTemplate { get; set; } = new DataTemplate(() =>
        {
            var result = new ContentView
            {
                Content = new WriteReviewButton(),
                Padding = Const.General.TopPadding
            };
            return result;
        });

        /// <summary>
        /// Same loader as the single page uses, but NoOneMessage takes the series variant,
        /// ReviewSeriesBeFirt.
        /// </summary>
        public DataTemplate LoaderTemplate { get; set; } = new DataTemplate(() => new LoaderView
        {
            NoMoreMessage = Localization.AppResources.LoadingNoMoreReview,
            NoOneMessage = Localization.AppResources.ReviewSeriesBeFirt
        });
        public DataTemplate ReviewSwithTemplate { get; set; } = new DataTemplate(typeof(ReviewTypeSwith));
        public DataTemplate FoliantsDetailsTemplate { get; set; } = new DataTemplate();
        public DataTemplate FoliantsCompactTemplate { get; set; } = new DataTemplate();

        public DataTemplate AccordionHeaderTemplate { get; set; } = new DataTemplate();

        public DataTemplate SingleTemplate { get; set; } = new DataTemplate();

        public DataTemplate SubscriptionTemplate { get; set; } = new DataTemplate();
        

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ILoader)
            {
                return  LoaderTemplate;
            }
            else  if (item is Review)
                {
                return this.ReviewTemplate;
                }
            else if (item is SeriesViewModel)
            {
                return this.HeaderTemplate;
            }
            else if (item is ReviewSwitchViewModel)
            {
                return this.ReviewSwithTemplate;
            }
            else  if (item is MyReviewViewModel)
            {
                // The is-check above guarantees myObj is not null; with no MyReview the user gets
                // a write-review button padded by General.TopPadding, otherwise their review in
                // OwnReviewView.
                var myObj = item as MyReviewViewModel;

                if (myObj.MyReview == null)
                {
                    return WriteReviewTemplate;
                }
                else
                {
                    return this.MyReviewTemplate;
                }
            }
            else if (item is ShelfWidget)
            {
                var obj = item as ShelfWidget;
                // HelfHelper.IsCompactWidgets alone decides between the compact and the detailed
                // shelf layout.
                bool compact = HelfHelper.IsCompactWidgets(obj);
                if (!compact)
                {
                    return FoliantsDetailsTemplate;

                }
                else
                {
                    
                    return FoliantsCompactTemplate;
                }
            }
            else if (item is SingleTreeToCollectionAdapter.HeaderNode)
            {
                return this.AccordionHeaderTemplate;
            }
            else if (item is SingleTreeToCollectionAdapter.WidgetNode)
            {
                return this.SingleTemplate;
            }
            else if (item is List<Subscription>)
            { 
                return this.SubscriptionTemplate;
            }
            else
                throw new NotImplementedException();

            
        }
    }
}
