/*
 * Chooses templates for the news details list: the news item itself, a loader, each comment and
 * the comment type switch, tested in that order with the first match winning. Any other item type,
 * or null, makes selection throw.
 */
using EvdaLor.DataModel;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using EvdaLor.Views.Widgets.News;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Main
{
    public class NewsDetailsTemplateSelector : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is News)
            {
                return NewsTemplate;
            }
            else if (item is ILoader)
            {
                return LoaderTemplate;
            }
            else if (item is Comment)
            {
                return CommentTemplate;
            }
            else if (item is CommentSwitchViewModel)
            {
                return SelectorTemplate;
            }
            throw new NotImplementedException();
        }

        public DataTemplate NewsTemplate { get; set; } = new DataTemplate(typeof(DetailsNewsCell));

        /// <summary>
        /// An empty DataTemplate by default; comment rows get a view only once a template is set
        /// through this property.
        /// </summary>
        public DataTemplate CommentTemplate { get; set; } = new DataTemplate();

        /// <summary>
        /// Unlike the friends list loader, this one shows distinct texts for reaching the end of
        /// the comments and for having no comments at all.
        /// </summary>
        public DataTemplate LoaderTemplate { get; set; } = new DataTemplate(
            () => new Views.Widgets.General.LoaderView()
            {
                NoMoreMessage = Localization.AppResources.LoadingNoMoreComment,
                NoOneMessage = Localization.AppResources.CommentBeFirst
            });

        public DataTemplate SelectorTemplate { get; set; } = new DataTemplate(typeof(CommentTypeSwitch));
    }
}
