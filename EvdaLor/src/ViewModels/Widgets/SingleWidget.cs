/*
 * View model for one single shown as a widget. After its data loads, it looks up the series,
 * derives the in-series number and display names, and exposes commands to buy, read, download,
 * pause, delete and preview the single. The purchase, read, download, pause and delete handlers
 * first await TryAuthAsync and stop when it returns false. Read, download, pause and delete act on
 * PurchasedSingle and are enabled only when one exists; direct buying requires that none exists.
 * LocalizedSeriesId must be set before loading, because the series lookup and all number values
 * use it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Services;
using EvdaLor.Services.Purchses;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Reader;
using Xamarin.Forms;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using Single = EvdaLor.DataModel.Single;

namespace EvdaLor.ViewModels.Widgets
{
    internal class SingleWidget : Widget<Single>
    {
        private string inSeriesName;
        private string inReviewMessageName;
        private List<Single> foliantContents;
        /// <summary>
        /// The foliant contents start collapsed.
        /// </summary>
        private bool foliantContentsCollapsed = true;
        private int number;
        private string numberString;
        private bool isNew;

        private readonly PurchaseFacadeService purchaseFacadeService;
        private readonly IUIActionsSerivice uiActionsSerivice;
        private readonly IContentService contentService;

        private List<string> images;
        private bool isProcessing;

        public SingleWidget(ILayoutFactory layoutFactory, 
                            IUIFacadeService uiFacadeService, 
                            PurchaseFacadeService purchaseFacadeService,
                            IUIActionsSerivice uiActionsSerivice,
                            IContentService contentService) 
            : base(layoutFactory, uiFacadeService)
        {
            this.purchaseFacadeService = purchaseFacadeService;
            this.uiActionsSerivice = uiActionsSerivice;
            this.contentService = contentService;
        }

        /// <summary>
        /// Selects the series context for numbering, episode type, the series lookup and the
        /// reader. It is read during OnDataLoaded.
        /// </summary>
        public int LocalizedSeriesId { get; set; }

        public EpisodeType EpisodeType { get; private set; }

        public string InSeriesName
        {
            get { return this.inSeriesName; }
            set { this.SetProperty(ref this.inSeriesName, value); }
        }

        public string InReviewMessageName
        {
            get { return this.inReviewMessageName; }
            set { this.SetProperty(ref this.inReviewMessageName, value); }
        }

        public bool FoliantContentsCollapsed
        {
            get { return this.foliantContentsCollapsed; }
            set { this.SetProperty(ref this.foliantContentsCollapsed, value); }
        }

        public List<Single> FoliantContents
        {
            get { return this.foliantContents; }
            set { this.SetProperty(ref this.foliantContents, value); }
        }

        public ICommand ExpandFoliandContentsCommand { get; set; }

        public int Number
        {
            get { return this.number; }
            set { this.SetProperty(ref this.number, value); }
        }

        public string NumberString
        {
            get { return this.numberString; }
            set { this.SetProperty(ref this.numberString, value); }
        }

        /// <summary>
        /// Handed to the reader when it is opened.
        /// </summary>
        public Action ReloadReviews { get; set; }

        public int RecommenderStars { get; set; }

        public string RecommenderNick { get; set; }

        public string RecommenderAvatar { get; set; }

        public bool IsNew
        {
            get { return this.isNew; }
            set { this.SetProperty(ref this.isNew, value); }
        }

        public ShelfType ShelfType { get; set; }

        protected async override Task OnDataLoaded(Single newData)
        {
            // Registers the single for price updates on every load, including repeated LoadData
            // calls on a widget that is already loaded.
            this.purchaseFacadeService.RegisterSingleToUpdatePrice(newData);

            // The series lookup runs on the thread pool, so it does not block the calling thread.
            var series = await Task.Run(() => this.contentService.GetSeries(this.LocalizedSeriesId, true));
            this.NumberString = newData.GetInseriesNumberString(this.LocalizedSeriesId);
            this.Number = newData.GetInSeriesNumber(this.LocalizedSeriesId);
            this.EpisodeType = newData.GetEpisodeType(this.LocalizedSeriesId);

            // Picks the series line. With no series, it is the number string, or empty when that
            // equals the no-number resource. For a bubble series, it is the name, a space and the
            // number, or the name alone. Any other series shows the fixed ShopVision text.
            if (series == null)
            {
                this.InSeriesName = this.NumberString != AppResources.SingleNoNumber ? this.NumberString : string.Empty;
            }
            else if (series.IsBubble)
            {
                this.InSeriesName = this.NumberString != AppResources.SingleNoNumber ? string.Format("{0} ", series.Name) + this.NumberString : series.Name;
            }
            else
            {
                this.InSeriesName = AppResources.ShopVision;
            }

            // Review messages use the series line when the single has a number and fall back to
            // the single's own name otherwise. Data is the same object as newData here, because
            // LoadData sets Data before this hook runs.
            this.InReviewMessageName = this.NumberString != AppResources.SingleNoNumber ? this.InSeriesName : this.Data.Name;
            // The cover is the only image.
            this.Images = new List<string> { this.Data.Cover };
        }

        protected override Task OnExecutedNavigateToContent()
        {
            // Opens the single's screen with this widget as its Single.
            return this.UiFacadeService.MainPageNavigator.PushScreenAsync<SingleViewModel>(s => s.Single = this);
        }

        public List<string> Images
        {
            get { return this.images; }
            set { this.SetProperty(ref this.images, value); }
        }

        public string FilesSize
        {
            get
            {
                // Prefers the purchased copy's size, then the catalog size. It yields an empty
                // string when neither exists or Data is null.
                return this.Data?.PurchasedSingle?.DisplayFileSize ?? this.Data?.DisplayFileSize ?? string.Empty;
            }
        }

        public bool IsProcessing
        {
            get { return this.isProcessing; }
            set { this.SetProperty(ref this.isProcessing, value); }
        }

        private ICommand buyCommand;
        public ICommand BuyCommand
        {
            get
            {
                // Created once, on first access. On iOS, buying goes through the content screen by
                // reusing NavigateToContentCommand; on other platforms it buys directly, enabled
                // per CanExecuteBuy.
                return this.buyCommand ?? 
                       (this.buyCommand =
                           Device.OS == TargetPlatform.iOS
                               ? this.NavigateToContentCommand
                               : new AsyncCommand(this.OnExecutedBuy, this.CanExecuteBuy));
            }
        }

        private ICommand readCommand;
        public ICommand ReadCommand =>
            this.readCommand ?? (this.readCommand = new AsyncCommand(this.OnExecutedRead, this.CanExecuteRead));

        private ICommand downloadCommand;
        public ICommand DownloadCommand =>
           this.downloadCommand ?? (this.downloadCommand = new AsyncCommand(this.OnExecutedDownload, this.CanExecuteDownload));

        private ICommand deleteCommand;
        public ICommand DeleteCommand =>
           this.deleteCommand ?? (this.deleteCommand = new AsyncCommand(this.OnExecutedDelete, this.CanExecuteDelete));

        private ICommand pauseCommand;
        public ICommand PauseCommand =>
           this.pauseCommand ?? (this.pauseCommand = new AsyncCommand(this.OnExecutedPause, this.CanExecutePause));

        private ICommand showPreviewCommand;
        public ICommand ShowPreviewCommand =>
            this.showPreviewCommand ??
            (this.showPreviewCommand =
                new AsyncCommand(this.OnExecutedShowPreview));

        private Task OnExecutedShowPreview()
        {
            // Gallery images are read from Data when the modal is built.
            return this.UiFacadeService.ModalNavigator.PushModalAsync<SinglePreviewViewModel>(
                       vm => vm.Images = this.Data.GetImagesForGallery());
        }

        private async Task OnExecutedPause()
        {
            var isAuthenticated = await this.uiActionsSerivice.TryAuthAsync();
            if (!isAuthenticated)
            {
                return;
            }
            this.Data.PurchasedSingle.PauseDownload();
        }

        private bool CanExecutePause()
        {
            return this.Data?.PurchasedSingle != null;
        }

        private async Task OnExecutedDelete()
        {
            var isAuthenticated = await this.uiActionsSerivice.TryAuthAsync();
            if (!isAuthenticated)
            {
                return;
            }
            this.Data.PurchasedSingle.DropContent();
        }

        private bool CanExecuteDelete()
        {
            return this.Data?.PurchasedSingle != null;
        }

        private async Task OnExecutedDownload()
        {
            var isAuthenticated = await this.uiActionsSerivice.TryAuthAsync();
            if (!isAuthenticated)
            {
                return;
            }
            var isSuccess = await this.Data.PurchasedSingle.StartDownloadContent();
            if (!isSuccess)
            {
                await this.UiFacadeService.DialogService.DisplayAlert(
                    AppResources.Error,
                    AppResources.SingleContentError,
                    AppResources.Ok,
                    isModal: false);
            }
            // The download dialog is shown whether or not the start succeeded; after a failure, it
            // comes after the error alert.
            await this.uiActionsSerivice.ShowDownloadDialogAsync();
        }

        private bool CanExecuteDownload()
        {
            return this.Data?.PurchasedSingle != null;
        }

        private async Task OnExecutedRead()
        {
            var isAuthenticated = await this.uiActionsSerivice.TryAuthAsync();
            if (!isAuthenticated)
            {
                return;
            }
            // Reading starts a download first. On failure an alert is shown and the reader is not
            // opened.
            var isSuccess = await this.Data.PurchasedSingle.StartDownloadContent();
            if (!isSuccess)
            {
                await this.UiFacadeService.DialogService.DisplayAlert(
                    AppResources.Error,
                    AppResources.SingleContentError,
                    AppResources.Ok,
                    isModal: false);
            }
            else
            {
                // The reader opens only when the dialog returns true. It receives the purchased
                // single, the series context and the review reload callback.
                var needToStartReader = await this.uiActionsSerivice.ShowDownloadDialogAsync();
                if (needToStartReader)
                {
                    await this.UiFacadeService.ModalNavigator.PushModalAsync<ReaderViewModel>(
                        rvm => rvm.Initialize(
                            this.Data.PurchasedSingle,
                            this.LocalizedSeriesId,
                            this.ReloadReviews));
                }
            }
        }

        private bool CanExecuteRead()
        {
            return this.Data?.PurchasedSingle != null;
        }

        private async Task OnExecutedBuy()
        {
            try
            {
                var isAuthenticated = await this.uiActionsSerivice.TryAuthAsync();
                if (!isAuthenticated)
                {
                    return;
                }
                // Set only after authentication succeeds. The finally block clears it on every
                // exit, including the early return and any exception from the purchase.
                this.IsProcessing = true;
                var result = await this.purchaseFacadeService.PurchaseSingleAsync(this.Data, this.LocalizedSeriesId);
                // An alert with the result's message appears only for a failure for which the
                // purchase service has not shown its own dialog.
                if (!result.IsSuccess && !result.HasCustomDialog)
                {
                    await this.UiFacadeService.DialogService.DisplayAlert(AppResources.Error, result.Message, AppResources.Ok, isModal: false);
                }
            }
            finally
            {
                this.IsProcessing = false;
            }

        }
        private bool CanExecuteBuy()
        {
            // A missing InApp counts as not buyable, so buying needs both no purchased copy and an
            // enabled in-app item.
            var isBuyable = this.Data.InApp?.IsEnabled ?? false;
            return this.Data.PurchasedSingle == null && isBuyable;
        }
    }
}
