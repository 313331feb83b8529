/*
 * Backs a screen where the user writes or edits a review, with a star rating, text and an optional
 * badge, for a series, a single within it, or a page. A setup method first stores the target ids,
 * any existing review and a success callback. OnWillShow loads the avatar, and OnDidShow fetches
 * the user's existing review if none was passed, then builds the badge strip once. SaveCommand
 * checks the rating and text, sends a Review built from the current fields, and on success runs
 * the callback. The badge dialog's selection callback keeps Badge and the strip's selection flags
 * in step.
 */
using System;
using System.Collections.Generic;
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
using SyncCommand = EvdaLor.Mvvm.SyncCommand;

namespace EvdaLor.ViewModels.Main
{
    internal class WriteReviewViewModel : SubPageViewModel, IAuthRequest, IBadgeCollectionOwner
    {
        private int seriesId;
        private int? singleId;
        private int? pageNumber;
        private Action onSuccess;
        /// <summary>
        /// The review passed in or fetched in OnDidShow; OnExecutedSave replaces it with the one it
        /// sends.
        /// </summary>
        private Review review;
        /// <summary>
        /// SkipCommand can execute only while this is set.
        /// </summary>
        private Action skipAction;

        private readonly IUIFacadeService uiFacadeService;
        private readonly ISocialService socialService;
        private readonly IUserService userService;
        private readonly IThemeRepository themeRepository;

        public WriteReviewViewModel(IUIFacadeService uiFacadeService, ISocialService socialService, IUserService userService, IThemeRepository themeRepository, ChooseBageViewModel chooseBageViewModel) : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.socialService = socialService;
            this.userService = userService;
            this.themeRepository = themeRepository;
            // Stores the injected badge-chooser view model for binding; the chooser shown by
            // OnExecutedBadge is set up through InitChooseBadgeDialog.
            Dialog = chooseBageViewModel;
        }

        public bool FromReader { get; set; }

        /// <summary>
        /// Unlike the SetupFor methods, this leaves pageNumber as it was and only fills names that
        /// are given.
        /// </summary>
        public void SetData(string itemTitle, string inSeriesNumber, int localizedSeriesId, int? localizedSingleId,
			Action onSuccess = null, Review myReview = null)
        {
            // Tests the current backing field, not itemTitle, so an ItemName already set is never
            // overwritten here.
            if (string.IsNullOrWhiteSpace(itemName))
            {
                ItemName = itemTitle;
            }
            // A blank inSeriesNumber keeps the previous InSeriesName instead of clearing it.
            if (!string.IsNullOrWhiteSpace(inSeriesNumber))
            {
                InSeriesName = inSeriesNumber;
            }
            review = myReview;
            this.onSuccess = onSuccess;
            seriesId = localizedSeriesId;
            singleId = localizedSingleId;
        }

        public void SetSkipAction(Action action)
        {
            skipAction = action;
        }

        /// <summary>
        /// Clears InSeriesName, singleId and pageNumber so no state is left from an earlier single
        /// or page setup.
        /// </summary>
        public void SetupForSeriesReview(string seriesName, int localizedSeriesId,
            Action onSuccess = null, Review myReview = null)
        {
            ItemName = seriesName;
            InSeriesName = null;
            review = myReview;
            this.onSuccess = onSuccess;
            seriesId = localizedSeriesId;
            singleId = null;
            pageNumber = null;
        }

        public void SetupForSingleReview(string seriesName, string inSeriesNumber, int localizedSeriesId, int localizedSingleId,
            Action onSuccess = null, Review myReview = null)
        {
            ItemName = seriesName;
            InSeriesName = inSeriesNumber;
            review = myReview;
            this.onSuccess = onSuccess;
            seriesId = localizedSeriesId;
            singleId = localizedSingleId;
            pageNumber = null;
        }

        /// <summary>
        /// Page reviews show no item or series name, so both are cleared.
        /// </summary>
        public void SetupForPageReview(int localizedSeriesId, int localizedSingleId, int pageNumber, Action onSuccess = null, Review myReview = null)
        {
            ItemName = null;
            InSeriesName = null;
            review = myReview;
            this.onSuccess = onSuccess;
            seriesId = localizedSeriesId;
            singleId = localizedSingleId;
            this.pageNumber = pageNumber;
        }

        public override void OnWillShow(bool isFirstTime)
        {
            // The avatar is read only on the first show; later shows keep the value already
            // loaded.
            if (isFirstTime)
            {
                var myData = userService.GetMyData();
                AvatarUrl = myData.LargeAvatarUrl;
            }
        }

        public override async void OnDidShow()
        {
            // When no review was supplied, the user's own review is requested; on failure a new
            // review with 5 stars and no text is used as the default.
            if (review == null)
            {
                var resp = await socialService.GetMyReviewAsync(seriesId, singleId);
                review = resp.IsSuccess ? resp.Data : new Review {Stars = 5};
            }
            FullText = review.Text;
            Rating = review.Stars;
            var lastBadge = review.Badge;
            // The strip is built only once, so Badge is restored from the review only on the first
            // show.
            if (CurrentBadges == null)
            {
                var userBadges = await themeRepository.GetBagesAsync();
                if (lastBadge != null)
                {
                    // The review's badge is matched by Id against the user's list, so the strip's
                    // Badge == b check finds the same instance; if there is no match Empty is
                    // used.
                    Badge = userBadges.FirstOrDefault(b => b.Id == lastBadge.Id) ?? UserBadge.Empty;
                }
                // Enabled badges only, non-default ones first (false sorts before true), then by
                // Order, with at most six taken.
                var currentBadges =
                    new List<SelectableBadgeViewModel>(userBadges.Where(b => b.IsEnabled)
                        .OrderBy(b => b.IsDefault)
                        .ThenBy(b => b.Order).Take(6).Select(
                            b => new SelectableBadgeViewModel(b, this, true) {IsSelected = Badge == b}));
                // Pads the strip to six slots with inert placeholders; for example 4 enabled
                // badges give 4 entries plus 2 placeholders.
                for (int i = currentBadges.Count; i < 6; i++)
                {
                    currentBadges.Add(new SelectableBadgeViewModel(UserBadge.Empty, null, false));

                }
                // The seventh slot is the button that opens the chooser, so the strip always has
                // exactly seven entries.
                currentBadges.Add(new SelectableBadgeViewModel(UserBadge.SelectButton, this, false));
                CurrentBadges = new UICollection<ISelectableBadgeViewModel>(currentBadges);
            }
        }

        private UICollection<ISelectableBadgeViewModel> currentBadges;
        public UICollection<ISelectableBadgeViewModel> CurrentBadges
        {
            get { return currentBadges; }
            set { SetProperty(ref currentBadges, value); }
        }

        private string avatarUrl;
        public string AvatarUrl
        {
            get { return avatarUrl; }
            set { SetProperty(ref avatarUrl, value); }
        }

        private string inSeriesName;
        public string InSeriesName
        {
            get { return inSeriesName; }
            set { SetProperty(ref inSeriesName, value); }
        }

        private string itemName;
        public string ItemName
        {
            get { return itemName; }
            set { SetProperty(ref itemName, value); }
        }

        private string fullText;
        public string FullText
        {
            get { return fullText; }
            set { SetProperty(ref fullText, value); }
        }

        private float rating;
        public float Rating
        {
            get { return rating; }
            set { SetProperty(ref rating, value); }
        }

        private UserBadge badge = UserBadge.Empty;
        public UserBadge Badge
        {
            get { return badge; }
            set
            {
                // value must not be null, since its Url is read right away; the code uses
                // UserBadge.Empty to mean no badge.
                SetProperty(ref badge, value);
                BadgeUrl = value.Url;
            }
        }

        private string badgeUrl;

        public string BadgeUrl
        {
            get { return badgeUrl; }
            set { SetProperty(ref badgeUrl, value); }
        }

        private ICommand saveCommand;
        public ICommand SaveCommand
        {
            // Created on first access and reused after that.
            get { return saveCommand ?? (saveCommand = new AsyncCommand(OnExecutedSave)); }
        }

        private ICommand badgeCommand;
        public ICommand BadgeCommand
        {
            get { return badgeCommand ?? (badgeCommand = new AsyncCommand(OnExecutedBadge, CanExecuteBadge)); }
        }

        private ICommand skipCommand;
        public ICommand SkipCommand => skipCommand ?? (skipCommand = new SyncCommand(OnExecutedSkip, CanExecuteSkip));

        private void OnExecutedSkip()
        {
            skipAction?.Invoke();
        }

        private bool CanExecuteSkip()
        {
            return skipAction != null;
        }

        private async Task OnExecutedBadge()
        {
            await uiFacadeService.DialogService.DisplayDialogAsync<ChooseBageViewModel>(InitChooseBadgeDialog);
        }

        private void InitChooseBadgeDialog(ChooseBageViewModel chooseBageViewModel)
        {
            // Only entries whose badge is enabled get their flag reset, so placeholders are left
            // as they are, then the chosen badge becomes Badge.
            chooseBageViewModel.OnSelected = b => {
                foreach (var cb in CurrentBadges.Where(cb => cb.Badge.IsEnabled)) {
                    cb.IsSelected = cb.Badge == b;
                }
                Badge = b;
            };
            // Preselects the badge currently shown on the review screen.
            chooseBageViewModel.SelectedBage = Badge;
        }

        private bool CanExecuteBadge()
        {
            return true;
        }

        private ChooseBageViewModel dialog;
        public ChooseBageViewModel Dialog
        {
            get { return dialog; }
            set { SetProperty(ref dialog, value); }
        }

        private async Task OnExecutedSave()
        {
            // IsBusy blocks a second save while one is in progress; a failed field check returns
            // before IsBusy is set.
            if (IsBusy || !CheckFields())
            {
                return;
            }

            IsBusy = true;

            // Built only from the current fields and ids, so whatever else the loaded review held
            // is not carried over.
            review = new Review
            {
                Text = FullText,
                Stars = Rating,
                LocalizedSingleId = singleId,
                LocalizedSeriesId = seriesId,
                Badge = Badge
            };
            var response = await socialService.SendMyReviewAsync(review);
            if (response.IsSuccess)
            {
                onSuccess?.Invoke();
                // When opened from the reader the screen stays open, and only the callback runs.
                if (!FromReader)
                {
                    await uiFacadeService.MainPageNavigator.PopScreenAsync();
                }
            }
            else
            {
                // If the response already showed its own dialog, the generic error alert is
                // skipped so no second one appears.
                if (!response.HasCustomDialog)
                {
                    await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok, false);
                }
            }
            // Reset on both outcomes so saving works again.
            IsBusy = false;
        }

        private bool CheckFields()
        {
            string message;
            // The rating is checked first; because of &&, the text is checked only if the rating
            // passes, and message holds the text of whichever check failed.
            if (InputValidator.CheckReviewRating(Rating, out message) &&
                InputValidator.CheckReviewText(FullText, out message))
            {
                return true;
            }

            uiFacadeService.DialogService.DisplayAlert(AppResources.Error, message, AppResources.Ok, false);
            return false;
        }

    }

    /// <summary>
    /// Has no members or behavior of its own.
    /// </summary>
    internal class BottomBorderFakeRow
    {}
}
