/*
 * Drives a leaderboard page. A reload first shows up to 100 cached rows, then asks the leaderboard
 * service for up to 100 current rows and applies them only if any came back. Each row set is
 * sorted by position, the first three go to First, Second and Third, and the rest are merged into
 * Rows in place. Reloads run when the page appears after a login state change, or through the
 * refresh command, which is throttled to once every 10 seconds. A "UserDataUpdated" message
 * patches the user shown in the Self row.
 */
namespace EvdaLor.ViewModels.Main
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using DataModel;
    using Localization;
    using Models;
    using Mvvm;
    using Navigation;
    using Services;
    using Utils;
    using Xamarin.Forms;

    /// <summary>
    /// Hero view model.
    /// </summary>
    internal class HeroViewModel : ViewModelBase, IRefreshebleViewModel, IMeasuarable, IListPageViewModel
    {
        private readonly IUIFacadeService uiFacadeService;
        private readonly ILeaderBoardService leaderBoardService;
        /// <summary>
        /// Flat item list for the page, built once on first show: a "header" entry backed by this
        /// view model, followed by the Rows collection.
        /// </summary>
        private ViewModelInflater allItemsCollection;
        /// <summary>
        /// Set only by the login state handler and cleared at the start of each reload. OnDidShow
        /// reads it to decide whether to reload.
        /// </summary>
        private bool needReload;
        private bool isRefreshing;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first refresh always passes the 10-second throttle:
        /// now minus MinValue is far above 10 seconds.
        /// </summary>
        private DateTime lastRefreshTime = DateTime.MinValue;

        /// <summary>
        /// The user's own row. UpdateCollection sets it to the first row past the top three whose
        /// IsSelf is set, or null if there is none.
        /// </summary>
        private LeaderBoardRow self;
        private LeaderBoardRow first;
        private LeaderBoardRow second;
        private LeaderBoardRow third;

        /// <summary>
        /// Holds only the rows after the top three, in position order. UpdateCollection edits this
        /// instance in place rather than replacing it.
        /// </summary>
        private ObservableCollection<LeaderBoardRow> rows = new ObservableCollection<LeaderBoardRow>();

        /// <summary>
        /// Commands are created on first access and then cached, so every row receives the same
        /// ICommand instance.
        /// </summary>
        private ICommand showProfileCommand;
        private ICommand refreshCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="HeroViewModel"/> class.
        /// </summary>
        /// <param name="uiFacadeService">UI facade service.</param>
        /// <param name="leaderBoardService">Leader board service.</param>
        /// <param name="userService">UserService.</param>
        public HeroViewModel(IUIFacadeService uiFacadeService, ILeaderBoardService leaderBoardService, IUserService userService)
        {
            this.uiFacadeService = uiFacadeService;
            this.leaderBoardService = leaderBoardService;
            this.CachedDataInited = false;
            // Has to down because LoginStateChanged method invoked on app first start
            userService.LoginStateChanged += (sender, e) =>
            {
                this.needReload = true;
            };
            // A null source means the callback runs for "UserDataUpdated" messages from any
            // MyUserData sender.
            MessagingCenter.Subscribe<MyUserData>(this, "UserDataUpdated", this.OnUserDataChanged, null);
        }

        /// <summary>
        /// Gets or sets the items collection.
        /// </summary>
        /// <value>The items collection.</value>
        public ViewModelInflater AllItemsCollection
        {
            get
            {
                return this.allItemsCollection;
            }

            set
            {
                this.SetProperty(ref this.allItemsCollection, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is refreshing.
        /// </summary>
        /// <value><c>true</c> if this instance is refreshing; otherwise, <c>false</c>.</value>
        public bool IsRefreshing
        {
            get
            {
                return this.isRefreshing;
            }

            set
            {
                this.SetProperty(ref this.isRefreshing, value);
            }
        }

        /// <summary>
        /// Gets or sets the self.
        /// </summary>
        /// <value>The self.</value>
        public LeaderBoardRow Self
        {
            get
            {
                return this.self;
            }

            set
            {
                this.SetProperty(ref this.self, value);
            }
        }

        /// <summary>
        /// Gets or sets the first.
        /// </summary>
        /// <value>The first.</value>
        public LeaderBoardRow First
        {
            get
            {
                return this.first;
            }

            set
            {
                this.SetProperty(ref this.first, value);
            }
        }

        /// <summary>
        /// Gets or sets the second.
        /// </summary>
        /// <value>The second.</value>
        public LeaderBoardRow Second
        {
            get
            {
                return this.second;
            }

            set
            {
                this.SetProperty(ref this.second, value);
            }
        }

        /// <summary>
        /// Gets or sets the third.
        /// </summary>
        /// <value>The third.</value>
        public LeaderBoardRow Third
        {
            get
            {
                return this.third;
            }

            set
            {
                this.SetProperty(ref this.third, value);
            }
        }

        /// <summary>
        /// Gets or sets the rows.
        /// </summary>
        /// <value>The rows.</value>
        public ObservableCollection<LeaderBoardRow> Rows
        {
            get
            {
                return this.rows;
            }

            set
            {
                // Returning early on the same instance skips both the change notification and the
                // NodeChanged call below.
                if (this.rows == value)
                {
                    return;
                }

                this.SetProperty(ref this.rows, value);
                // Tells the inflater that the node registered under "Rows" now points to a
                // different collection. Does nothing if the inflater has not been built yet.
                this.AllItemsCollection?.NodeChanged(nameof(this.Rows));
            }
        }

        /// <summary>
        /// Gets the show profile command.
        /// </summary>
        /// <value>The show profile command.</value>
        public ICommand ShowProfileCommand
        {
            get
            {
                // The can-execute check rejects null rows and the user's own row, so tapping
                // yourself does not open a profile.
                return this.showProfileCommand ?? (this.showProfileCommand = new AsyncCommand<LeaderBoardRow>(this.OnExecutedShowProfile, this.CanExecuteShowProfile));
            }
        }

        /// <summary>
        /// Gets the refresh command.
        /// </summary>
        /// <value>The refresh command.</value>
        public ICommand RefreshCommand
        {
            // Runs OnExecutedRefresh. CanExecuteRefresh only blocks it on Android.
            get { return this.refreshCommand ?? (this.refreshCommand = new AsyncCommand(this.OnExecutedRefresh, this.CanExecuteRefresh)); }
        }

        /// <inheritdoc/>
        public override void OnWillShow(bool isFirstTime)
        {
            // The inflater is built only on the first show. Its entries are lambdas, so later
            // changes to Rows are read through them without rebuilding.
            if (isFirstTime)
            {
                this.AllItemsCollection = new ViewModelInflater();
                this.AllItemsCollection.AddItem("header", () => this);
                this.AllItemsCollection.AddCollection(nameof(this.Rows), () => this.Rows);
                this.AllItemsCollection.Build();
            }

            base.OnWillShow(isFirstTime);
        }

        /// <inheritdoc/>
        public override async Task ReloadDataAysnc()
        {
            // Skips the call entirely while a reload is running, so overlapping OnDidShow and
            // refresh calls do not fetch twice.
            if (this.IsBusy)
            {
                return;
            }

            this.IsBusy = true;
            this.lastRefreshTime = DateTime.Now;
            // Cleared before the awaits, so a login change during the fetch sets the flag again
            // and triggers another reload on the next show.
            this.needReload = false;

            // Show cached data
            var cachedData = this.leaderBoardService.GetCachedData(100);
            // Cached rows are applied right away so the page has content while the network call
            // runs.
            this.UpdateCollection(cachedData);
            // Set after the cached rows have been applied, even if the cache returned no rows.
            this.CachedDataInited = true;

            // Get updated data
            var rows = await this.leaderBoardService.GetActualDataAsync(100);
            // An empty result keeps the cached rows on screen instead of clearing the board.
            if (rows.Count > 0)
            {
                this.UpdateCollection(rows);
            }

            this.IsBusy = false;
        }

        /// <inheritdoc/>
        public override void OnDidShow()
        {
            // Reloads only when a login state change has flagged it. Simply coming back to the
            // page does not refetch.
            if (this.needReload)
            {
                // The reload is queued on the main thread and not awaited, so base.OnDidShow runs
                // without waiting for the data.
                MainThread.EnqueueAsync(async () =>
                {
                    await this.ReloadDataAysnc();
                });
            }

            base.OnDidShow();
        }

        /// <inheritdoc/>
        public override void OnWillHide()
        {
            // Stops any leaderboard fetch still in progress when the page goes away.
            this.leaderBoardService.AbortLoading();
            base.OnWillHide();
        }

        #region Commands

        private Task OnExecutedShowProfile(LeaderBoardRow row)
        {
            return this.uiFacadeService.ContentItemsNavigator.NavigateToProfileAsync(row.User);
        }

        private bool CanExecuteShowProfile(LeaderBoardRow row)
        {
            // Null rows and the user's own row cannot be executed.
            return row != null &&
                   !row.IsSelf;
        }

        private async Task OnExecutedRefresh()
        {
            // Timeout to prevent refresh again
            if (!this.IsBusy &&
                DateTime.Now - this.lastRefreshTime > TimeSpan.FromSeconds(10))
            {
                await this.ReloadDataAysnc();
            }
            else
            {
                // When the refresh is throttled or a reload is running, the one-second wait keeps
                // the pull-to-refresh spinner visible briefly before it is cleared. For example,
                // with the last refresh at t=0 and a pull at t=5 s, 5 s is not above 10 s, so no
                // reload happens.
                await Task.Delay(1000);
            }

            // Cleared on both paths so the refresh indicator always stops.
            this.IsRefreshing = false;
        }

        private bool CanExecuteRefresh()
        {
            // Non-Android platforms are always allowed and are throttled inside OnExecutedRefresh
            // instead. On Android the command is disabled while busy or within 10 seconds of the
            // last refresh.
            return Device.OS != TargetPlatform.Android ||
                   (
                       !this.IsBusy &&
                       DateTime.Now - this.lastRefreshTime > TimeSpan.FromSeconds(10)
                   );
        }

        #endregion

        /// <summary>
        /// Sorts rows by Position, attaches the profile command, fills the three podium slots,
        /// merges the rest into Rows, then sets Self from the rows after the top three.
        /// </summary>
        private void UpdateCollection(List<LeaderBoardRow> newRows)
        {
            // A worked case: positions 3,1,5,2,4 sort to 1..5. First=1, Second=2, Third=3, and
            // Rows becomes [4,5].
            var orderedRows = newRows.OrderBy(r => r.Position).ToList();

            // Add navigation commands
            foreach (var row in orderedRows)
            {
                // Every row gets the cached ShowProfileCommand; its can-execute check filters out
                // the user's own row.
                row.NavigateCommand = this.ShowProfileCommand;
            }

            // Update first three users
            this.First = orderedRows.Count > 0 ? orderedRows[0] : null;
            // With fewer than three rows, the empty slots are set to null.
            this.Second = orderedRows.Count > 1 ? orderedRows[1] : null;
            this.Third = orderedRows.Count > 2 ? orderedRows[2] : null;

            // Update other rows
            orderedRows = orderedRows.Skip(3).ToList();
            // For example, if Rows held four entries and two new rows arrive, indices 0 and 1 are
            // replaced wherever Equals, as LeaderBoardRow defines it, reports a difference.
            for (int i = 0; i < orderedRows.Count; ++i)
            {
                // Rows are added or replaced in place instead of swapping the collection, which
                // keeps the list view from redrawing completely. Rows at an index past the new
                // count are removed after the loop.
                if (this.Rows.Count == i)
                {
                    this.Rows.Add(orderedRows[i]);
                }
                else if (!this.Rows[i].Equals(orderedRows[i]))
                {
                    this.Rows[i] = orderedRows[i];
                }
            }

            // Removes from the end, so the trailing entries are dropped and the earlier indices
            // keep their positions.
            while (this.Rows.Count > orderedRows.Count)
            {
                this.Rows.RemoveAt(this.Rows.Count - 1);
            }

            // Update self row
            this.Self = orderedRows.FirstOrDefault(r => r.IsSelf);
        }

        #region IMeasuarable implementation

        public Size Measure()
        {
            // Width comes from the sub-page constant. Height is the hero top view height plus half
            // the general spacing.
            return new Size(Const.SubPage.Width, Const.HeroLayout.TopViewBounds.Height + Const.General.HalfSpacing);
        }

        #endregion

        #region MessageCenter callbacks

        private void OnUserDataChanged(MyUserData data)
        {
            // Does nothing when the page has no Self row yet or the message carries no data.
            if (this.Self == null || data == null)
            {
                return;
            }

            // Copies the level, avatars and nickname onto the existing Self.User object instead of
            // replacing the row.
            this.Self.User.Level = data.Level;
            this.Self.User.SmallAvatarUrl = data.SmallAvatarUrl;
            this.Self.User.LargeAvatarUrl = data.LargeAvatarUrl;
            this.Self.User.NickName = data.Nickname;
        }

        #endregion
    }
}
