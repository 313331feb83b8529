/*
 * Displays one friend in a list: the avatar, level, nickname, a "new" tag, an info line and the
 * action buttons on the right. The constructor creates and styles the child views, and
 * PopulateLayout must then be called once to add them to the row and size them from the page
 * width. Adding them a second time would fail, because Android rejects a view that already has a
 * parent. UpdateData binds a Friend and moves the PropertyChanged subscription to it. UpdateView
 * then sets every child from that friend, so a redraw or a rebind leaves nothing from the earlier
 * state.
 */
using EvdaLor.Const;

namespace EvdaLor.Droid.Widgets.Profile
{
    using System.ComponentModel;
    using Android.Content;
    using Android.Graphics;
    using Android.Text;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using EvdaLor.DataModel;
    using EvdaLor.Droid.Controls;
    using EvdaLor.Droid.Infrastructure;
    using EvdaLor.Droid.Renderers.NativeCollections;
    using EvdaLor.Localization;
    using EvdaLor.ViewModels.Main;
    using System;

    using FrameLayout = Android.Widget.FrameLayout;
    using ImageButton = EvdaLor.Droid.Controls.ImageButton;
    using View = Android.Views.View;

    /// <summary>
    /// Friend list row. The buttons shown and their commands depend on the friend's status, and it
    /// redraws whenever the bound Friend raises PropertyChanged.
    /// </summary>
    internal class FriendCell : FrameLayout, ICellView
    {
        private static readonly Bitmap RejectBitmap;
        private static readonly Bitmap AcceptBitmap;
        /// <summary>
        /// Icon width in pixels, shared by both icon bitmaps.
        /// </summary>
        private static readonly int IconWidth;

        /// <summary>
        /// Supplies every command the buttons run; it is fixed for the cell's lifetime.
        /// </summary>
        private readonly FriendsViewModel viewModel;
        /// <summary>
        /// The friend currently shown and the only one whose PropertyChanged this cell subscribes
        /// to; null until the first UpdateData.
        /// </summary>
        private Friend lastFriend;

        private readonly LinearLayout requestButtonsLayout;
        private readonly AvatarWidget avatarWidget;
        private readonly TextButton multiButton;
        private readonly ImageButton acceptButton;
        private readonly ImageButton rejectButton;
        private readonly FadeButton showProfileButton;
        private readonly TextView levelView;
        private readonly TextView nickView;
        private readonly TextView infoView;
        private readonly TextView newView;

        static FriendCell()
        {
            // Icons are 4% of the page width, scaled in proportion to the source height; e.g. 400
            // px wide gives 16 px.
            IconWidth = ViewExtensions.ToPixels(SubPage.Width * 0.04);
            // The scaled height is computed in float and truncated once by the int cast. For
            // example, an IconWidth of 16 and a 100×130 source give 16 × 130 / 100 = 20.8, which
            // becomes 20.
            var iconFloatWidth = (float)IconWidth;
            // The full-size decoded bitmap is disposed once the scaled copy exists.
            using (var rejectBitmap = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.reject))
            {
                RejectBitmap = Bitmap.CreateScaledBitmap(rejectBitmap, IconWidth, (int)(iconFloatWidth * rejectBitmap.Height / rejectBitmap.Width), true);
            }

            using (var acceptBitmap = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.check))
            {
                AcceptBitmap = Bitmap.CreateScaledBitmap(acceptBitmap, IconWidth, (int)(iconFloatWidth * acceptBitmap.Height / acceptBitmap.Width), true);
            }
        }

        /// <summary>
        /// Only creates and styles the children; none of them is added to the cell until
        /// PopulateLayout runs.
        /// </summary>
        public FriendCell(Context context, FriendsViewModel viewModel) : base(context)
        {
            this.viewModel = viewModel;

            // Accept, reject and profile keep the same command for the cell's lifetime; only their
            // parameter changes in UpdateView.
            acceptButton = new ImageButton(context) { Command = viewModel.AcceptRequestCommand };
            rejectButton = new ImageButton(context) { Command = viewModel.RejectRequestCommand };
            showProfileButton = new FadeButton(context) { Command = viewModel.ShowProfileCommand };
            // The text, colours and command of multiButton depend on the friend's status and are
            // set in UpdateView.
            multiButton = new TextButton(context) { Typeface = Themes.Bold, Gravity = GravityFlags.Center };
            avatarWidget = new AvatarWidget(context);
            requestButtonsLayout = new LinearLayout(context) { Orientation = Orientation.Horizontal };

            // Both bitmaps are static and shared with every other cell.
            acceptButton.SetImageBitmap(AcceptBitmap);
            rejectButton.SetImageBitmap(RejectBitmap);

            // This green is only the initial look; UpdateView restyles the button for each status.
            multiButton.SetBackgroundColor(Themes.GreenNormalColor);
            multiButton.SetTextColor(Themes.WhiteFontColor);
            multiButton.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);

            levelView = new TextView(context) { Typeface = Themes.Bold, Gravity = GravityFlags.CenterVertical };
            levelView.SetTextColor(Themes.BlueFontColor);
            levelView.SetTextSize(ComplexUnitType.Dip, Fonts.LargeFontSize);
            // Turning off font padding drops the extra space above and below the glyphs, so the
            // level lines up vertically with the nickname.
            levelView.SetIncludeFontPadding(false);
        
            nickView = new TextView(context) { Typeface = Themes.Bold, Gravity = GravityFlags.CenterVertical, Ellipsize = TextUtils.TruncateAt.End };
            nickView.SetTextColor(Themes.DarkFontColor);
            nickView.SetTextSize(ComplexUnitType.Dip, Fonts.LargeFontSize);
            nickView.SetMaxLines(1);
            nickView.SetIncludeFontPadding(false);
            nickView.SetPadding(Themes.Spacing / 3, 0, Themes.Spacing / 3, 0);
        
            infoView = new TextView(context) { Gravity = GravityFlags.Left, Typeface = Themes.Light, Ellipsize = TextUtils.TruncateAt.End };
            infoView.SetTextColor(Themes.DarkFontColor);
            infoView.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
            infoView.SetMaxLines(1);
            infoView.SetIncludeFontPadding(false);
        
            // The text is fixed; UpdateView only toggles the visibility from IsNew.
            newView = new TextView(context) { Gravity = GravityFlags.Center, Typeface = Themes.Bold, Text = AppResources.FriendsNew };
            newView.SetTextColor(Themes.DarkFontColor);
            newView.SetTextSize(ComplexUnitType.Dip, Fonts.SmallFontSize);
            newView.SetBackgroundColor(Themes.OrangeColor);
            newView.SetPadding(Themes.Spacing / 4, 0, Themes.Spacing / 4, 0);
            newView.SetIncludeFontPadding(false);    
        }

        public void PopulateLayout()
        {
            SetBackgroundColor(Themes.ReviewBackColor);
            SetPadding(Themes.Spacing, Themes.Spacing / 2, Themes.Spacing, Themes.Spacing / 2);

            // All sizes are fractions of the page width. A width of 400 gives a cell of 44, an
            // avatar of 36, buttons of 102 × 24 and a names column of 206, before the pixel
            // conversion.
            var cellHeight = ViewExtensions.ToPixels(SubPage.Width * 0.11);
            var avatarWidth = ViewExtensions.ToPixels(SubPage.Width * 0.09);
            var buttonsHeight = ViewExtensions.ToPixels(SubPage.Width * 0.06);
            var buttonsWidth = ViewExtensions.ToPixels(SubPage.Width * 0.255);
            var nameWidth = ViewExtensions.ToPixels(SubPage.Width * 0.515);

            acceptButton.SetVisualStyle(Themes.GreenNormalColor, Themes.GreenPressedColor);
            rejectButton.SetVisualStyle(Themes.RedNormalColor, Themes.RedPressedColor);
            // Accept and reject split the button width equally around a fixed spacer.
            requestButtonsLayout.AddView(acceptButton, new LinearLayout.LayoutParams(width: 0, height: LayoutParams.MatchParent) { Weight = 1 });
            requestButtonsLayout.AddView(Themes.GetSpaceView(Context, Themes.Spacing, true));
            requestButtonsLayout.AddView(rejectButton, new LinearLayout.LayoutParams(width: 0, height: LayoutParams.MatchParent) { Weight = 1 });

            var themedNames = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
            themedNames.SetPadding(0, 0, 0, 0);
            themedNames.AddView(levelView, new LinearLayout.LayoutParams(width: LayoutParams.WrapContent, height: LayoutParams.WrapContent, weight: 0) { Gravity = GravityFlags.CenterVertical});

            var secondNames = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
            secondNames.AddView(nickView);
            secondNames.AddView(newView);
            // With zero width and weight 1, the nickname block takes whatever the level leaves, so
            // a long nickname is ellipsized instead of pushing the row wider.
            themedNames.AddView(secondNames, new LinearLayout.LayoutParams(width: 0, height: LayoutParams.WrapContent, weight: 1) { Gravity = GravityFlags.CenterVertical});

            var names = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            names.SetPadding(Themes.Spacing / 2, 0, Themes.Spacing / 2, 0);
            // The name line gets the height that the wrap-content info line leaves over.
            names.AddView(themedNames, new LinearLayout.LayoutParams(width: LayoutParams.MatchParent, height: 0, weight: 1));
            names.AddView(infoView, new LinearLayout.LayoutParams(width: LayoutParams.MatchParent, height: LayoutParams.WrapContent, weight: 0));

            AddView(avatarWidget, new FrameLayout.LayoutParams(avatarWidth, avatarWidth, GravityFlags.CenterVertical | GravityFlags.Left));
            // The left margin starts the names column just past the avatar's width.
            AddView(names, new FrameLayout.LayoutParams(width: nameWidth, height: LayoutParams.MatchParent, gravity: GravityFlags.Left) { LeftMargin = avatarWidth });
            AddView(requestButtonsLayout, new FrameLayout.LayoutParams(buttonsWidth, buttonsHeight, GravityFlags.Right | GravityFlags.CenterVertical));
            // The request buttons and multiButton share the same slot; UpdateView shows only one
            // of them.
            AddView(multiButton, new FrameLayout.LayoutParams(buttonsWidth, buttonsHeight, GravityFlags.Right | GravityFlags.CenterVertical));
            // Added last, so it sits on top and catches taps over the avatar and names, but not
            // over the buttons on the right.
            AddView(showProfileButton, new FrameLayout.LayoutParams(avatarWidth + nameWidth, cellHeight, GravityFlags.Left));

            // Width is the page width minus the horizontal spacing; height is the row plus half a
            // spacing above and below.
            LayoutParameters = new ViewGroup.LayoutParams(ViewExtensions.ToPixels(SubPage.Width) - Themes.Spacing * 2, cellHeight + Themes.Spacing);
        }

        /// <summary>
        /// The data must be a non-null Friend. Any other type throws InvalidCastException at the
        /// cast, and null fails when the handler is attached.
        /// </summary>
        public void UpdateData(object data)
        {
            // Unsubscribes from the previous friend, so a recycled cell does not redraw for an
            // item it no longer shows.
            if (lastFriend != null)
                lastFriend.PropertyChanged -= OnPropertyChanged;

            lastFriend = (Friend)data;

            lastFriend.PropertyChanged += OnPropertyChanged;

            // Draws immediately, so the cell does not wait for a property change.
            UpdateView(lastFriend);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Null when the cell is attached before any friend has been bound.
            if (lastFriend != null)
            {
                // Marks the friend as viewed each time the cell appears on screen.
                lastFriend.IsViewved = true;
            }
        }

        /// <summary>
        /// Sets every child and every button parameter on each call, so the previous friend's
        /// texts, visibilities and commands are all replaced.
        /// </summary>
        private void UpdateView(Friend friend)
        {
            levelView.Text = friend.Level.ToString();
            nickView.Text = friend.NickName;
            avatarWidget.SetData(friend.SmallAvatarUrl, friend.Badge);
            // Full name is shown only for VK-linked friends; an incoming request overrides this
            // below.
            infoView.Text = friend.FromVk ? friend.FullName : string.Empty;
            infoView.Visibility = friend.FromVk ? ViewStates.Visible : ViewStates.Gone;
            newView.Visibility = friend.IsNew ? ViewStates.Visible : ViewStates.Gone;

            // Each status shows either the accept/reject pair or multiButton, never both. Friend
            // maps to remove, Invited to cancel, Requested to accept/reject, and anything else to
            // send a request.
            if (friend.Status == FriendStatus.Friend)
            {
                requestButtonsLayout.Visibility = ViewStates.Gone;
                multiButton.Visibility = ViewStates.Visible;
                multiButton.Text = AppResources.FriendsInFriend;
                multiButton.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
                multiButton.Command = viewModel.RemoveFriendCommand;
            }
            else if (friend.Status == FriendStatus.Invited)
            {
                requestButtonsLayout.Visibility = ViewStates.Gone;
                multiButton.Visibility = ViewStates.Visible;
                multiButton.Text = AppResources.FriendsInvited;
                multiButton.SetVisualStyle(Themes.GreyNormalColor, Themes.GreyPressedColor);
                multiButton.Command = viewModel.CancelRequestCommand;
            }
            else if (friend.Status == FriendStatus.Requested)
            {
                // The hidden multiButton keeps the command from an earlier binding, but it cannot
                // be tapped while it is gone. The info line is forced visible to carry the request
                // text, even for friends that are not from VK.
                requestButtonsLayout.Visibility = ViewStates.Visible;
                multiButton.Visibility = ViewStates.Gone;
                infoView.Text = AppResources.FriendsRequest;
                infoView.Visibility = ViewStates.Visible;
            }
            else
            {
                // Covers every status not matched above, so the button always offers to send a
                // request.
                requestButtonsLayout.Visibility = ViewStates.Gone;
                multiButton.Visibility = ViewStates.Visible;
                multiButton.Text = AppResources.FriendsAdd;
                multiButton.SetVisualStyle(Themes.GreenNormalColor, Themes.GreenPressedColor);
                multiButton.Command = viewModel.SendRequestCommand;
            }

            // Every button gets the current friend, since recycled cells would otherwise act on a
            // stale one.
            multiButton.CommandParameter = friend;
            acceptButton.CommandParameter = friend;
            rejectButton.CommandParameter = friend;
            showProfileButton.CommandParameter = friend;
        }

        /// <summary>
        /// Redraws the whole row on any property change, whatever its name. Only lastFriend is
        /// subscribed, so the sender is the bound friend.
        /// </summary>
        private void OnPropertyChanged(Object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            UpdateView((Friend)sender);
        }

        /// <summary>
        /// Drops the event subscription, so the Friend does not keep a disposed view alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The handler is removed only when disposing is true, which is the explicit Dispose
            // path. A finalizer call skips the unsubscription.
            base.Dispose(disposing);
            if (disposing)
            {
                if (lastFriend != null)
                {
                    lastFriend.PropertyChanged -= OnPropertyChanged;
                }
            }
        }
    }
}
