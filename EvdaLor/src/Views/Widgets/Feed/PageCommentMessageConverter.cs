/*
 * Turns a bound FriendAction into page-comment text: the comment's text once expanded, a localized
 * spoiler placeholder otherwise, and an empty string for non-FriendAction values.
 */
using System;
using System.Globalization;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Feed
{
    internal class PageCommentMessageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var action = value as FriendAction;
            if (action == null)
            {
                return string.Empty;
            }

            if (action.IsExpanded)
            {
                // ActionResult must be a PageComment here, or the cast throws.
                return ((PageComment)action.ActionResult).Text;
            }

            return AppResources.FeedUserSpoiler;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; any two-way binding that writes back will throw.
            throw new NotImplementedException();
        }
    }
}
