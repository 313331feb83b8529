/*
 * Renders the leaderboard page as a native Android view: a swipe-to-refresh ListView whose header
 * shows the top three users and whose rows come from the view model's Rows collection. The
 * renderer feeds rows to the nested adapter, which asks the renderer to create or recycle
 * LeaderBoardCell views. On each scroll callback and on changes to Self, RefreshSelfButton
 * compares the user's own Position with the positions of the visible rows and pins a floating
 * GotoSelfButton to the top or bottom edge when the own row is off-screen. Tapping that button
 * passes the own position to GotoSelf, which scrolls the list toward it.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.Profile;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Main;
using FFImageLoading.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;
using Color = Android.Graphics.Color;
using ListView = Android.Widget.ListView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.LeaderboardPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.LeaderboardPageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    [SuppressMessage("ReSharper", "ClassCanBeSealed.Local")]
    internal class LeaderboardPageViewRenderer : NativeContentViewRenderer<FrameLayout, HeroViewModel>, AbsListView.IOnScrollListener, SwipeRefreshLayout.IOnRefreshListener
    {
        /// <summary>
        /// Created in the constructor so it exists before CreateControl assigns it to the list; it
        /// holds a back reference to this renderer for building cell views.
        /// </summary>
        private readonly MyAdapter adapter;
        /// <summary>
        /// Row height in pixels, shared by every LeaderBoardCell, the GotoSelfButton height and the
        /// centring offset in GotoSelf.
        /// </summary>
        private readonly int rowHeight = Const.HeroLayout.RowHeightInt.DpToPixels();
        private LeaderBoardHeader headerView;
        /// <summary>
        /// Last state applied to the go-to-self button; RefreshSelfButton compares against it so
        /// the button is only touched when the state actually changes.
        /// </summary>
        private SelfPosition lastPos = SelfPosition.None;
        private GotoSelfButton gotoSelfButton;
        private ListView listView;
        private SwipeRefreshLayout refresher;
        /// <summary>
        /// Set on the first Dispose call so the refresh listener is detached only once.
        /// </summary>
        private bool disposed;

        public LeaderboardPageViewRenderer()
        {
            adapter = new MyAdapter(this);
        }

        /// <summary>
        /// Builds the view tree: a FrameLayout holding the SwipeRefreshLayout (wrapping the
        /// ListView) and, added after it, the go-to-self button, so the button draws on top of the
        /// list.
        /// </summary>
        protected override FrameLayout CreateControl(Context context)
        {
            var layout = new FrameLayout(context);

            headerView = new LeaderBoardHeader(context)
            {
                LayoutParameters =
                    new AbsListView.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent, Const.HeroLayout.TopViewBounds.Height.ToPixels())
            };
            // Starts invisible; RefreshSelfButton shows it only once the own row is known to be
            // outside the visible range.
            gotoSelfButton = new GotoSelfButton(Context, rowHeight, new SyncCommand<int>(GotoSelf))
            {
                Visibility = ViewStates.Invisible
            };
            listView = new ListView(context)
            {
                Divider = new ColorDrawable(Color.Transparent),
                CacheColorHint = Color.Transparent,
                DividerHeight = Themes.Spacing / 2
            };
            // Every scroll callback re-evaluates the go-to-self button through OnScroll.
            listView.SetOnScrollListener(this);
            // Header is added before the adapter is set, as older Android ListView versions
            // require. It is not selectable and occupies list position 0, so adapter index i is
            // list position i + 1, which RefreshSelfButton corrects for.
            listView.AddHeaderView(headerView, null, false);
            listView.Adapter = adapter;

            refresher = new SwipeRefreshLayout(context);
            refresher.AddView(listView, new ViewGroup.LayoutParams(-1, -1));
            refresher.SetOnRefreshListener(this);
            layout.AddView(refresher);

            // Width comes from a dp constant and height equals one row; the gravity set here is
            // replaced in RefreshSelfButton when the button moves between top and bottom.
            layout.AddView(gotoSelfButton,
                new FrameLayout.LayoutParams(
                    Const.General.Width.DpToPixels(), rowHeight, GravityFlags.CenterHorizontal | GravityFlags.Bottom));

            return layout;
        }

        /// <summary>
        /// Called by the adapter when there is no recycled view: builds a new cell sized to
        /// rowHeight and fills it.
        /// </summary>
        public View GetViewForItem(LeaderBoardRow item)
        {
            var cell = new LeaderBoardCell(Context, rowHeight);
            cell.UpdateData(item);
            return cell;
        }

        /// <summary>
        /// Called by the adapter for recycled views; the cast holds because this adapter only ever
        /// hands out LeaderBoardCell instances.
        /// </summary>
        public View UpdateViewForItem(View view, LeaderBoardRow item)
        {
            ((LeaderBoardCell)view).UpdateData(item);
            return view;
        }

        /// <summary>
        /// Reads members of newValue directly, so it expects a non-null view model. Rebinds the
        /// rows, the header's top three and the button's own-row data, then recomputes the button
        /// state.
        /// </summary>
        protected override void OnViewModelChanged(HeroViewModel oldValue, HeroViewModel newValue)
        {
            adapter.Items = newValue.Rows;
            headerView.SetViewModel(newValue);
            gotoSelfButton.SetData(newValue.Self);
            RefreshSelfButton();
        }

        /// <summary>
        /// Items is reassigned on every property change, but the adapter setter returns early for
        /// the same collection instance, so only a new Rows collection triggers a full reload.
        /// </summary>
        protected override void OnViewModelPropertyChanged(HeroViewModel viewModel, PropertyChangedEventArgs args)
        {
            adapter.Items = viewModel.Rows;
            headerView.ViewModelPropertyChanged(viewModel, args);
            if (args.PropertyName == nameof(viewModel.Self))
            {
                gotoSelfButton.SetData(viewModel.Self);
                RefreshSelfButton();
            }
        }

        // Event

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
            // Runs on every scroll frame; RefreshSelfButton returns early when the computed state
            // equals lastPos, so most calls change nothing.
            RefreshSelfButton();
        }

        public void OnScrollStateChanged(AbsListView view, ScrollState scrollState)
        {
        }

        /// <summary>
        /// async void because it is an Android callback. A true result from the refresh command
        /// stops the spinner; a false result calls FakeRefresh on the refresher instead.
        /// </summary>
        public async void OnRefresh()
        {
            try
            {
                if (await ViewModel.RefreshCommand.ExecuteAsync())
                    refresher.Refreshing = false;
                else
                    refresher.FakeRefresh();
            }
            catch (Exception)
            {
                // Dispose may have set refresher to null while the command was awaited, hence the
                // null check before stopping the spinner.
                if (refresher != null)
                    refresher.Refreshing = false;
            }
        }

        /// <summary>
        /// Detaches the refresh listener once, guarded by the disposed flag. If CreateControl never
        /// ran, refresher is null and the resulting exception is absorbed by the empty catch.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                try
                {
                    refresher.SetOnRefreshListener(null);
                    refresher = null;
                }
                catch (Exception)
                {
                }
            }
            // Setting Items to null makes the adapter unsubscribe from the view model's collection
            // and switch to an empty one.
            if (disposing)
                adapter.Items = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Receives the own row's Position through the button's CommandParameter. Values below 4
        /// scroll to list position 0, the header. Otherwise the value is capped at 111 and the list
        /// scrolls to position value - 3, placed so a row is vertically centred: with Position 50,
        /// position 47 is scrolled to an offset of (listView.Height - rowHeight) / 2 from the top;
        /// with Position 500, position 108 is used.
        /// </summary>
        private void GotoSelf(int myPosition)
        {
            if (myPosition < 4)
                listView.SmoothScrollToPosition(0, 0);
            else
            {
                if (myPosition > 110)
                {
                    myPosition = 111;
                }
                listView.SmoothScrollToPositionFromTop(myPosition - 3, (listView.Height - rowHeight) / 2);
            }
        }

        /// <summary>
        /// Does nothing until the list exists, rows are loaded and Self is known.
        /// </summary>
        private void RefreshSelfButton()
        {
            if (listView == null || adapter.Items.Count < 1 || ViewModel.Self == null)
                return;
            // Subtracting 1 turns list positions into adapter indices because of the header. When
            // the header is the first visible item, id1 is -1 and num1 stays 1.
            var id1 = listView.FirstVisiblePosition - 1;
            var id2 = listView.LastVisiblePosition - 1;
            var num1 = 1;
            // When the last visible item is the header or lies outside the item range, num2 stays
            // int.MaxValue, so Self can never be classed as below the visible rows.
            var num2 = int.MaxValue;
            if (id1 >= 0)
                num1 = adapter.Items[id1].Position;
            if (id2 >= 0 && id2 < adapter.Items.Count)
                num2 = adapter.Items[id2].Position;
            SelfPosition selfPosition;
            // Example: visible list positions 3 to 9 give adapter indices 2 to 8; if those rows
            // have Positions 3 and 9 and Self.Position is 20, the state is Bottom; if
            // Self.Position is 1, it is Top; if it is 5, it is None.
            if (ViewModel.Self.Position > num2)
                selfPosition = SelfPosition.Bottom;
            else if (ViewModel.Self.Position < num1)
                selfPosition = SelfPosition.Top;
            else
                selfPosition = SelfPosition.None;
            // Skipping unchanged states keeps the per-frame scroll callback from resetting the
            // arrow, visibility and gravity each time.
            if (selfPosition == lastPos)
                return;
            lastPos = selfPosition;
            gotoSelfButton.SetArrow(selfPosition);
            // Bottom pins the button to the bottom edge with a down arrow, Top pins it to the top
            // edge with an up arrow, and None hides it because the own row is on screen.
            if (selfPosition == SelfPosition.Bottom)
            {
                gotoSelfButton.Visibility = ViewStates.Visible;
                ((FrameLayout.LayoutParams)gotoSelfButton.LayoutParameters).Gravity = GravityFlags.Center | GravityFlags.Bottom;
            }
            else if (selfPosition == SelfPosition.Top)
            {
                gotoSelfButton.Visibility = ViewStates.Visible;
                ((FrameLayout.LayoutParams)gotoSelfButton.LayoutParameters).Gravity = GravityFlags.CenterHorizontal | GravityFlags.Top;
            }
            else
                gotoSelfButton.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Adapts an ObservableCollection of rows to the ListView, reloading the whole list on any
        /// collection change.
        /// </summary>
        [SuppressMessage("ReSharper", "ClassCanBeSealed.Local")]
        private class MyAdapter : BaseAdapter<LeaderBoardRow>
        {
            /// <summary>
            /// Back reference used in GetView to create or update cell views.
            /// </summary>
            private readonly LeaderboardPageViewRenderer renderer;
            /// <summary>
            /// Starts as an empty collection so Count and the indexer work before any view model is
            /// bound.
            /// </summary>
            private ObservableCollection<LeaderBoardRow> items = new ObservableCollection<LeaderBoardRow>();

            public MyAdapter(LeaderboardPageViewRenderer renderer)
            {
                this.renderer = renderer;
            }

            public override int Count => Items.Count;

            public override LeaderBoardRow this[int position] => Items[position];

            public ObservableCollection<LeaderBoardRow> Items
            {
                get => items;
                // Moves the CollectionChanged subscription from the old collection to the new one.
                // A null value is replaced by a new empty collection, so Items is never null.
                set
                {
                    if (value == items)
                        return;
                    items.CollectionChanged -= OnCollectionChanged;
                    items = value ?? new ObservableCollection<LeaderBoardRow>();
                    items.CollectionChanged += OnCollectionChanged;
                    NotifyDataSetChanged();
                }
            }

            /// <summary>
            /// Uses the position itself as the id.
            /// </summary>
            public override long GetItemId(int position) => position;

            /// <summary>
            /// Reuses convertView when Android offers one, otherwise asks the renderer for a new
            /// cell.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent) => convertView == null ? renderer.GetViewForItem(Items[position]) : renderer.UpdateViewForItem(convertView, Items[position]);

            /// <summary>
            /// Any add, remove, move or reset triggers a full NotifyDataSetChanged rather than a
            /// per-item update.
            /// </summary>
            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                NotifyDataSetChanged();
            }
        }

        // Classes

        [SuppressMessage("ReSharper", "ClassCanBeSealed.Local")]
        private sealed class GotoSelfButton : FrameButton
        {
            /// <summary>
            /// Floating button that repeats the own row (position, avatar, nickname, score) with a
            /// direction arrow; its TextButton background carries the command that calls GotoSelf.
            /// </summary>
            private readonly TextView position;
            private readonly ImageView arrow;
            private readonly AvatarWidget avatar;
            private readonly TextView nickname;
            private readonly TextView score;

            private readonly TextButton background;

            /// <summary>
            /// Layers a blue TextButton behind a horizontal row of views. The background is (height
            /// - padding) * 0.85 pixels tall and centred vertically; with height 60 and padding 10
            /// that is 42.
            /// </summary>
            public GotoSelfButton(Context context, int height, ICommand gotoSelfCommand) : base(context)
            {
                background = new TextButton(context);
                background.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
                // The command parameter is set later in SetData to the own row's Position.
                background.Command = gotoSelfCommand;

                position = new TextView(context)
                {
                    Typeface = Themes.Bold
                };
                arrow = new ImageView(context);
                avatar = new AvatarWidget(context);
                nickname = new TextView(context)
                {
                    Typeface = Themes.Bold
                };
                var target = new ImageView(context);
                score = new TextView(context)
                {
                    Typeface = Themes.Bold
                };

                position.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
                nickname.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
                score.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
                score.Gravity = GravityFlags.End | GravityFlags.CenterVertical;
                position.Gravity = GravityFlags.Center;
                nickname.Gravity = GravityFlags.Start | GravityFlags.CenterVertical;
                target.SetImageResource(Resource.Drawable.leaderboardCupWhite);

                var padding = Themes.Spacing;
                var halfSpacing = padding / 2;
                arrow.SetPadding(padding / 2, 0, padding / 2, 0);
                score.SetPadding(halfSpacing, 0, halfSpacing, 0);
                nickname.SetPadding(padding, 0, padding, 0);

                var linear = new LinearLayout(context) { Orientation = Orientation.Horizontal };
                linear.SetClipChildren(false);
                linear.SetPadding(Themes.Spacing, 0, Themes.Spacing, 0);
                
                linear.AddView(position, new LinearLayout.LayoutParams(-2, -1));
                // Arrow slot width is the icon width in pixels plus one spacing unit, matching its
                // half-spacing padding on both sides.
                linear.AddView(arrow, new LinearLayout.LayoutParams((Const.Profile.IconWidth.ToPixels() + padding), -1));
                linear.AddView(avatar, new LinearLayout.LayoutParams(height - padding + halfSpacing, -1));
                // Width 0 with weight 1 lets the nickname take all space left by the fixed-width
                // views.
                linear.AddView(nickname, new LinearLayout.LayoutParams(0, -1, 1f));
                linear.AddView(target, new LinearLayout.LayoutParams(Const.Profile.IconWidth.ToPixels(), -1));
                linear.AddView(score, new LinearLayout.LayoutParams(-2, -1));

                AddView(background, new LayoutParams(-1, (int) ((height - padding) * 0.85), GravityFlags.CenterVertical));
                AddView(linear, new LayoutParams(-1, -1));
            }

            /// <summary>
            /// Only Bottom and Top change the image; None leaves the previous arrow because
            /// RefreshSelfButton hides the button in that case anyway.
            /// </summary>
            public void SetArrow(SelfPosition pos)
            {
                if (pos == SelfPosition.Bottom)
                    arrow.SetImageResource(Resource.Drawable.arrow_down);
                else if (pos == SelfPosition.Top)
                    arrow.SetImageResource(Resource.Drawable.arrow_top);
            }

            /// <summary>
            /// A null row leaves the previously shown data and command parameter unchanged.
            /// </summary>
            public void SetData(LeaderBoardRow row)
            {
                if (row == null)
                    return;
                position.Text = row.Position.ToString();
                score.Text = row.Score.ToString();
                nickname.Text = row.User.NickName;
                avatar.SetData(row.User.SmallAvatarUrl, row.User.Badge);
                // Boxed Position becomes the argument passed to GotoSelf when the button is
                // tapped.
                background.CommandParameter = row.Position;
            }
        }

        /// <summary>
        /// One leaderboard row: a coloured bar behind a horizontal info strip, with a transparent
        /// FadeButton on top that carries the row's navigate command.
        /// </summary>
        [SuppressMessage("ReSharper", "ClassCanBeSealed.Local")]
        private sealed class LeaderBoardCell : FrameLayout
        {
            /// <summary>
            /// Static members are created once when the class is first used and shared by every
            /// cell; the bitmaps are decoded from resources a single time rather than per cell.
            /// </summary>
            private static readonly int arrowWidth = Themes.Spacing / 2;
            /// <summary>
            /// Reads the row colour from the Xamarin.Forms application resources under the key
            /// "LeaderbordRowBack", so that resource must exist when the first cell is created.
            /// </summary>
            private static readonly Color CellBackgroundColor = ((Xamarin.Forms.Color)Application.Current.Resources["LeaderbordRowBack"]).ToAndroid();
            private static readonly Bitmap OrangeCupImage = BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, Resource.Drawable.leaderboardCupOrange);
            private static readonly Bitmap WhiteCupImage = BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, Resource.Drawable.leaderboardCupWhite);
            private static readonly Bitmap DisclosureImage = BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, Resource.Drawable.icon_right_arrow);
            /// <summary>
            /// Styling last applied to this cell; starts false, matching the non-self bitmap and
            /// background set in the constructor.
            /// </summary>
            private bool isSelf;

            private readonly LinearLayout infoLayout;
            private readonly FadeButton button;
            private readonly View background;
            private readonly TextView position;
            private readonly AvatarWidget avatar;
            private readonly TextView nickname;
            private readonly ImageView cupView;
            private readonly TextView score;
            private readonly ImageView disclosure;
            
            /// <summary>
            /// Lays out background, info strip and button at the same width, centred; the
            /// background bar is (totalHeight - padding) * 0.85 pixels tall while the cell keeps a
            /// minimum height of totalHeight.
            /// </summary>
            public LeaderBoardCell(Context context, int totalHeight) : base(context)
            {
                SetBackgroundResource(Resource.Drawable.BubbleShape);

                background = new View(context);
                background.SetBackgroundColor(CellBackgroundColor);

                position = new TextView(context)
                {
                    Typeface = Themes.Bold
                };
                avatar = new AvatarWidget(context);
                nickname = new TextView(context)
                {
                    Typeface = Themes.Bold
                };
                cupView = new ImageView(context);
                score = new TextView(context)
                {
                    Typeface = Themes.Bold
                };
                disclosure = new ImageView(context);
                button = new FadeButton(context);

                position.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
                nickname.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
                score.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
                score.Gravity = GravityFlags.End | GravityFlags.CenterVertical;
                position.Gravity = GravityFlags.Center;
                nickname.Gravity = GravityFlags.Start | GravityFlags.CenterVertical;
                disclosure.SetImageBitmap(DisclosureImage);
                cupView.SetImageBitmap(OrangeCupImage);

                var padding = Themes.Spacing;
                var halfSpacing = padding / 2;
                score.SetPadding(halfSpacing, 0, halfSpacing, 0);
                nickname.SetPadding(padding, 0, padding, 0);

                // Avatar slot is the row height minus one spacing unit, widened by half a spacing
                // unit when added below.
                var avatarSize = totalHeight - padding;

                infoLayout = new LinearLayout(context) { Orientation = Orientation.Horizontal };
                infoLayout.SetClipChildren(false);
                infoLayout.SetPadding(Themes.Spacing, 0, Themes.Spacing, 0);

                // Position column is 7% of the general width, converted to pixels.
                infoLayout.AddView(position, new LinearLayout.LayoutParams((Const.General.Width * 0.07).ToPixels(), -1));
                infoLayout.AddView(avatar, new LinearLayout.LayoutParams(avatarSize + halfSpacing, -1));
                infoLayout.AddView(nickname, new LinearLayout.LayoutParams(0, -1, 1f));
                infoLayout.AddView(cupView, new LinearLayout.LayoutParams(Const.Profile.IconWidth.ToPixels(), -1));
                infoLayout.AddView(score, new LinearLayout.LayoutParams(-2, -1));
                infoLayout.AddView(disclosure, new LinearLayout.LayoutParams(arrowWidth, -1));

                AddView(background, new LayoutParams(Const.General.Width.DpToPixels(), (int)((totalHeight - padding) * 0.85), GravityFlags.Center));
                AddView(infoLayout, new LayoutParams(Const.General.Width.DpToPixels(), -1, GravityFlags.FillVertical | GravityFlags.CenterHorizontal));
                // Added last so it sits above the info strip and receives the taps.
                AddView(button, new LayoutParams(Const.General.Width.DpToPixels(), -1, GravityFlags.FillVertical | GravityFlags.CenterHorizontal));
                SetMinimumHeight(totalHeight);
            }

            /// <summary>
            /// Called for new and recycled cells alike. Colours and images are switched only when
            /// IsSelf differs from the cell's previous state; text, command and avatar are
            /// rewritten every time.
            /// </summary>
            public void UpdateData(LeaderBoardRow data)
            {
                if (isSelf != data.IsSelf)
                {
                    isSelf = data.IsSelf;
                    // The own row uses blue and white styling and hides the disclosure arrow and
                    // the tap button, so it has no navigation tap target.
                    if (data.IsSelf)
                    {
                        background.SetBackgroundColor(Themes.BlueNormalColor);
                        position.SetTextColor(Themes.WhiteFontColor);
                        score.SetTextColor(Themes.WhiteFontColor);
                        nickname.SetTextColor(Themes.WhiteFontColor);
                        disclosure.Visibility = ViewStates.Invisible;
                        cupView.SetImageBitmap(WhiteCupImage);
                        button.Visibility = ViewStates.Invisible;
                    }
                    else
                    {
                        background.SetBackgroundColor(CellBackgroundColor);
                        position.SetTextColor(Themes.DarkFontColor);
                        score.SetTextColor(Themes.DarkFontColor);
                        nickname.SetTextColor(Themes.DarkFontColor);
                        disclosure.Visibility = ViewStates.Visible;
                        cupView.SetImageBitmap(OrangeCupImage);
                        button.Visibility = ViewStates.Visible;
                    }
                }

                position.Text = data.Position.ToString();
                nickname.Text = data.User.NickName;
                score.Text = data.Score.ToString();

                button.Command = data.NavigateCommand;
                // The whole row object is passed as the parameter to its own NavigateCommand.
                button.CommandParameter = data;

                avatar.SetData(data.User.SmallAvatarUrl, data.User.Badge);
            }
        }

        /// <summary>
        /// List header showing a background image and the first, second and third users, the first
        /// at top centre and the others in the bottom corners.
        /// </summary>
        [SuppressMessage("ReSharper", "ClassCanBeSealed.Local")]
        private sealed class LeaderBoardHeader : FrameLayout
        {
            private readonly InteractiveTopUser firstView;
            private readonly InteractiveTopUser secondView;
            private readonly InteractiveTopUser thirdView;

            public LeaderBoardHeader(Context context) : base(context)
            {
                var imageView = new ImageView(context);
                var child = new FrameLayout(context);
                imageView.SetScaleType(ImageView.ScaleType.FitXy);
                imageView.SetImageResource(Resource.Drawable.leaderboard_top);

                firstView = new InteractiveTopUser(context, AppResources.LeaderFirst);
                secondView = new InteractiveTopUser(context, AppResources.LeaderSecond);
                thirdView = new InteractiveTopUser(context, AppResources.LeaderThird);

                AddView(imageView, new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                // Inner frame is limited to the sub-page width and centred, so the three users
                // stay grouped on wide screens.
                AddView(child, new LayoutParams(Const.SubPage.Width.ToPixels(), ViewGroup.LayoutParams.MatchParent, GravityFlags.FillVertical | GravityFlags.CenterHorizontal));
                child.AddView(firstView, new LayoutParams(-2, -2, GravityFlags.Top | GravityFlags.CenterHorizontal)
                {
                    TopMargin = Themes.Spacing / 2
                });
                child.AddView(secondView, new LayoutParams(-2, -2, GravityFlags.Left | GravityFlags.Bottom)
                {
                    LeftMargin = Themes.Spacing,
                    BottomMargin = Themes.Spacing
                });
                child.AddView(thirdView, new LayoutParams(-2, -2, GravityFlags.Right | GravityFlags.Bottom)
                {
                    RightMargin = Themes.Spacing,
                    BottomMargin = Themes.Spacing
                });
            }

            /// <summary>
            /// Binds all three slots; a null view model leaves them as they are. A missing First,
            /// Second or Third gives a null command and lets the slot hide itself.
            /// </summary>
            public void SetViewModel(HeroViewModel viewModel)
            {
                if (viewModel == null)
                    return;
                firstView.Command = viewModel.First?.NavigateCommand;
                firstView.CommandParameter = viewModel.First;
                firstView.Update(viewModel.First);

                secondView.Command = viewModel.Second?.NavigateCommand;
                secondView.CommandParameter = viewModel.Second;
                secondView.Update(viewModel.Second);

                thirdView.Command = viewModel.Third?.NavigateCommand;
                thirdView.CommandParameter = viewModel.Third;
                thirdView.Update(viewModel.Third);
            }

            /// <summary>
            /// Updates only the slot whose property changed; other property names are ignored here.
            /// </summary>
            public void ViewModelPropertyChanged(HeroViewModel viewModel, PropertyChangedEventArgs args)
            {
                if (args.PropertyName == nameof(viewModel.First))
                {
                    firstView.Command = viewModel.First?.NavigateCommand;
                    firstView.CommandParameter = viewModel.First;
                    firstView.Update(viewModel.First);
                }
                else if (args.PropertyName == nameof(viewModel.Second))
                {
                    secondView.Command = viewModel.Second?.NavigateCommand;
                    secondView.CommandParameter = viewModel.Second;
                    secondView.Update(viewModel.Second);
                }
                else if (args.PropertyName == nameof(viewModel.Third))
                {
                    thirdView.Command = viewModel.Third?.NavigateCommand;
                    thirdView.CommandParameter = viewModel.Third;
                    thirdView.Update(viewModel.Third);
                }
            }

            // Classes

            [SuppressMessage("ReSharper", "ClassCanBeSealed.Local")]
            private sealed class InteractiveTopUser : FrameButton
            {
                private readonly TopUserView topUserView;

                public InteractiveTopUser(Context context, string text) : base(context)
                {
                    topUserView = new TopUserView(context, text);
                    AddView(topUserView);
                }

                public void Update(LeaderBoardRow row)
                {
                    topUserView.Update(row);
                }
            }

            [SuppressMessage("ReSharper", "ClassCanBeSealed.Local")]
            private sealed class TopUserView : LinearLayout
            {
                private readonly CharacterView characterView;
                private readonly TextView scoreView;
                private readonly TextView nicknameView;

                public TopUserView(Context context, string text) : base(context)
                {
                    // Character width is the sub-page width divided by 3.5, converted to pixels;
                    // the height divides that width by CharacterRatio, truncating to an integer.
                    var width = (Const.SubPage.Width / 3.5).ToPixels();
                    var num = (int)(width / Const.Profile.CharacterRatio);
                    characterView = new CharacterView(context, width, num);

                    Orientation = Orientation.Vertical;

                    var aboveUserView = new TextView(context)
                    {
                        Gravity = GravityFlags.Center,
                        Typeface = Themes.Bold,
                        Text = text
                    };
                    aboveUserView.SetTextColor(Themes.WhiteFontColor);
                    aboveUserView.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);

                    nicknameView = new TextView(context)
                    {
                        Gravity = GravityFlags.Center,
                        Typeface = Themes.Bold,
                        Text = text
                    };
                    nicknameView.SetTextColor(Themes.WhiteFontColor);
                    nicknameView.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);

                    var linearLayout = new LinearLayout(context) { Orientation = Orientation.Horizontal };

                    var cupView = new ImageView(context);
                    cupView.SetImageResource(Resource.Drawable.leaderboardCupOrange);
                    cupView.SetScaleType(ImageView.ScaleType.CenterInside);

                    scoreView = new TextView(context)
                    {
                        Gravity = GravityFlags.Center,
                        Typeface = Themes.Bold,
                        Text = text
                    };
                    scoreView.SetTextColor(Themes.WhiteFontColor);
                    scoreView.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
                    scoreView.SetPadding(Themes.Spacing / 2, 0, 0, 0);

                    linearLayout.AddView(cupView, new LinearLayout.LayoutParams(Const.Profile.IconWidth.ToPixels(), Const.Profile.IconWidth.ToPixels()));
                    linearLayout.AddView(scoreView);

                    AddView(aboveUserView, new LayoutParams(-2, -2) {Gravity = GravityFlags.CenterHorizontal});
                    AddView(nicknameView, new LayoutParams(-2, -2) {Gravity = GravityFlags.CenterHorizontal});
                    AddView(characterView, new LayoutParams(width, num) { Gravity = GravityFlags.CenterHorizontal});
                    AddView(linearLayout, new LayoutParams(-2, -2) {Gravity = GravityFlags.CenterHorizontal});
                }

                /// <summary>
                /// A null row clears the texts and character and hides this view; a row fills them
                /// from the user's large avatar, badge and skin and shows it again.
                /// </summary>
                public void Update(LeaderBoardRow row)
                {
                    if (row == null)
                    {
                        nicknameView.Text = string.Empty;
                        scoreView.Text = string.Empty;
                        characterView.SetAvatar(null, null);
                        characterView.SetSkin(null);
                        Visibility = ViewStates.Invisible;
                    }
                    else
                    {
                        nicknameView.Text = row.User.NickName;
                        scoreView.Text = row.Score.ToString();
                        characterView.SetAvatar(row.User.LargeAvatarUrl, row.User.Badge);
                        characterView.SetSkin(row.User.Skin);
                        Visibility = ViewStates.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Where the own row lies relative to the visible rows: None when visible, Top when above,
        /// Bottom when below.
        /// </summary>
        private enum SelfPosition
        {
            None,
            Top,
            Bottom
        }
    }
}
