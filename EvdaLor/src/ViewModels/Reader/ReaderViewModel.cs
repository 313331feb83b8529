using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Behaviors;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Models.Reader;
using EvdaLor.Models.Reader.ComicsMath;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.ViewModels.Main;
using ComicsReader = EvdaLor.Models.Reader.Reader;

namespace EvdaLor.ViewModels.Reader
{
    /// <summary>
    /// The comic reader: opens a purchased single at the progress the server holds, moves frame by
    /// frame or page by page, zooms, finds hidden objects, and saves the progress as the user
    /// reads. After the last page it shows the review panel and the promotion.
    /// </summary>
    internal class ReaderViewModel : ViewModelBase, IBackButtonHandler
    {
        private readonly IUIFacadeService uiFacadeService;
        private readonly IPrivateContentService contentService;
        private readonly IPageCommentService commentService;
        private readonly ReaderPromotionViewModel promotion;
        private readonly PageCommentViewModel comments;

        private PurchasedSingle single;
        private int seriesId;
        private Action reloadReviews;
        private IReader reader;
        private DisplayState state;
        private IReaderPromotionViewModel shownPromotion;
        private bool isMenuVisible;
        private bool isReview;
        private bool reviewShown;
        private string comicsNumber;
        private string comicsName;
        private string commentCount;
        private List<PageComment> pageComments;
        private PageCommentViewModel pageCommentsViewModel;

        public ReaderViewModel(IUIFacadeService uiFacadeService, IPrivateContentService contentService, IPageCommentService commentService,
            ReaderPromotionViewModel promotion, PageCommentViewModel comments, WriteReviewViewModel review)
        {
            this.uiFacadeService = uiFacadeService;
            this.contentService = contentService;
            this.commentService = commentService;
            this.promotion = promotion;
            this.comments = comments;
            Review = review;
            Review.FromReader = true;
            Review.SetSkipAction(() => IsReview = false);
            ReviewDelegate = new ReviewVisibilityDelegate(review);
            comments.SetBackTask(CloseCommentsAsync);

            TapCommand = new SyncCommand<CanvasPoint>(OnExecutedTap, p => reader != null);
            DoubleTapCommand = new SyncCommand<CanvasPoint>(OnExecutedDoubleTap, p => reader != null);
            MenuCommand = new AsyncCommand(OnExecutedMenu);
            WritePageReviewCommand = new SyncCommand(OnExecutedWritePageReview);
            BackCommand = new AsyncCommand(() => uiFacadeService.ModalNavigator.PopModalAsync());
        }

        /// <summary>
        /// Set before the reader is shown; the comic opens on the following ReloadDataAysnc.
        /// reloadReviews runs when a review written here is saved.
        /// </summary>
        public void Initialize(PurchasedSingle purchasedSingle, int localizedSeriesId, Action reloadReviews)
        {
            single = purchasedSingle;
            seriesId = localizedSeriesId;
            this.reloadReviews = reloadReviews;
        }

        #region Properties

        public DisplayState State
        {
            get { return state; }
            private set
            {
                var oldCanvas = state?.CurrentCanvas;
                if (SetProperty(ref state, value))
                {
                    OnPropertyChanged(nameof(PagesInfoString));
                    // Page comments are counted per page, so a new page drops the old count.
                    if (value?.CurrentCanvas != oldCanvas)
                    {
                        pageComments = null;
                        CommentCount = null;
                    }
                }
            }
        }

        public string LoadingMessage => AppResources.Loading;

        /// <summary>
        /// Shown over the pages once the last page is passed; null while reading.
        /// </summary>
        public IReaderPromotionViewModel Promotion
        {
            get { return shownPromotion; }
            private set { SetProperty(ref shownPromotion, value); }
        }

        public string PagesInfoString => reader == null
            ? string.Empty
            : string.Format("{0} / {1}", reader.PageNumber, reader.State.TotalPages);

        public string ComicsNumber
        {
            get { return comicsNumber; }
            private set { SetProperty(ref comicsNumber, value); }
        }

        public string ComicsName
        {
            get { return comicsName; }
            private set { SetProperty(ref comicsName, value); }
        }

        public bool IsTopMenuVisible => isMenuVisible;

        public bool IsBottomMenuVisible => isMenuVisible;

        public bool CommentsCounterVisibility => isMenuVisible;

        /// <summary>
        /// Null while the comments of the current page are loading.
        /// </summary>
        public string CommentCount
        {
            get { return commentCount; }
            private set { SetProperty(ref commentCount, value); }
        }

        /// <summary>
        /// The page comments panel; the page shows it while this is not null.
        /// </summary>
        public PageCommentViewModel PageCommentsViewModel
        {
            get { return pageCommentsViewModel; }
            private set { SetProperty(ref pageCommentsViewModel, value); }
        }

        public WriteReviewViewModel Review { get; }

        public bool IsReview
        {
            get { return isReview; }
            private set { SetProperty(ref isReview, value); }
        }

        public VisibilityBehaviourDelegate ReviewDelegate { get; }

        public ICommand TapCommand { get; }

        public ICommand DoubleTapCommand { get; }

        public ICommand MenuCommand { get; }

        public ICommand WritePageReviewCommand { get; }

        public ICommand BackCommand { get; }

        #endregion

        #region Lifecycle

        public override void OnDidShow()
        {
            base.OnDidShow();

            uiFacadeService.ScreenManager.UnlockOrientation();
            uiFacadeService.ScreenManager.HideCarrier();
            uiFacadeService.ScreenManager.SetScreenshotEnabled(false);
        }

        /// <summary>
        /// Opens the comic the first time only; later reloads (after a modal above is closed)
        /// keep the place.
        /// </summary>
        public override Task ReloadDataAysnc()
        {
            return reader == null && single != null ? OpenAsync() : Task.FromResult(true);
        }

        public override void OnWillClose()
        {
            SaveState();
            Detach();
            base.OnWillClose();
        }

        public bool BackButtonPressed()
        {
            if (PageCommentsViewModel != null)
            {
                PageCommentsViewModel = null;
            }
            else if (IsReview)
            {
                IsReview = false;
            }
            else
            {
                uiFacadeService.ModalNavigator.PopModalAsync();
            }
            return true;
        }

        #endregion

        #region Opening

        private async Task OpenAsync()
        {
            IsBusy = true;
            try
            {
                ComicsName = single.Single.Name;
                ComicsNumber = single.Single.GetInseriesNumberString(seriesId);

                // The server's progress, with this device's page and zoom modes over it.
                var readingState = await contentService.LoadStateAsync(single.SingleId);
                readingState.TotalPages = single.Pages.Sum(p => p.PagesCount > 0 ? p.PagesCount : 1);

                reader = new ComicsReader(single, readingState);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                IsBusy = false;
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, AppResources.SingleContentError, AppResources.Ok);
                await uiFacadeService.ModalNavigator.PopModalAsync();
                return;
            }

            reader.StateChanged += OnReaderStateChanged;
            reader.IsLoadingChanged += OnReaderLoadingChanged;
            State = reader.Display;
            IsBusy = !reader.Display.CurrentCanvas.IsDownloaded;

            promotion.BeginLoadPromotionData(seriesId, single.SingleId, ReadSingleAsync);
            Review.SetupForSingleReview(ComicsName, ComicsNumber, seriesId, single.SingleId, OnReviewSaved);
            SaveState();
        }

        /// <summary>
        /// The promotion's read button: the reader goes on with the next single in place.
        /// </summary>
        private Task ReadSingleAsync(PurchasedSingle next, int nextSeriesId)
        {
            SaveState();
            Detach();
            Promotion = null;
            IsReview = false;
            reviewShown = false;
            SetMenuVisible(false);
            Initialize(next, nextSeriesId, reloadReviews);
            return OpenAsync();
        }

        private void Detach()
        {
            if (reader != null)
            {
                reader.StateChanged -= OnReaderStateChanged;
                reader.IsLoadingChanged -= OnReaderLoadingChanged;
                reader = null;
            }
        }

        private void OnReaderStateChanged(object sender, DisplayState display)
        {
            State = display;
        }

        private void OnReaderLoadingChanged(object sender, bool isLoading)
        {
            IsBusy = isLoading;
        }

        #endregion

        #region Reading

        /// <summary>
        /// A fling comes with no canvas point (NaN) and DisplayX 1 for forward. A tap on a hidden
        /// object takes it; otherwise the left and right thirds of the screen move back and
        /// forward, and the middle shows or hides the menus.
        /// </summary>
        private void OnExecutedTap(CanvasPoint point)
        {
            if (float.IsNaN(point.CanvasX))
            {
                Move(point.DisplayX > 0.5f);
                return;
            }

            var hiddenObject = Promotion == null ? reader.GetHiddenObjectOrNull(point.CanvasX, point.CanvasY) : null;
            if (hiddenObject != null)
            {
                TakeHiddenObject(hiddenObject);
            }
            else if (point.DisplayX < 1f / 3)
            {
                Move(false);
            }
            else if (point.DisplayX > 2f / 3)
            {
                Move(true);
            }
            else
            {
                SetMenuVisible(!isMenuVisible);
            }
        }

        private void Move(bool forward)
        {
            SetMenuVisible(false);
            if (Promotion != null)
            {
                // Going back from the promotion returns to the last page.
                if (!forward)
                {
                    Promotion = null;
                    IsReview = false;
                }
                return;
            }

            if (forward ? reader.GoNext() : reader.GoBack())
            {
                SaveState();
            }
            else if (forward)
            {
                ShowEnd();
            }
        }

        /// <summary>
        /// After the last page: the promotion, and the review panel the first time.
        /// </summary>
        private void ShowEnd()
        {
            promotion.Mix();
            Promotion = promotion;
            if (!reviewShown)
            {
                reviewShown = true;
                IsReview = true;
            }
        }

        private void OnExecutedDoubleTap(CanvasPoint point)
        {
            if (float.IsNaN(point.CanvasX) || Promotion != null)
            {
                return;
            }
            var mode = reader.ZoomMode == ReaderReadMode.Focused ? ReaderReadMode.Overview : ReaderReadMode.Focused;
            if (reader.ChangeMode(mode, point.CanvasX, point.CanvasY))
            {
                SaveState();
            }
        }

        /// <summary>
        /// Marks the object found here and on the server, and plays its reveal.
        /// </summary>
        private void TakeHiddenObject(HiddenObject hiddenObject)
        {
            hiddenObject.WasFound = true;
            State = new DisplayState(reader.Display, hiddenObject);
            Task.Run(() => contentService.UpdateHiddenObject(hiddenObject, isConsumedNow: true))
                .ContinueWith(t => Logger.Error(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Stores the place and the modes, and sends the progress to the server.
        /// </summary>
        private void SaveState()
        {
            if (reader == null)
            {
                return;
            }
            reader.State.Mode = GetReadingMode();
            try
            {
                contentService.SaveStateAsync(single.SingleId, reader.State)
                    .ContinueWith(t => Logger.Error(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        private GeneralReadingMode GetReadingMode()
        {
            if (reader.ZoomMode == ReaderReadMode.Focused)
            {
                return GeneralReadingMode.Focused;
            }
            return reader.PageMode == ReaderPageMode.Centrefold ? GeneralReadingMode.Centrefold : GeneralReadingMode.Page;
        }

        #endregion

        #region Menu and comments

        private void SetMenuVisible(bool visible)
        {
            if (isMenuVisible == visible)
            {
                return;
            }
            isMenuVisible = visible;
            OnPropertyChanged(nameof(IsTopMenuVisible));
            OnPropertyChanged(nameof(IsBottomMenuVisible));
            OnPropertyChanged(nameof(CommentsCounterVisibility));
            if (visible && pageComments == null)
            {
                LoadPageComments();
            }
        }

        /// <summary>
        /// Loads the current page's comments for the counter; they are handed to the comments
        /// panel when it opens.
        /// </summary>
        private async void LoadPageComments()
        {
            var canvas = State.CurrentCanvas;
            CommentCount = null;
            var response = await commentService.GetPageCommentsAsync(single.SingleId, canvas.PageNumbers);
            if (State?.CurrentCanvas != canvas)
            {
                return;
            }
            if (response.IsSuccess)
            {
                pageComments = response.Data;
                CommentCount = pageComments.Count.ToString();
            }
            else
            {
                CommentCount = string.Empty;
            }
        }

        /// <summary>
        /// The reader settings dialog: page, centrefold or frame by frame.
        /// </summary>
        private async Task OnExecutedMenu()
        {
            if (reader == null)
            {
                return;
            }
            var dialog = await uiFacadeService.DialogService.DisplayDialogAsync<ReaderSettingsViewModel>(vm => vm.Mode = GetReadingMode());
            if (reader == null || dialog.Mode == GetReadingMode())
            {
                return;
            }
            if (dialog.Mode != GeneralReadingMode.Focused)
            {
                reader.ChangeMode(dialog.Mode == GeneralReadingMode.Centrefold ? ReaderPageMode.Centrefold : ReaderPageMode.Page);
            }
            reader.ChangeMode(dialog.Mode == GeneralReadingMode.Focused ? ReaderReadMode.Focused : ReaderReadMode.Overview, 0, 0);
            SaveState();
        }

        private void OnExecutedWritePageReview()
        {
            if (reader == null)
            {
                return;
            }
            var pages = State.GetPageNumbers();
            comments.Setup(pageComments, single.SingleId, seriesId, pages[0], pages, count => CommentCount = count.ToString());
            SetMenuVisible(false);
            PageCommentsViewModel = comments;
        }

        private Task CloseCommentsAsync()
        {
            PageCommentsViewModel = null;
            return Task.FromResult(true);
        }

        private void OnReviewSaved()
        {
            IsReview = false;
            reloadReviews?.Invoke();
        }

        #endregion

        /// <summary>
        /// The review panel is no page of its own, so its show and hide reach its view model
        /// through the panel's visibility behaviour.
        /// </summary>
        private class ReviewVisibilityDelegate : VisibilityBehaviourDelegate
        {
            private readonly WriteReviewViewModel review;
            private bool wasShown;

            public ReviewVisibilityDelegate(WriteReviewViewModel review)
            {
                this.review = review;
            }

            public override void OnWillShow()
            {
                review.OnWillShow(!wasShown);
                wasShown = true;
            }

            public override void OnDidShow()
            {
                review.OnDidShow();
            }

            public override void OnWillHide()
            {
                review.OnWillHide();
            }

            public override void OnDidHide()
            {
                review.OnDidHide();
            }
        }
    }
}
