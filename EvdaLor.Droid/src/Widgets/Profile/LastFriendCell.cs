/*
 * Declares a friend cell subtype that adds nothing and passes its context and view model to
 * FriendCell.
 */
using Android.Content;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Droid.Widgets.Profile
{
    internal class LastFriendCell : FriendCell
    {
        public LastFriendCell(Context context, FriendsViewModel viewModel) : base(context, viewModel)
        {
        }
    }
}
