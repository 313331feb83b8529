/*
 * Declares the comment list content view and a template selector that picks a row template by item
 * kind: page items, loaders, comments, and a transparent spacer for anything else.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Reader;
using EvdaLor.Views.Widgets.General;
using Xamarin.Forms;
using Page = EvdaLor.DataModel.Page;

namespace EvdaLor.Views.Reader
{
    class ReaderCommentPageContent : NativeContentView<PageCommentViewModel>
    {
        public ReaderCommentPageContent()
        {
        }
    }

    class ReaderCommentPageTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// The image and comment templates default to an empty DataTemplate until a caller assigns
        /// them.
        /// </summary>
        public DataTemplate ImageTemplate { get; set; } = new DataTemplate();

        public DataTemplate CommentTemplate { get; set; } = new DataTemplate();

        public DataTemplate LoaderTemplate { get; set; } = new DataTemplate(() => new LoaderView
        {
            NoMoreMessage = AppResources.LoadingNoMoreComment,
            NoOneMessage = AppResources.CommentBeFirst,
        });

        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView
        {
            HeightRequest = General.Spacing,
            WidthRequest = General.Spacing,
            Color = Color.Transparent,
        });

        /// <summary>
        /// Checks run in order and the first type match wins, so an item that is both an ILoader
        /// and a PageComment gets the loader template; null and unmatched items get the spacer row.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is PageCommentViewModel.PageViewModel)
            {
                return ImageTemplate;
            }

            if (item is ILoader)
            {
                return LoaderTemplate;
            }

            if (item is DataModel.PageComment)
            {
                return CommentTemplate;
            }

            return FakeRowTemplate;
        }
    }

}
