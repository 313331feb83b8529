/*
 * Builds a full-screen review-writing page with the tabs hidden: a top bar holding a
 * tail-truncated header label, then a content view typed to WriteReviewViewModel placed in the
 * full-screen content bounds.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Views.Main
{
    class DroidWriteReviewPage : SubPageView
    {
        public DroidWriteReviewPage()
        {
            IsFullScreen = true;
            HideTabs = true;
            BackgroundColor = Themes.PageBackMediumColor;

            var l = new ExtLabel
            {
                Style = HeaderStyle,
                LineBreakMode = LineBreakMode.TailTruncation,
                Text = AppResources.ReviewHeader,
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight
            };
        
            Children.Add(new SubPageTopBarView
                        {
                            Content = l
                        });
            

            Children.Add(new WriteReviewPageContent()
                        , SubPage.FullScreenPageContentBounds
                        , SubPage.Flags);
        }

        /// <summary>
        /// Read once from the application resources when the class is first used, so the key must
        /// be in the resource dictionary by then, and the cast fails if that entry is not a Style.
        /// </summary>
        static readonly Style HeaderStyle = (Style)Application.Current.Resources["ExtraLargeSansLightWhiteLabelStyle"];
    }

   class WriteReviewPageContent : NativeContentView<WriteReviewViewModel>
   {
        public WriteReviewPageContent()
        {
            
        }
   }
}
