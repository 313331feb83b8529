/*
 * Builds the promotion shown at the end of a single. BeginLoadPromotionData marks the model busy
 * and asks ReaderPromotionService to load; its callback, OnPromotionLoaded, shows either the next
 * single or a card for the series, wraps the related singles and picks up to three at random. Mix
 * re-samples the three from the same list. One pair of read and purchase commands is shared by
 * every promoted item. A purchase can continue straight into reading, which downloads content,
 * asks about the download and then hands the single to the caller's readNextSingle delegate.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using System;
using System.Windows.Input;
using EvdaLor.Services.Purchses;
using EvdaLor.DataModel;
using Single = EvdaLor.DataModel.Single;

namespace EvdaLor.ViewModels.Reader
{
    class ReaderPromotionViewModel : ObservableObject, IReaderPromotionViewModel
    {
        private readonly IUIFacadeService uiFacadeService;
        private readonly IUIActionsSerivice uiActionsSerivice;
        private readonly PurchaseFacadeService purchaseFacadeService;
        private readonly ReaderPromotionService promotionService;
        /// <summary>
        /// The random generator is seeded from the seconds elapsed in the current day.
        /// </summary>
        private readonly Random rnd = new Random((int)DateTime.Now.TimeOfDay.TotalSeconds);

        private int seriesId, singleId;
        private Func<PurchasedSingle, int, Task> readNextSingle;
        private List<PromotedSingleViewModel> allRelatedSingles;
        private ObservableCollection<PromotedSingleViewModel> relatedSingles;
        private PromotedSingleViewModel nextSingle;
        private PromotedSeriesViewModel currentSeries;
        private bool isBusy;

        public ReaderPromotionViewModel(IUIFacadeService uiFacadeService, IUIActionsSerivice uiActionsSerivice, PurchaseFacadeService purchaseFacadeService, ReaderPromotionService promotionService)
        {
            this.uiFacadeService = uiFacadeService;
            this.uiActionsSerivice = uiActionsSerivice;
            this.purchaseFacadeService = purchaseFacadeService;
            this.promotionService = promotionService;

            // These command instances are passed to every PromotedSingleViewModel, so all items
            // share their execute and can-execute logic.
            ReadCommand = new AsyncCommand<PromotedSingleViewModel>(OnExecutedRead, CanExecureRead);
            PurchaseSingleCommand = new AsyncCommand<PromotedSingleViewModel>(OnExecutedPurchaseSingle, CanExecutePurchaseSingle);
        }

        public void BeginLoadPromotionData(int seriesId, int singleId, Func<PurchasedSingle, int, Task> readSingle)
        {
            IsBusy = true;
            this.seriesId = seriesId;
            this.singleId = singleId;
            this.readNextSingle = readSingle;
            // The service takes the single id before the series id; IsBusy stays true until
            // OnPromotionLoaded runs.
            promotionService.BeginLoadPromotion(this.singleId, this.seriesId, OnPromotionLoaded);
        }

        public ObservableCollection<PromotedSingleViewModel> RelatedSingles
        {
            get => relatedSingles;
            set => SetProperty(ref relatedSingles, value);
        }

        public PromotedSingleViewModel NextSingle
        {
            get => nextSingle;
            set => SetProperty(ref nextSingle, value);
        }

        public void Mix()
        {
            // Before the first load completes, allRelatedSingles is null and this produces an
            // empty list.
            RelatedSingles = new ObservableCollection<PromotedSingleViewModel>(GetRandom(allRelatedSingles, 3));
        }

        public PromotedSeriesViewModel CurrentSeries
        {
            get => currentSeries;
            set => SetProperty(ref currentSeries, value);
        }

        public bool IsBusy
        {
            get => isBusy;
            set => SetProperty(ref isBusy, value);
        }

        public ICommand ReadCommand { get; }

        public ICommand PurchaseSingleCommand { get; }

        private async Task OnExecutedRead(PromotedSingleViewModel promotedSingle)
        {
            // Content download starts first; on failure an error is shown and the read stops.
            var isSuccess = await promotedSingle.Single.PurchasedSingle.StartDownloadContent();
            if (!isSuccess)
            {
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, AppResources.SingleContentError, AppResources.Ok, false);
                return;
            }

            // The caller's read delegate runs only if the user allows the download, and receives
            // the single's default series id.
            var allowDownload = await uiActionsSerivice.ShowDownloadDialogAsync();
            if (allowDownload)
                await readNextSingle(promotedSingle.Single.PurchasedSingle, promotedSingle.Single.DefaultSeriesId);
        }

        private bool CanExecureRead(PromotedSingleViewModel promotedSingle)
        {
            // Reading is offered only for singles that are already owned.
            return promotedSingle.Single.PurchasedSingle != null;
        }

        private async Task OnExecutedPurchaseSingle(PromotedSingleViewModel promotedSingle)
        {
            var response = await purchaseFacadeService.PurchaseSingleAsync(promotedSingle.Single, promotedSingle.Single.DefaultSeriesId);
            if (response.IsSuccess)
            {
                // Items listening to DataUpdated refresh so the read action becomes available once
                // the purchase succeeds.
                promotedSingle.RaiseReloadData();

                bool needRead = await uiFacadeService.DialogService.DisplayAlert(AppResources.ReaderPurchasedDialogTitle, AppResources.ReaderPurchasedDialogMessage, AppResources.ReaderPurchasedDialogYes, AppResources.ReaderPurchasedDialogNo, false);
                if(needRead)
                    await OnExecutedRead(promotedSingle);
            }
            else if (!response.HasCustomDialog)
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok, false);
        }

        private bool CanExecutePurchaseSingle(PromotedSingleViewModel promotedSingle)
        {
            // Purchase is offered only for unowned singles whose in-app product exists and is
            // enabled; a missing InApp counts as disabled.
            return promotedSingle.Single.PurchasedSingle == null && (promotedSingle.Single.InApp?.IsEnabled ?? false);
        }

        private void OnPromotionLoaded(Single single, Series series, List<Single> related, DateTime lastReleaseDate)
        {
            allRelatedSingles = related.Select(rel => new PromotedSingleViewModel(rel, ReadCommand, PurchaseSingleCommand)).ToList();

            // With no next single, the series card is built instead, so series must be non-null
            // here; it gets the stored notification state and the service setter that saves
            // changes.
            if (single == null)
            {
                NextSingle = null;
                CurrentSeries = new PromotedSeriesViewModel(series, promotionService.GetIsNotificationActive(series.Id), promotionService.SetIsNotificationActive, lastReleaseDate);
            }
            else
            {
                CurrentSeries = null;
                NextSingle = new PromotedSingleViewModel(single, ReadCommand, PurchaseSingleCommand);
            }

            RelatedSingles = new ObservableCollection<PromotedSingleViewModel>(GetRandom(allRelatedSingles, 3));
            IsBusy = false;
        }

        /// <summary>
        /// Returns an empty list for null, the source itself in its original order when it has
        /// count or fewer items, and otherwise count distinct items. Distinct indices are drawn at
        /// random and the set rejects repeats until enough are found, for example 3 of 10.
        /// </summary>
        private IEnumerable<T> GetRandom<T>(IReadOnlyList<T> source, int count)
        {
            if (source == null)
                return new List<T>();

            if (source.Count <= count)
                return source;

            var result = new List<T>();
            HashSet<int> set = new HashSet<int>();
            while (result.Count < count)
            {
                int i = rnd.Next(source.Count);
                if (set.Add(i))
                    result.Add(source[i]);
            }
            return result;
        }
    }

    /// <summary>
    /// Wraps one single with the shared commands; RaiseReloadData signals listeners that the
    /// single's state changed.
    /// </summary>
    public class PromotedSingleViewModel : ObservableObject
    {
        public PromotedSingleViewModel(Single single, ICommand readCommand, ICommand purchaseCommand)
        {
            Single = single;
            ReadCommand = readCommand;
            PurchaseCommand = purchaseCommand;
        }

        public Single Single { get; }

        public ICommand ReadCommand { get; }

        public ICommand PurchaseCommand { get; }

        public void RaiseReloadData()
        {
            DataUpdated?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler DataUpdated;
    }

    /// <summary>
    /// Exposes a series, its last release month and a notification toggle that saves each change
    /// through the supplied action.
    /// </summary>
    public class PromotedSeriesViewModel : ObservableObject
    {
        private readonly Action<int, bool> notifyChangedAction;
        private bool notifyOnNewSingles;

        public PromotedSeriesViewModel(Series series, bool notifyOnNewSingles, Action<int, bool> notifyChangedAction, DateTime lastReleaseDate)
        {
            this.notifyChangedAction = notifyChangedAction;
            this.notifyOnNewSingles = notifyOnNewSingles;
            this.Series = series;
            // The month and year are formatted with a leading space, using the current culture.
            LastReleaseDate = lastReleaseDate.ToString(" MMMM yyyy");
        }

        public Series Series { get; }

        public string LastReleaseDate { get; }

        public bool NotifyOnNewSingles
        {
            get => notifyOnNewSingles;
            set
            {
                // Assigning the current value does nothing, so the setter action is called only on
                // a real change, with the series id and the new value.
                if (value == notifyOnNewSingles)
                    return;
                notifyOnNewSingles = value;
                OnPropertyChanged(nameof(NotifyOnNewSingles));
                notifyChangedAction?.Invoke(Series.Id, value);
            }
        }
    }
}
