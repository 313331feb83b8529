/*
 * Backs a page's comment list, its comment composer and, when opened from one comment, a preview
 * of that page's image. Setup either supplies comments up front or leaves the collection null.
 * OnWillShow wires fakeRow, pageViewModel and collection into a ViewModelInflater on the first
 * show. ReloadDataAysnc rebuilds the seven-slot badge strip and fetches comments whenever
 * NeedReload reports no collection or a failed request. OnDidHide drops the collection so the next
 * reload fetches again, and a successful save inserts the new comment at the top and reports the
 * new count through the Setup callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Reader
{
    class PageCommentViewModel : SubPageViewModel, IRefreshebleViewModel, IListPageViewModel, IBadgeCollectionOwner
    {
        private readonly IUIFacadeService uiFacadeService;
        private readonly IPageCommentService commentService;
        private readonly IUserService userService;
        private readonly IThemeRepository themeRepository;
        private readonly ILoader loader;

        private int single, series, page;
        private int[] pages;
        private PageViewModel pageViewModel;
        private Func<Task> backFask;

        private ObservableCollection<object> collection;
        private object fakeRow = new object();
        private List<PageComment> allComments;
        private Action<int> updateCommentsCount;
        private string text;
        private bool isValid;
        private string charsText;
        private UICollection<ISelectableBadgeViewModel> currentBadges;
        private string avatarUrl;
        private string badgeUrl;
        private UserBadge badge = UserBadge.Empty;
        private ICommand saveCommand;
        private ICommand expandCommentCommand;
        private ICommand badgeCommand;

        public PageCommentViewModel(IUIFacadeService uiFacadeService, IPageCommentService commentService, IUserService userService, IThemeRepository themeRepository)
            : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.commentService = commentService;
            this.userService = userService;
            this.themeRepository = themeRepository;
            // The loader is created in the Loading state and given ReloadDataAysnc as its reload
            // callback.
            loader = new DefaultLoader();
            loader.State = LoaderState.Loading;
            loader.Initialize(null, null, ReloadDataAysnc);

            // Going through the setter fills CharsText with "0/180" and sets IsValid to false
            // before any input.
            Text = string.Empty;
        }

        public override async Task ReloadDataAysnc()
        {
            // Enabled badges are sorted with non-default ones first (false orders before true),
            // then by Order, and the first six are kept.
            var topBadges = await themeRepository.GetBagesAsync();
            var result = new List<SelectableBadgeViewModel>(topBadges
                .Where(b => b.IsEnabled)
                .OrderBy(b => b.IsDefault)
                .ThenBy(b => b.Order)
                .Take(6)
                .Select(b => new SelectableBadgeViewModel(b, this, true)
                {
                    IsSelected = Badge == b
                }));
            // Disabled empty placeholders pad the strip to six, and the select button is always
            // appended, so the strip always has seven entries; with 4 enabled badges that is 4 + 2
            // placeholders + 1 button.
            for (int i = result.Count; i < 6; i++)
                result.Add(new SelectableBadgeViewModel(UserBadge.Empty, null, false));
            result.Add(new SelectableBadgeViewModel(UserBadge.SelectButton, this, false));
            
            CurrentBadges = new UICollection<ISelectableBadgeViewModel>(result);

            // Comments are fetched only when no collection exists, that is, on first load without
            // comments passed to Setup or after OnDidHide cleared it, or after a failed request.
            if (NeedReload())
            {
                // While the request runs, the list shows only the loader; GetCollection() with no
                // comments also reports a count of 0.
                collection = GetCollection();
                loader.State = LoaderState.Loading;
                collection.Add(loader);
                AllItemsCollection.NodeChanged(nameof(collection));

                // The request is keyed by the single id and the pages array; series is not sent
                // here.
                var resp = await commentService.GetPageCommentsAsync(single, pages);
                if (resp.IsSuccess)
                {
                    collection = GetCollection(resp.Data);
                    // An empty result leaves the loader visible in the NoOneItem state; otherwise it
                    // stays in the list as Completed.
                    loader.State = collection.Count == 0 ? LoaderState.NoOneItem : LoaderState.Completed;
                    collection.Add(loader);
                    AllItemsCollection.NodeChanged(nameof(collection));
                }
                else
                {
                    // The loading collection is kept, and the NetworkError state makes NeedReload
                    // true so the next reload fetches again.
                    loader.State = LoaderState.NetworkError;
                }
            }
        }

        public override void OnWillShow(bool isFirstTime)
        {
            base.OnWillShow(isFirstTime);

            if (isFirstTime)
            {
                // The providers are lambdas that read the current fields, so each reassignment of
                // collection is followed by NodeChanged to make the inflater pick it up.
                AllItemsCollection = new ViewModelInflater();
                AllItemsCollection.AddItem("fakeRow", () => fakeRow);
                AllItemsCollection.AddItem("pageViewModel", () => pageViewModel);
                AllItemsCollection.AddCollection("collection", () => collection);
                AllItemsCollection.Build();

                var data = userService.GetMyData();
                AvatarUrl = data.LargeAvatarUrl;
            }
        }

        public override void OnWillHide()
        {
            base.OnWillHide();
            uiFacadeService.ScreenManager.HideKeyboard();
        }

        public override void OnDidHide()
        {
            // Clearing the collection before base.OnDidHide makes NeedReload true, so comments are
            // fetched again on the next reload.
            collection = null;
            AllItemsCollection.NodeChanged(nameof(collection));
            base.OnDidHide();
        }

        public override void OnWillClose()
        {
            pageViewModel?.Dispose();
            base.OnWillClose();
        }

        public void SetBackTask(Func<Task> task)
        {
            backFask = task;
        }

        protected override Task OnExecutedBack()
        {
            return backFask();
        }

        /// <summary>
        /// Passing comments builds the list immediately (marking them viewed); passing null defers
        /// loading to ReloadDataAysnc. Without pageNumbers, pages holds just pageNumber.
        /// </summary>
        public void Setup(List<PageComment> comments, int singleId, int seriesId, int pageNumber, int[] pageNumbers = null, Action<int> updateCount = null)
        {
            if (comments != null)
            {
                allComments = comments;
                collection = GetCollection(comments);
                loader.State = collection.Count > 0 ? LoaderState.Completed : LoaderState.NoOneItem;
                collection.Add(loader);
            }
            else
                collection = null;
            updateCommentsCount = updateCount;
            single = singleId;
            series = seriesId;
            page = pageNumber;
            pages = pageNumbers ?? new int[] { pageNumber };
        }

        /// <summary>
        /// Single-comment mode: fakeRow becomes null and a page preview is created, while
        /// collection is left untouched for ReloadDataAysnc to fill.
        /// </summary>
        public void Setup(PageComment comment, Func<Task<Response<byte[]>>> getImage)
        {
            single = comment.SingleId;
            series = comment.SeriesId;
            page = comment.PageNumber;
            pages = new int[] { comment.PageNumber };
            fakeRow = null;

            pageViewModel = new PageViewModel(getImage);
        }

        #region Properties

        public string Text
        {
            get => text;
            set
            {
                SetProperty(ref text, value);
                // CharsText counts raw characters, including spaces, against the 180 limit.
                CharsText = $"{text?.Length ?? 0}/180";
                // Input is valid only if it has non-whitespace content and is at most 180
                // characters; "  " shows 2/180 but is invalid, and 181 characters are invalid.
                IsValid = text != null
                          && text.Trim().Length > 0
                          && text.Length <= 180;
            }
        }

        public bool IsValid
        {
            get => isValid;
            set => SetProperty(ref isValid, value);
        }

        public string CharsText
        {
            get => charsText;
            set => SetProperty(ref charsText, value);
        }

        public bool IsRefreshing { get; set; }
        public ViewModelInflater AllItemsCollection { get; private set; }

        public UICollection<ISelectableBadgeViewModel> CurrentBadges
        {
            get => currentBadges;
            set => SetProperty(ref currentBadges, value);
        }

        public string AvatarUrl
        {
            get => avatarUrl;
            set => SetProperty(ref avatarUrl, value);
        }

        public UserBadge Badge
        {
            get => badge;
            set
            {
                SetProperty(ref badge, value);
                // BadgeUrl follows the badge, so Badge must never be set to null.
                BadgeUrl = value.Url;
            }
        }

        public string BadgeUrl
        {
            get => badgeUrl;
            set => SetProperty(ref badgeUrl, value);
        }

        #endregion

        #region Commands

        public ICommand RefreshCommand { get; }

        /// <summary>
        /// The save command is created on first access and is enabled by IsValid.
        /// </summary>
        public ICommand SaveCommand => saveCommand ?? (saveCommand = new AsyncCommand(OnExecutedSave, CanExecuteSave));

        public ICommand ExpandCommentCommand => expandCommentCommand ?? (expandCommentCommand =
                                                    new SyncCommand<PageComment>(OnExecutedExpandComment));

        public ICommand BadgeCommand => badgeCommand ?? (badgeCommand = new AsyncCommand(OnExecutedBadge));

        #endregion

        #region Command execution

        private void OnExecutedExpandComment(PageComment comment)
        {
            // Toggles between 4 and 0; any other value becomes 4. ItemUpdated then tells the
            // inflater to redraw that row.
            comment.MaxLines = comment.MaxLines == 4 ? 0 : 4;
            AllItemsCollection?.ItemUpdated(comment);
        }

        private Task OnExecutedBadge()
        {
            return uiFacadeService.DialogService.DisplayDialogAsync<ChooseBageViewModel>(InitChooseBadgeDialog);
        }

        private void InitChooseBadgeDialog(ChooseBageViewModel chooseBageViewModel)
        {
            // On selection, only enabled strip entries have their flags updated, each being
            // selected exactly when it matches the chosen badge, and then Badge is set.
            chooseBageViewModel.OnSelected = badge =>
            {
                foreach (var cb in CurrentBadges.Where(cb => cb.Badge.IsEnabled))
                    cb.IsSelected = cb.Badge == badge;
                Badge = badge;
            };
            chooseBageViewModel.SelectedBage = Badge;
        }

        private async Task OnExecutedSave()
        {
            // The comment is posted with the current text and the Id of the selected badge.
            var resp = await commentService.WriteComment(series, single, page, Text, Badge.Id);
            if (resp.IsSuccess)
            {
                // Clearing Text also resets CharsText and makes IsValid false.
                Text = string.Empty;
                uiFacadeService.ScreenManager.HideKeyboard();

                allComments?.Insert(0, resp.Data);
                collection.Insert(0, resp.Data);
                // The loader row is excluded, so 3 comments plus the loader become 4 comments plus
                // the loader, and 4 is reported.
                updateCommentsCount?.Invoke(collection.Count(i => !(i is ILoader)));
            }
            else
            {
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, resp.Message, AppResources.Ok, false);
            }
        }

        private bool CanExecuteSave()
        {
            return IsValid;
        }

        #endregion

        private bool NeedReload()
        {
            return collection == null || loader.State == LoaderState.NetworkError;
        }

        /// <summary>
        /// Without comments this returns an empty collection and reports 0. With comments it
        /// mutates each one in place, giving it the expand command and a 4-line limit, starts
        /// MarkAsViewedAsync without awaiting it and reports the count.
        /// </summary>
        private ObservableCollection<object> GetCollection(IList<PageComment> comments = null)
        {
            if (comments == null)
            {
                updateCommentsCount?.Invoke(0);
                return new ObservableCollection<object>();
            }

            foreach (var comment in comments)
            {
                comment.ExpandCommand = ExpandCommentCommand;
                comment.MaxLines = 4;
            }
            var result = new ObservableCollection<object>(comments);
            commentService.MarkAsViewedAsync(comments);
            updateCommentsCount?.Invoke(result.Count);
            return result;
        }


        /// <summary>
        /// Loads the page image at most once per instance; LoadFinished reports whether the
        /// response succeeded.
        /// </summary>
        public class PageViewModel : IDisposable
        {
            private readonly Func<Task<Response<byte[]>>> getImage;
            private Task<Response<byte[]>> task;

            public bool IsLoaded { get; private set; }

            public PageViewModel(Func<Task<Response<byte[]>>> getImage)
            {
                this.getImage = getImage;
            }

            public void RequestImage()
            {
                // Later calls reuse the first task, so getImage runs only once.
                if (task == null)
                {
                    task = getImage();
                    task.ContinueWith(t =>
                    {
                        IsLoaded = t.Result.IsSuccess;
                        LoadFinished?.Invoke(this, IsLoaded);
                    });
                }
            }

            public event EventHandler<bool> LoadFinished;

            public byte[] GetArray()
            {
                // Reading Result blocks until the task finishes, so this should be called after
                // LoadFinished. It returns null if no request was made.
                return task?.Result?.Data;
            }

            public void Dispose()
            {
                // The task reference is cleared only after the pending request completes, not at
                // once.
                task?.ContinueWith(t => task = null);
            }
        }
    }
}
