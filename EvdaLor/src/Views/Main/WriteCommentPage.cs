/*
 * Builds the full-screen comment-writing page and chooses the list templates for its items. The
 * constructor adds a top bar with a truncated header, then lays out the content per platform. On
 * iOS the content view typed to WriteCommentViewModel sits above a comment panel in a two-row
 * grid. On Android the content alone fills the page bounds. The template selector maps news,
 * loader and comment items to their cell templates.
 */
using System;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Views.Main
{
    class WriteCommentPage : SubPageView
    {
        public WriteCommentPage()
        {
            IsFullScreen = true;
            HideTabs = true;
            BackgroundColor = Themes.PageBackMediumColor;

            var l = new ExtLabel
            {
                Style = HeaderStyle,
                LineBreakMode = LineBreakMode.TailTruncation,
                Text = AppResources.CommentHeader,
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight
            };
        
            Children.Add(new SubPageTopBarView
                        {
                            Content = l
                        });

            
            // Device.OnPlatform runs the first action on iOS and the second on Android; other
            // platforms run neither, so no content is added there.
            Device.OnPlatform(() => {
                
                var grid = new Grid {RowSpacing = 0};
                grid.Padding = 0;
                grid.WidthRequest = SubPage.FullScreenPageContentBounds.Width;
                grid.HeightRequest = SubPage.FullScreenPageContentBounds.Height;
                // Row 0 takes all the height left after row 1, which sizes itself to the footer,
                // so the panel stays at the bottom and the content shrinks to fit.
                grid.RowDefinitions.Add(new RowDefinition(){Height = new GridLength(1,GridUnitType.Star)});
                grid.RowDefinitions.Add(new RowDefinition(){Height = GridLength.Auto});
                
                var content = new WriteCommentPageContent
                {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill,      
                };

                var footer = new Widgets.News.WriteCommentPanel()
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HorizontalOptions = LayoutOptions.Fill
                };

                // The content sets no row and so stays in row 0; without this line the footer
                // would share row 0 and overlap it.
                footer.SetValue(Grid.RowProperty,1);

                grid.Children.Add(content);               
                grid.Children.Add(footer);
                             
                    
                Children.Add(grid
                             , SubPage.FullScreenPageContentBounds
                             , SubPage.Flags);
            
            },
            
            () => {

                Children.Add(new WriteCommentPageContent()
                            , SubPage.FullScreenPageContentBounds
                            , SubPage.Flags);
            });
            
        }

        static readonly Style HeaderStyle = (Style)Application.Current.Resources["ExtraLargeSansLightWhiteLabelStyle"];
    }

    class WriteCommentPageContent : NativeContentView<WriteCommentViewModel>
    {
        public WriteCommentPageContent()
        {

        }
    }

    class WriteCommentPageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NewsTemplate  {get; set;} = new DataTemplate(typeof(Widgets.News.WriteCommentHeaderCell));
        public DataTemplate CommentTemplate { get; set; } = new DataTemplate();
        /// <summary>
        /// Built by a factory, so each loader cell gets its own LoaderView carrying the two
        /// localized comment messages.
        /// </summary>
        public DataTemplate LoaderTemplate { get; set; } = new DataTemplate( () => new Widgets.General.LoaderView
                                                                                {
                                                                                    NoMoreMessage = EvdaLor.Localization.AppResources.LoadingNoMoreComment,
                                                                                    NoOneMessage = EvdaLor.Localization.AppResources.CommentBeFirst
                                                                                });
                                 

        /// <summary>
        /// Checks run in order and the first match wins, so an item that is both a News and an
        /// ILoader gets NewsTemplate. Any other item type, including null, throws
        /// NotImplementedException.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is DataModel.News)
            {
                return NewsTemplate;
            }

            if (item is Utils.ILoader)
            {
                return LoaderTemplate;
            }

            if (item is DataModel.Comment)
            {
                return CommentTemplate;
            }

            throw new NotImplementedException();
        }

        
    }
}
