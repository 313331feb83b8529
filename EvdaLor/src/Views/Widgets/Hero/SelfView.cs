/*
 * Shows the current user's leaderboard row as a floating banner when that row is outside the
 * list's visible range, pinned above or below the list with a matching arrow, and scrolls the list
 * to the row when tapped. Three bindable properties feed it: Scroller is the page that raises
 * VisibleRangeChanged and does the scrolling, AllItems is the list of rows and SelfRow is the
 * user's own row. Any change to any of them, and every visible-range event, ends in RefreshState.
 * RefreshState compares the user's Position with the Positions at the first and last visible
 * indexes to choose the arrow, the bounds and the visibility. The size is fixed when the view is
 * built and returned from every measure pass.
 */
using System;
using System.Linq;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using EvdaLor.Views.Main;
using Xamarin.Forms;
using System.Collections.ObjectModel;


namespace EvdaLor.Views.Widgets.Hero
{
    using Profile = EvdaLor.Const.Profile;

    internal class SelfView : AbsoluteLayout
    {
        private static readonly Style TextStyle = (Style)Application.Current.Resources["LargeSansBoldDarkLabelStyle"];
        private static readonly Color WhiteColor = (Color)Application.Current.Resources["WhiteFontColor"];
        private static readonly Color OrangeColor = (Color)Application.Current.Resources["Blue"];

        /// <summary>
        /// Moves the VisibleRangeChanged subscription from the old page to the new one, so only the
        /// currently bound page drives refreshes, then refreshes at once for the new range.
        /// </summary>
        public static readonly BindableProperty ScrollerProperty = BindableProperty.Create(
            "Scroller",
            typeof(LeaderboardPage),
            typeof(SelfView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (sender, oldValue, newValue) =>
            {
                var list = (SelfView)sender;
                var old = oldValue as LeaderboardPage;
                var @new = newValue as LeaderboardPage;

                if (old != null)
                {
                    old.VisibleRangeChanged -= list.OnVisibleRangeChanged;
                }

                if (@new != null)
                {
                    @new.VisibleRangeChanged += list.OnVisibleRangeChanged;
                }

                list.RefreshState();
            });

        /// <summary>
        /// Refreshes only when the collection instance is replaced; items added to or removed from
        /// the same collection are picked up on the next refresh from another trigger.
        /// </summary>
        public static readonly BindableProperty AllItemsProperty = BindableProperty.Create(
            "AllItems",
            typeof(ObservableCollection<LeaderBoardRow>),
            typeof(SelfView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (s, o, n) => ((SelfView)s).RefreshState());

        /// <summary>
        /// Routes through OnSelfChanged so the labels, avatar and tap command are rebuilt before
        /// the refresh.
        /// </summary>
        public static readonly BindableProperty SelfRowProperty = BindableProperty.Create(
            "SelfRow",
            typeof(LeaderBoardRow),
            typeof(SelfView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (s, o, n) => ((SelfView)s).OnSelfChanged(n));

        /// <summary>
        /// Fixed size computed in the constructor and returned by OnMeasure whatever the
        /// constraints.
        /// </summary>
        private readonly Size rowSize;
        private readonly FadeButton button;
        private readonly ExtLabel position;
        private readonly ExtLabel nickname;
        private readonly ExtLabel score;
        private readonly Image arrow;
        private readonly SmallAvatarView avatar;
        private readonly BoxView background;
        private readonly Image cup;
        /// <summary>
        /// Holds the last SelfRow as a LeaderBoardRow; the tap command and RefreshState read this
        /// field rather than the bindable property.
        /// </summary>
        private LeaderBoardRow currentRow;

        public SelfView()
        {
            this.button = new FadeButton();

            this.position = new ExtLabel
                {
                    Style = TextStyle,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = WhiteColor,
                };
            this.nickname = new ExtLabel
                {
                    Style = TextStyle,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = WhiteColor,
                };
            this.score = new ExtLabel
            {
                HorizontalOptions = LayoutOptions.End,
                Style = TextStyle,
                TextColor = WhiteColor,
            };

            this.arrow = new Image
                {
                    Source = HeroLayout.ArrowUpImageSource,
                };

            this.avatar = new SmallAvatarView
            {
                AvatarPlaceholder = Profile.AvatarSmallPlaceholderSource,
            };

            this.background = new BoxView
            {
                Color = OrangeColor,
            };

            this.cup = new Image
            {
                Source = HeroLayout.CupWhiteImageSource,
                WidthRequest = Profile.IconWidth,
                HorizontalOptions = LayoutOptions.EndAndExpand,
            };

            var spacing = Const.General.Spacing;
            var height = ReviewComment.ReviewHeaderHeight;

            // Row width leaves one spacing on each side: with Width 360 and spacing 10 the row is
            // 340 wide.
            var width = Const.General.Width - 2 * spacing;

            this.rowSize = new Size(width, height);

            // Starts hidden; only RefreshState shows it, once a page, items and a row are all
            // present.
            this.IsVisible = false;

            var cupPanel = new StackLayout
                               {
                                   Orientation = StackOrientation.Horizontal,
                                   Padding = 0,
                                   HorizontalOptions = LayoutOptions.End,
                                   VerticalOptions = LayoutOptions.Center,
                                   Spacing = spacing / 2,
                               };

            cupPanel.Children.Add(this.cup);
            cupPanel.Children.Add(this.score);

            // Lays out the row left to right: position column at 7% of SubPage.Width, arrow a
            // quarter of the row height wide, square avatar, nickname with no fixed width, then
            // the cup and score panel, with spacing between.
            var helper = new LinearLayoutHelper()
                .AddSpacing(spacing)
                .AddItem(this.position, SubPage.Width * 0.07)
                .AddSpacing(spacing / 2)
                .AddItem(this.arrow, height / 4)
                .AddSpacing(spacing)
                .AddItem(this.avatar, height)
                .AddSpacing(spacing)
                .AddItem(this.nickname)
                .AddSpacing(spacing)
                .AddItem(cupPanel, SubPage.Width * 0.1 + Profile.IconWidth + spacing / 2)
                .AddSpacing(spacing)
                .Build(width, 0, 0);


            // The coloured band covers the middle 70% of the row height: for a height of 40 it
            // starts at 6 and is 28 tall.
            this.Children.Add(
                this.background,
                new Rectangle(0, height * 0.15, width, height * 0.7),
                flags: AbsoluteLayoutFlags.None);
        
            this.Children.Add(
                this.position,
                helper.HorizontalRect(this.position, 0, height),
                flags: AbsoluteLayoutFlags.None);

            // The arrow is given height / 4 and height / 2 where the other items are given 0 and
            // the full height, so it is smaller than the row.
            this.Children.Add(
                this.arrow,
                helper.HorizontalRect(this.arrow, height / 4, height / 2),
                flags: AbsoluteLayoutFlags.None);

            this.Children.Add(
                this.avatar,
                helper.HorizontalRect(this.avatar, 0, height),
                flags: AbsoluteLayoutFlags.None);

            this.Children.Add(
                this.nickname,
                helper.HorizontalRect(this.nickname, 0, height),
                flags: AbsoluteLayoutFlags.None);

            this.Children.Add(
                cupPanel,
                helper.HorizontalRect(cupPanel, 0, height),
                flags: AbsoluteLayoutFlags.None);


            // Added last with proportional bounds over the whole view, so the button lies on top
            // and any tap on the banner reaches its command.
            this.Children.Add(
                this.button,
                new Rectangle(0, 0, 1, 1),
                AbsoluteLayoutFlags.All);
        }

        public LeaderboardPage Scroller
        {
            get { return (LeaderboardPage)this.GetValue(ScrollerProperty); }
            set { this.SetValue(ScrollerProperty, value); }
        }

        public ObservableCollection<LeaderBoardRow> AllItems
        {
            get { return (ObservableCollection<LeaderBoardRow>)this.GetValue(AllItemsProperty); }
            set { this.SetValue(AllItemsProperty, value); }
        }

        public LeaderBoardRow SelfRow
        {
            get { return (LeaderBoardRow)this.GetValue(SelfRowProperty); }
            set { this.SetValue(SelfRowProperty, value); }
        }

        /// <summary>
        /// A null or non-LeaderBoardRow value hides the banner and leaves the old labels and
        /// command in place.
        /// </summary>
        private void OnSelfChanged(object newValue)
        {
            this.currentRow = newValue as LeaderBoardRow;
            if (this.currentRow == null)
            {
                this.IsVisible = false;
                return;
            }

            this.position.Text = this.currentRow.Position.ToString();
            this.score.Text = this.currentRow.Score.ToString();
            this.nickname.Text = this.currentRow.User.NickName;
            this.avatar.Avatar = this.currentRow.User.SmallAvatarUrl;
            this.avatar.Badge = this.currentRow.User.Badge;
            this.button.CommandParameter = this.currentRow;
            // The index is looked up when tapped, not when the row is set, so it follows later
            // reordering of AllItems; if the row is absent, IndexOf gives -1 and the list is
            // scrolled to index 0 aligned to the end.
            this.button.Command = new SyncCommand<LeaderBoardRow>(
                param =>
                {
                    var index = this.AllItems.IndexOf(this.currentRow);
                    if (index < 0)
                    {
                        this.Scroller.ScrollToPosition(0, ScrollToPosition.End, true);
                    }
                    else
                    {
                        this.Scroller.ScrollToPosition(index, ScrollToPosition.Center, true);
                    }
                });
            this.RefreshState();
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(this.rowSize);
        }

        private void OnVisibleRangeChanged(object sender, LeaderboardPage.VisibleRange visibleRange)
        {
            this.RefreshState();
        }

        /// <summary>
        /// Hides the banner whenever the page, its visible range, the items or the row is missing,
        /// or the list is empty.
        /// </summary>
        private void RefreshState()
        {
            try
            {

                // Takes a snapshot so both visible indexes are read from the same list contents.
                var all = this.AllItems?.ToList();
                var range = this.Scroller?.VisibleIndexRange;
                if (range == null || all == null || this.currentRow == null || all.Count == 0)
                {
                    this.IsVisible = false;
                    return;
                }

                // Compares leaderboard Position values, not list indexes: if visible indexes 10 to
                // 20 hold positions 11 to 21 and the user is at position 50, the row is below the
                // view and the banner goes to the bottom with a down arrow.
                var first = all[range.Value.FirstIndex].Position;
                var last = all[range.Value.LastIndex].Position;

                if (this.currentRow.Position < first)
                {
                    this.arrow.Source = HeroLayout.ArrowUpImageSource;
                    this.SetValue(OrientedAbsoluteLayout.PortraitBoundsProperty, HeroLayout.SelfTopBounds);
                    this.SetValue(OrientedAbsoluteLayout.LandscapeBoundsProperty, HeroLayout.SelfTopBounds);
                    // When the user ranks above the first visible row, the banner is pinned at the
                    // top with the same bounds in both orientations, but hidden while the first
                    // visible index is already 0.
                    this.IsVisible = range.Value.FirstIndex != 0;
                }
                else if (this.currentRow.Position > last)
                {
                    this.arrow.Source = HeroLayout.ArrowDownImageSource;
                    // Bottom placement has separate portrait and landscape bounds, unlike the top
                    // placement.
                    this.SetValue(OrientedAbsoluteLayout.PortraitBoundsProperty, HeroLayout.SelfBottomBoundsProtrait);
                    this.SetValue(OrientedAbsoluteLayout.LandscapeBoundsProperty, HeroLayout.SelfBottomBoundsLandscape);
                    this.IsVisible = true;
                }
                else
                {
                    // The user's row lies within the visible range, so the list itself shows it
                    // and the banner is hidden.
                    this.IsVisible = false;
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
