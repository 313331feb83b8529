/*
 * Backs a screen that shows one news item with its comments and lets the user post a comment with
 * a chosen badge, vote, open profiles, load more and pull to refresh. OnWillShow on first show
 * builds the ViewModelInflater that merges the news item and the comment list into one list.
 * OnDidShow then calls ReloadDataAysnc, which builds the badge row and loads the first page of
 * comments. IsBusy keeps reload, save and refresh from overlapping, and IsUpdating guards comment
 * fetches and show-more. Every fetched comment goes through InitComment so it carries this view
 * model's shared commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.Utils;
using Xamarin.Forms;

#pragma warning disable 1998

namespace EvdaLor.ViewModels.Main
{
    class WriteCommentViewModel : SubPageViewModel, IAuthRequest, IBadgeCollectionOwner, IListPageViewModel, IRefreshebleViewModel
    {
        /// <summary>
        /// Page size for comment fetches, used by the first load, by refresh and by each show-more
        /// step.
        /// </summary>
        public const int CommentsCount = 50;

        private DataModel.News news;
        private string fullText;
        private readonly IUIFacadeService uiFacadeService;
        private readonly ISocialService socialService;
        private readonly IThemeRepository themeRepository;
        private readonly IUserService userService;
        private bool isRefreshing;
        private ViewModelInflater allItemsCollection;
        private UICollection<ISelectableBadgeViewModel> currentBadges;
        private string avatarUrl;
        private ObservableCollection<Comment> comments;
        private string badgeUrl;

        /// <summary>
        /// This initializer bypasses the Badge setter, so BadgeUrl stays null until Badge is first
        /// assigned.
        /// </summary>
        private UserBadge badge = UserBadge.Empty;

        private ICommand showMoreCommand;
        private ICommand showProfileCommand;
        private ICommand voteForCommand;
        private ICommand saveCommand;
        private ICommand badgeCommand;
        private ICommand refreshCommand;
        /// <summary>
        /// Starts at MinValue so that the first refresh always passes the 10-second throttle.
        /// </summary>
        private DateTime lastRefreshTime = DateTime.MinValue;
        private ICommand expandCommentCommand;

        public WriteCommentViewModel(IUIFacadeService uiFacadeService, ISocialService socialService, IThemeRepository themeRepository, IUserService userService)
            : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.socialService = socialService;
            this.themeRepository = themeRepository;
            this.userService = userService;
        }

        public override void OnWillShow(bool isFirstTime)
        {
            if (isFirstTime)
            {
                // Keeps show-more disabled until ReloadComments finishes and clears IsUpdating.
                IsUpdating = true;

                // Must exist before Comments is ever assigned, because the Comments setter calls
                // NodeChanged on it.
                AllItemsCollection = new ViewModelInflater();
                AllItemsCollection.AddItem("News", () => News, null);
                AllItemsCollection.AddCollection("Comments", () => Comments);
                AllItemsCollection.Build();

                var my = this.userService.GetMyData();

                this.AvatarUrl = my.LargeAvatarUrl;
            }
        }

        public override async Task ReloadDataAysnc()
        {
            if (IsBusy)
            {
                return;
            }
            IsBusy = true;

            lastRefreshTime = DateTime.Now;

            // Runs only once. The first comment load sits inside this block, so later calls
            // rebuild neither badges nor comments.
            if (CurrentBadges == null)
            {
                var bages = await this.themeRepository.GetBagesAsync();
                // Keeps enabled badges, puts non-default ones first because false sorts before
                // true, then orders by Order and takes at most six. The badge equal to the current
                // Badge starts selected.
                var taken = new List<SelectableBadgeViewModel>(
                        bages.Where(b => b.IsEnabled).OrderBy(b => b.IsDefault).ThenBy(b => b.Order).Take(6)
                    .Select(b => new SelectableBadgeViewModel(b, this, true) { IsSelected = Badge == b }));

                // Pads the row to six slots. For example, four enabled badges get two inert Empty
                // placeholders, and the select button always ends up in seventh place.
                for (int i = taken.Count; i < 6; i++)
                {
                    taken.Add(new SelectableBadgeViewModel(UserBadge.Empty, null, false));
                }

                taken.Add(new SelectableBadgeViewModel(UserBadge.SelectButton, this, false));

                CurrentBadges = new UICollection<ISelectableBadgeViewModel>(taken);

                await ReloadComments(CommentsCount);
            }

            IsBusy = false;
        }

        /// <summary>
        /// Because this is async void, the caller does not await the reload.
        /// </summary>
        public override async void OnDidShow()
        {
            await ReloadDataAysnc();
        }

        public Action OnCommentWritten { get; set; }

        public DataModel.News News
        {
            get { return this.news; }
            set { SetProperty(ref this.news, value); }
        }

        /// <summary>
        /// If News or Comments is null, the lifted comparison yields false, so the button stays
        /// hidden.
        /// </summary>
        public bool ShowMoreVisibility => this.News?.CommentsCount > this.Comments?.Count;
        
        public string FullText
        {
            get { return this.fullText; }
            set { SetProperty(ref this.fullText, value); }
        }

        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { SetProperty(ref isRefreshing, value); }
        }

        public ViewModelInflater AllItemsCollection
        {
            get { return this.allItemsCollection; }
            set { SetProperty(ref this.allItemsCollection, value); }
        }

        public UICollection<ISelectableBadgeViewModel> CurrentBadges
        {
            get { return currentBadges; }
            set { SetProperty(ref currentBadges, value); }
        }

        public string AvatarUrl
        {
            get { return avatarUrl; }
            set { SetProperty(ref avatarUrl, value); }
        }

        public ObservableCollection<Comment> Comments
        {
            get
            {
                return this.comments;
            }
            set
            {
                // Reassigning the same instance returns early and skips the NodeChanged
                // notification.
                if (this.comments == value)
                {
                    return; 
                }

                SetProperty(ref this.comments, value);
                // Tells the inflated list that the whole Comments node was replaced.
                AllItemsCollection.NodeChanged("Comments");
            }
        }

        public UserBadge Badge
        {
            get { return badge; }
            set
            {
                SetProperty(ref badge, value);
                // Keeps BadgeUrl in step with the badge. Writing the badge field directly would
                // leave BadgeUrl stale.
                BadgeUrl = value.Url;
            }
        }

        public string BadgeUrl
        {
            get { return badgeUrl; }
            set { SetProperty(ref badgeUrl, value); }
        }

        public ICommand ShowMoreCommand => showMoreCommand ?? (showMoreCommand = new AsyncCommand(OnExecutedShowMore, CanExecuteShowMore));

        public ICommand ShowProfileCommand => showProfileCommand ?? (showProfileCommand = new AsyncCommand<User>(
                                                                         OnExecutedShowProfile));

        public ICommand VoteForCommand => voteForCommand ?? (voteForCommand = new AsyncCommand<Comment>(
                                                                    OnExecutedVoteFor));

        public ICommand SaveCommand => saveCommand ?? (saveCommand = new AsyncCommand(OnExecutedSave, CanExecuteSave));

        public ICommand BadgeCommand => badgeCommand ?? (badgeCommand = new AsyncCommand(
                                                                     OnExecutedBadge));

        public ICommand RefreshCommand => refreshCommand ?? (refreshCommand = new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh));

        public ICommand ExpandCommentCommand => expandCommentCommand ?? (expandCommentCommand = new SyncCommand<Comment>(OnExecutedExpandComment));
        
        void OnExecutedExpandComment(Comment comment)
        {
            // Toggles between 4 and 0. ItemUpdated then tells the inflated list that this item
            // changed.
            comment.MaxLines = comment.MaxLines == 4 ? 0 : 4;
            AllItemsCollection?.ItemUpdated(comment);
        }

        async Task OnExecutedRefresh()
        {
            // Reloads at most once per 10 seconds and never while busy. For example, a refresh 4
            // seconds after the last one takes the one-second delay path, and both paths clear
            // IsRefreshing.
            if (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10))
            {
                lastRefreshTime = DateTime.Now;
                await ReloadComments(CommentsCount);
            }
            else
            {
                await Task.Delay(1000);
            }
            IsRefreshing = false;
        }

        bool CanExecuteRefresh()
        {
            // On iOS the command is disabled during the throttle window. On other platforms it
            // stays enabled and OnExecutedRefresh applies the throttle instead.
            return Device.OS != TargetPlatform.iOS || (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10));
        }

        Task OnExecutedBadge()
        {
            return this.uiFacadeService.DialogService.DisplayDialogAsync<ChooseBageViewModel>(this.InitChooseBadgeDialog);
        }

        void InitChooseBadgeDialog(ChooseBageViewModel chooseBageViewModel)
        {
            // Re-marks selection so only the slot whose badge equals the chosen one is selected.
            // Slots whose badge is not enabled are left untouched.
            chooseBageViewModel.OnSelected = delegate(UserBadge b)
            {
                foreach (var cb in this.CurrentBadges.Where(cb => cb.Badge.IsEnabled))
                {
                    cb.IsSelected = cb.Badge == b;
                }

                this.Badge = b;
            };

            // Opens the dialog with the current badge preselected.
            chooseBageViewModel.SelectedBage = this.Badge;
        }

        async Task OnExecutedSave()
        {
            // The trimmed text is both validated and sent, so surrounding whitespace never reaches
            // the service.
            var text = FullText.Trim();

            // A validation failure shows its alert through CheckFields and returns before IsBusy
            // is set.
            if (IsBusy || !CheckFields(text))
                return;

            IsBusy = true;

            var comment = new Comment {Text = text, Badge = Badge};

            var response = await socialService.SendMyCommentAsync(News, comment);

            if (response.IsSuccess)
            {
                // Refetches from offset 0 with one more than currently shown, so the new comment
                // appears and loaded pages are kept. For example, 75 shown means 76 are fetched.
                await ReloadComments(Comments.Count + 1);
                FullText = string.Empty;
                uiFacadeService.ScreenManager.HideKeyboard();
                OnCommentWritten?.Invoke();
            }
            else if (!response.HasCustomDialog)
            {
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message,
                    AppResources.Ok);
            }

            // Reached on both success and failure, so the screen never stays busy after a send.
            IsBusy = false;
        }

        bool CanExecuteSave()
        {
            return !string.IsNullOrWhiteSpace(this.FullText);
        }
        
        async Task OnExecutedShowMore()
        {
            if (IsUpdating)
            {
                return;
            }
            IsUpdating = true;

            // Uses the current count as the offset to fetch the next page. With 50 loaded, it asks
            // for 50 more starting at 50, and the results are appended to the existing collection.
            var commentsResponse = await this.socialService.GetCommentsAsync(News, this.Comments.Count, CommentsCount, SortType.NewReview);

            // A null Data is treated as an empty page, so nothing is added.
            foreach (var comment in commentsResponse.Data ?? new List<Comment>())
            {
                InitComment(comment);
                Comments.Add(comment);
            }

            IsUpdating = false;
        }

        bool CanExecuteShowMore()
        {
            return !IsUpdating;
        }

        async Task OnExecutedVoteFor(Comment parametr)
        {
            var response = await this.socialService.VoteForCommentAsync(parametr);

            // Failures surface only when the service has not shown a dialog of its own.
            if (!response.IsSuccess && !response.HasCustomDialog)
            {
                await this.uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);
            }
        }

        Task OnExecutedShowProfile(User parametr)
        {
            return this.uiFacadeService.ContentItemsNavigator.NavigateToProfileAsync(parametr);
        }

        /// <summary>
        /// Replaces the whole collection instead of appending, which also fires NodeChanged through
        /// the Comments setter.
        /// </summary>
        async Task ReloadComments(int count)
        {
            IsUpdating = true;

            var commentsResponse = await this.socialService.GetCommentsAsync(News, 0, count, SortType.NewReview);

            // A null Data yields an empty list, so Comments is never set to null here.
            var data = commentsResponse.Data ?? new List<Comment>();

            foreach (var comment in data)
            {
                InitComment(comment);
            }

            Comments = new ObservableCollection<Comment>(data);            
            IsUpdating = false;
        }

        bool CheckFields(string text)
        {
            string message;
            // On failure CheckCommentText supplies the message to show. The alert is not awaited,
            // so false is returned immediately.
            if (InputValidator.CheckCommentText(text, out message))
            {
                return true;
            }

            uiFacadeService.DialogService.DisplayAlert(AppResources.Error, message, AppResources.Ok);
            return false;
        }

        /// <summary>
        /// Every comment shares the same lazily created command instances from this view model.
        /// </summary>
        private void InitComment(Comment comment)
        {
            comment.ExpandCommand = this.ExpandCommentCommand;
            comment.ProfileCommand = this.ShowProfileCommand;
            comment.VoteForCommand = this.VoteForCommand;
        }
    }
}
