/*
 * Drives the detail page for a single News item and its comments. On first show it creates a
 * CommentDataProvider for the news, a CommentSwitchViewModel that shares that provider and the
 * sort command, and an inflater listing the news, the switch item and the comments. Each time the
 * page appears, ReloadDataAysnc reloads comments, but only when needReloadComments is set:
 * initially, after a comment is written, or on pull-to-refresh. Liking news and voting on comments
 * require a successful TryAuthAsync first, and a failed response shows an error alert unless it
 * brings its own dialog. Commands are created lazily and passed to the News object and to each
 * comment.
 */
namespace EvdaLor.ViewModels.Main
{
    using System;
    using System.Collections.ObjectModel;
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
    /// New details view model.
    /// </summary>
    internal class NewsDetailsViewModel : SubPageViewModel, IRefreshebleViewModel, IListPageViewModel
    {
        private readonly IUIFacadeService uiFacadeService;
        private readonly ISocialService socialService;
        private readonly IUIActionsSerivice uiActionsSerivice;

        /// <summary>
        /// Built on the first OnWillShow. Holds three entries in order: the news, the sort switch
        /// and the comment collection.
        /// </summary>
        private ViewModelInflater allItemsCollection;
        /// <summary>
        /// Created on the first OnWillShow for the current News. Comments, the switch and the
        /// inflater all read through it.
        /// </summary>
        private CommentDataProvider commentProvider;
        private News news;
        private bool isRefreshing;
        /// <summary>
        /// Shares the same provider instance as this view model, so sorting through
        /// SwitchCommentCommand affects the list that is shown.
        /// </summary>
        private CommentSwitchViewModel switchViewModel;

        /// <summary>
        /// Commands are created on first access and cached, so the News object and every comment
        /// share one instance of each.
        /// </summary>
        private ICommand showProfileCommand;
        private ICommand writeCommentCommand;
        private ICommand voteForCommand;
        private ICommand switchCommentCommand;
        private ICommand likeNewsCommand;
        private ICommand refreshCommand;
        private ICommand expandCommentCommand;
        private ICommand showPreviewCommand;
        /// <summary>
        /// Starts true so the first OnDidShow loads the comments. It is also set by
        /// OnWillShow(true), by refresh, and by the written-comment callback.
        /// </summary>
        private bool needReloadComments = true;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first refresh passes the 10-second throttle.
        /// </summary>
        private DateTime lastRefreshTime = DateTime.MinValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewsDetailsViewModel"/> class.
        /// </summary>
        /// <param name="uiFacadeService">UI facade service.</param>
        /// <param name="socialService">Social service.</param>
        /// <param name="uiActionsSerivice">UIActionsSerivice.</param>
        public NewsDetailsViewModel(IUIFacadeService uiFacadeService, ISocialService socialService, IUIActionsSerivice uiActionsSerivice) : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.socialService = socialService;
            this.uiActionsSerivice = uiActionsSerivice;
        }

        /// <summary>
        /// Gets of sets the items collection.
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
        /// Gets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public ObservableCollection<Comment> Comments
        {
            get
            {
                // Reads through commentProvider, so it is only usable after the first OnWillShow
                // has created the provider.
                return this.commentProvider.Comments;
            }
        }

        /// <summary>
        /// Gets or sets the comment provider.
        /// </summary>
        /// <value>The comment provider.</value>
        public CommentDataProvider CommentProvider
        {
            get
            {
                return this.commentProvider;
            }

            set
            {
                this.SetProperty(ref this.commentProvider, value);
            }
        }

        /// <summary>
        /// Gets or sets the news.
        /// </summary>
        /// <value>The news.</value>
        public News News
        {
            get
            {
                return this.news;
            }

            set
            {
                // Must be set before the page is shown, because OnWillShow dereferences it and
                // passes it to the provider.
                this.SetProperty(ref this.news, value);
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
        /// Gets or sets the switch view model.
        /// </summary>
        /// <value>The switch view model.</value>
        public CommentSwitchViewModel SwitchViewModel
        {
            get
            {
                return this.switchViewModel;
            }

            set
            {
                this.SetProperty(ref this.switchViewModel, value);
            }
        }

        /// <summary>
        /// Gets the show profile command.
        /// </summary>
        /// <value>The show profile command.</value>
        public ICommand ShowProfileCommand
        {
            // Unlike the leaderboard's version, this command has no can-execute check, so any user
            // passed to it, including the current user, is navigated to.
            get { return this.showProfileCommand ?? (this.showProfileCommand = new AsyncCommand<User>(this.OnExecutedShowProfile)); }
        }

        /// <summary>
        /// Gets the write comment command.
        /// </summary>
        /// <value>The write comment command.</value>
        public ICommand WriteCommentCommand
        {
            get { return this.writeCommentCommand ?? (this.writeCommentCommand = new AsyncCommand(this.OnExecutedWriteComment)); }
        }

        /// <summary>
        /// Gets the vote for command.
        /// </summary>
        /// <value>The vote for command.</value>
        public ICommand VoteForCommand
        {
            get { return this.voteForCommand ?? (this.voteForCommand = new AsyncCommand<Comment>(this.OnExecutedVoteFor)); }
        }

        /// <summary>
        /// Gets the switch comment command.
        /// </summary>
        /// <value>The switch comment command.</value>
        public ICommand SwitchCommentCommand
        {
            get { return this.switchCommentCommand ?? (this.switchCommentCommand = new SyncCommand<SortType>(this.OnExecutedSwitchComment)); }
        }

        /// <summary>
        /// Gets the like news command.
        /// </summary>
        /// <value>The like news command.</value>
        public ICommand LikeNewsCommand
        {
            get { return this.likeNewsCommand ?? (this.likeNewsCommand = new AsyncCommand<News>(this.OnExecutedLikeNews)); }
        }

        /// <summary>
        /// Gets the refresh command.
        /// </summary>
        /// <value>The refresh command.</value>
        public ICommand RefreshCommand
        {
            get { return this.refreshCommand ?? (this.refreshCommand = new AsyncCommand(this.OnExecutedRefresh, this.CanExecuteRefresh)); }
        }

        /// <summary>
        /// Gets the expand comment command.
        /// </summary>
        /// <value>The expand comment command.</value>
        public ICommand ExpandCommentCommand
        {
            get { return this.expandCommentCommand ?? (this.expandCommentCommand = new SyncCommand<Comment>(this.OnExecutedExpandComment)); }
        }

        /// <summary>
        /// Gets the show preview command.
        /// </summary>
        /// <value>The show preview command.</value>
        public ICommand ShowPreviewCommand
        {
            get { return this.showPreviewCommand ?? (this.showPreviewCommand = new AsyncCommand(this.OnExecutedShowPreview, this.CanExecuteShowPreview)); }
        }

        /// <inheritdoc/>
        public override void OnWillShow(bool isFirstTime)
        {
            // The base runs first, then News receives this page's commands on every show, because
            // OnWillClose detaches the write-comment command.
            base.OnWillShow(isFirstTime);
            this.News.WriteCommentCommand = this.WriteCommentCommand;
            this.News.ToPreviewCommand = this.ShowPreviewCommand;

            if (isFirstTime)
            {
                // InitComment is passed to the provider so it can set this view model's commands
                // on comments.
                this.CommentProvider = new CommentDataProvider(this.socialService, this.News, this.InitComment);
                this.CommentProvider.OnDataChanged += (sender, args) =>
                {
                    // Each provider data change is re-raised as a change of the CommentProvider
                    // property so bindings to it re-read it.
                    this.OnPropertyChanged(nameof(this.CommentProvider));
                };

                // The switch item gets the same provider and the sort command, so it shows and
                // changes the sort order of this page's comments.
                this.SwitchViewModel = new CommentSwitchViewModel()
                {
                    CommentProvider = this.CommentProvider,
                    SwitchCommentsCommand = this.SwitchCommentCommand
                };

                // The comments entry uses a lambda over CommentProvider.Comments, so it is read
                // when needed rather than captured at build time.
                this.AllItemsCollection = new ViewModelInflater();
                this.AllItemsCollection.AddItem(nameof(this.News), () => this.News);
                this.AllItemsCollection.AddItem(nameof(this.SwitchViewModel), () => this.SwitchViewModel);
                this.AllItemsCollection.AddCollection(nameof(this.Comments), () => this.CommentProvider.Comments);
                this.AllItemsCollection.Build();

                this.needReloadComments = true;
            }
        }

        /// <inheritdoc/>
        public override async Task ReloadDataAysnc()
        {
            // IsBusy is set here but not checked, so every call goes ahead. lastRefreshTime is
            // updated even when no comments are reloaded.
            this.IsBusy = true;
            this.lastRefreshTime = DateTime.Now;

            if (this.needReloadComments)
            {
                // The flag is cleared before the await, so a comment written during the reload
                // sets it again for the next show.
                this.needReloadComments = false;
                await this.CommentProvider.Reload();
                // Raised after the reload so views bound to CommentProvider pick up the new
                // comments.
                this.OnPropertyChanged(nameof(this.CommentProvider));
            }

            this.IsBusy = false;
        }

        /// <inheritdoc/>
        public override async void OnDidShow()
        {
            // Runs on every appearance, for example on return from the write-comment screen. The
            // flag decides whether comments are actually fetched.
            await this.ReloadDataAysnc();
        }

        /// <inheritdoc/>
        public override void OnWillClose()
        {
            // Detaches this page's write-comment command from the News object; OnWillShow attaches
            // it again.
            this.News.WriteCommentCommand = null;
        }

        #region Commands

        private Task OnExecutedShowPreview()
        {
            // Opens a modal preview and passes it the news images through the initializer.
            return this.uiFacadeService.ModalNavigator.PushModalAsync<NewsPreviewViewModel>(vm =>
            {
                vm.Images = this.News.Images;
            });
        }

        private bool CanExecuteShowPreview()
        {
            // The preview is available only when a News item is set.
            return this.News != null;
        }

        private async Task OnExecutedRefresh()
        {
            // Timeout to prevent refresh again
            if (!this.IsBusy &&
                DateTime.Now - this.lastRefreshTime > TimeSpan.FromSeconds(10))
            {
                // Forces the provider reload that ReloadDataAysnc would otherwise skip.
                this.needReloadComments = true;
                await this.ReloadDataAysnc();
            }
            else
            {
                // A throttled or busy refresh waits one second so the spinner shows briefly. With
                // the last refresh at t=0 and a pull at t=4 s, no reload happens.
                await Task.Delay(1000);
            }

            // Cleared on both paths so the refresh indicator always stops.
            this.IsRefreshing = false;
        }

        private bool CanExecuteRefresh()
        {
            // && binds tighter than ||, so this is true on non-Android platforms, and on Android
            // only when not busy and more than 10 seconds have passed.
            return Device.OS != TargetPlatform.Android ||
                   !this.IsBusy &&
                   DateTime.Now - this.lastRefreshTime > TimeSpan.FromSeconds(10);
        }

        private async Task OnExecutedLikeNews(News parametr)
        {
            // Stops without voting if authorization does not succeed.
            if (!await this.uiActionsSerivice.TryAuthAsync())
            {
                return;
            }

            // The News argument comes from the command parameter, not from this.News.
            var response = await this.socialService.VoteForNewsAsync(parametr);

            // Dialogs are now shown in UI interceptor
            if (!response.IsSuccess && !response.HasCustomDialog)
            {
                // The alert shows only when the vote failed and the response does not provide its
                // own dialog.
                await this.uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);
            }
        }

        private void OnExecutedSwitchComment(SortType parametr)
        {
            // Changes the provider's sort order and then notifies bindings, the same way a data
            // change does.
            this.CommentProvider.Switch(parametr);
            this.OnPropertyChanged(nameof(this.CommentProvider));
        }

        private async Task OnExecutedVoteFor(Comment parametr)
        {
            // Same flow as liking news: authorization must succeed first.
            if (!await this.uiActionsSerivice.TryAuthAsync())
            {
                return;
            }

            // The vote is sent for the comment passed as the command parameter.
            var response = await this.socialService.VoteForCommentAsync(parametr);

            // Dialogs are now shown in UI interceptor
            if (!response.IsSuccess && !response.HasCustomDialog)
            {
                // Shows the response message as an error alert when the vote failed and no custom
                // dialog came with it.
                await this.uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);
            }
        }

        private Task OnExecutedShowProfile(User user)
        {
            // Opens the profile of the user passed as the command parameter.
            return this.uiFacadeService.ContentItemsNavigator.NavigateToProfileAsync(user);
        }

        private Task OnExecutedWriteComment()
        {
            // Pushes the write-comment screen with the current News and a callback set in the
            // initializer.
            return this.uiFacadeService.MainPageNavigator.PushScreenAsync<WriteCommentViewModel>(vm =>
            {
                // The callback only sets the flag. The reload happens in OnDidShow when this page
                // appears again.
                vm.OnCommentWritten = () => this.needReloadComments = true;
                vm.News = this.News;
            });
        }

        private void OnExecutedExpandComment(Comment comment)
        {
            // Toggles MaxLines: 4 becomes 0, and any other value, such as 0 or 2, becomes 4.
            comment.MaxLines = (comment.MaxLines == 4)
                ? 0
                : 4;

            // Tells the inflater this comment changed so its row is laid out again; skipped if the
            // inflater is not built yet.
            this.AllItemsCollection?.ItemUpdated(comment);
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Passed to CommentDataProvider. It sets the expand, profile and vote commands on the
        /// given comment, using the cached instances so all comments share them.
        /// </summary>
        private void InitComment(Comment comment)
        {
            comment.ExpandCommand = this.ExpandCommentCommand;
            comment.ProfileCommand = this.ShowProfileCommand;
            comment.VoteForCommand = this.VoteForCommand;
        }

        #endregion
    }
}
