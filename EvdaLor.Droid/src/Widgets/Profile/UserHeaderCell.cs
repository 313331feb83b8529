/*
 * Builds the header for another user's profile: a background image, the same character figure as
 * the own-profile header, and a friend-request button. The constructor creates the views and
 * subscribes to the view model, and PopulateLayout attaches them. UpdateData reads
 * viewModel.UserData, moves its subscription to that object, and refreshes the images and the
 * button. Any property change on that user, or a UserData change on the view model, runs
 * UpdateData again, and Dispose removes both handlers.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Profile;
using DataModel = EvdaLor.DataModel;
using Localization = EvdaLor.Localization;
using Context = Android.Content.Context;
using GravityFlags = Android.Views.GravityFlags;
using View = Android.Views.View;
using FrameLayout = Android.Widget.FrameLayout;
using TextView = Android.Widget.TextView;
using ImageView = Android.Widget.ImageView;

namespace EvdaLor.Droid.Widgets.Profile
{
	class UserHeaderCell : FrameLayout, ICellView
	{
		readonly UserProfileViewModel viewModel;
		readonly int width;
		readonly ImageWidget backgroundView;
		readonly CharacterView characterView;
		
		readonly TextButton inviteButton;
		
		readonly int height;
		readonly int characterWidth;
		
		DataModel.User currentUser;

		public UserHeaderCell(Context context, UserProfileViewModel viewModel, int width, int height) : base(context)
		{
			this.viewModel = viewModel;
			this.width = width;
			this.height = height;

			characterWidth = (int)(width * 0.42);

			backgroundView = new ImageWidget(context, width, height, false);
			characterView = new CharacterView(context, characterWidth, (int)(characterWidth / EvdaLor.Const.Profile.CharacterRatio));
			// The button starts hidden and disabled, and UpdateData shows it only when the user is
			// a Friend.
			inviteButton = new TextButton(context)
			{
				Typeface = Themes.Bold,
				Gravity = GravityFlags.Center,
				Text = Localization.AppResources.UserProfileAddFriend,
				Visibility = ViewStates.Invisible,
				Enabled = false
			};
			inviteButton.SetTextColor(Themes.DarkFontColor);
			inviteButton.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			inviteButton.SetVisualStyle(Themes.WhiteNormalColor, Themes.WhitePressedColor);
			inviteButton.Command = viewModel.SendRequestCommand;

			viewModel.PropertyChanged += OnViewModelPropertyChanged;
		}

		public void PopulateLayout()
		{
			var rowDimension = (int) (width * 0.065);
			var columnDimension = (int) (width * 0.265);
			
			this.SetBackgroundColor(Android.Graphics.Color.Black);
			this.SetMinimumHeight(height);

			AddView(backgroundView, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
			AddView(characterView, new LayoutParams(characterWidth, (int) (characterWidth / EvdaLor.Const.Profile.CharacterRatio), GravityFlags.Bottom | GravityFlags.Right) { RightMargin = width / 2, BottomMargin = Themes.Spacing });
			AddView(inviteButton, new LayoutParams(columnDimension, rowDimension, GravityFlags.Bottom | GravityFlags.Left)
			{ LeftMargin = (int) (width * 0.592), BottomMargin = (int) (width * 0.209) });
		}

		/// <summary>
		/// The data argument is ignored, so passing null, as the handlers do, works the same.
		/// </summary>
		public void UpdateData(object data)
		{
			// Detach from the previous user object before switching, so a replaced user no longer
			// triggers refreshes.
			if (currentUser != null)
			{
				currentUser.PropertyChanged -= UserOnPropertyChanged;
			}

			currentUser = viewModel.UserData;

			if (currentUser != null)
			{
				currentUser.PropertyChanged += UserOnPropertyChanged;
			}

			characterView.SetAvatar(currentUser?.LargeAvatarUrl, currentUser?.Badge);
			characterView.SetSkin(currentUser?.Skin);
			backgroundView.Image = currentUser?.Background;
				
			// The friend is also the command parameter; for any other user type it is null, and
			// the button is hidden.
			var friend = currentUser as DataModel.Friend;
			inviteButton.CommandParameter = friend;
			
			if (friend == null)
			{
				inviteButton.Visibility = ViewStates.Invisible;
			} 
			else 
			{
				inviteButton.Visibility = ViewStates.Visible;
				// Friend and Invited show a disabled label, and None enables sending a request.
				// Any other status leaves the previous text and enabled state.
				if (friend.Status == DataModel.FriendStatus.Friend)
				{
					inviteButton.Enabled = false;
					inviteButton.Text = Localization.AppResources.UserProfileInFriends;
				}
				else if (friend.Status == DataModel.FriendStatus.None)
				{
					inviteButton.Enabled = true;
					inviteButton.Text = Localization.AppResources.UserProfileAddFriend;
				}
				else if (friend.Status == DataModel.FriendStatus.Invited)
				{
					inviteButton.Enabled = false;
					inviteButton.Text = Localization.AppResources.UserPrifileInvited;
				}
			}
		}

		/// <summary>
		/// Any property change refreshes the whole header, including the subscription swap;
		/// CharacterView skips reloading a skin URL that has not changed.
		/// </summary>
		private void UserOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			UpdateData(null);
		}

		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			if (args.PropertyName == nameof(UserProfileViewModel.UserData))
			{
				UpdateData(null);
			}
		}

		/// <summary>
		/// Removes both handlers, so neither the view model nor the user object keeps calling into
		/// this disposed view.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			
			if (disposing)
			{
				viewModel.PropertyChanged -= OnViewModelPropertyChanged;
				if (currentUser != null)
				{
					currentUser.PropertyChanged -= UserOnPropertyChanged;
				}
			}
		}
	}
}
