/*
 * Picks a template for each row of a single's page list by runtime type: a loader, a review, the
 * SingleViewModel header, the review mode switch, or the user's own review. The order of the
 * checks sets priority, and any other item, null included, throws NotImplementedException.
 */
using System;
using Xamarin.Forms;
using EvdaLor.ViewModels.Main;
using FFImageLoading.Forms;
using EvdaLor.Views.Widgets.General;
using EvdaLor.DataModel;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Services;

namespace EvdaLor.Views.Main
{
    public class SinglePageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; } = new DataTemplate();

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
        public DataTemplate ReviewSwithTemplate { get; set; } = new DataTemplate(typeof(ReviewTypeSwith));

        public DataTemplate ReviewTemplate { get; set; } = new DataTemplate();

        /// <summary>
        /// Shares the series selector's NoMoreMessage but uses the single-specific
        /// ReviewSingleBeFirst for NoOneMessage.
        /// </summary>
        public DataTemplate LoaderTemplate { get; set; } = new DataTemplate(() => new LoaderView
        {
            NoMoreMessage = Localization.AppResources.LoadingNoMoreReview,
            NoOneMessage = Localization.AppResources.ReviewSingleBeFirst
        });
        

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ILoader)
            {
                return LoaderTemplate;
            }
            else  if (item is Review)
            {
                return this.ReviewTemplate;
            }
            else if (item is SingleViewModel)
            {
                return this.HeaderTemplate;
            }
            else if (item is ReviewSwitchViewModel)
            {
                return this.ReviewSwithTemplate;
            }
            else if (item is MyReviewViewModel)
            {
                // Not null after the type check; a missing MyReview yields the write-review button
                // padded by General.TopPadding, and a present one yields OwnReviewView.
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
            else
                throw new NotImplementedException();

            
        }
    }
}
