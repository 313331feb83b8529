/*
 * Turns a bound Friend into the label for the profile's friend button. An existing friend gets the
 * in-friends text, no relation gets the add-friend text, and a pending invite gets the invited
 * text.
 */
using System;
using System.Globalization;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Profile
{
    internal class InviteButtonTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value, or any object that is not a Friend, yields an empty label.
            var friend = value as Friend;

            if (friend == null)
            {
                return string.Empty;
            }

            if (friend.Status == FriendStatus.Friend)
            {
                return AppResources.UserProfileInFriends;
            }

            if (friend.Status == FriendStatus.None || friend.Status == FriendStatus.None)
            {
                return AppResources.UserProfileAddFriend;
            }

            if (friend.Status == FriendStatus.Invited)
            {
                return AppResources.UserPrifileInvited;
            }

            // Any other status gets no label.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
