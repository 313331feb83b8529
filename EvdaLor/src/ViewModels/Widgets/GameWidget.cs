/*
 * A view model for a game banner that reflects the user's game account. The constructor applies a
 * default GameUserInfo so every bindable property starts with a value. ReloadDataAsync fetches
 * fresh info; on success it stores the info as lastData and applies it through SetState. A failure
 * hides the banner only if nothing was loaded before. The main button launches the game for a
 * registered user or opens an attach dialog whose result updates the state. The discard command
 * asks for confirmation, saves HideGameWidget in the user's settings and calls the hide action.
 * Both commands can execute only while the user is logged in.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.ViewModels.Dialogs;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Widgets
{
    internal class GameWidget : ObservableObject
    {
        private readonly IUIFacadeService uiFacadeService;
        private readonly IUserService userService;
        private readonly IGameIntegrationService gameIntegrationService;

        /// <summary>
        /// The owner sets this callback to remove the banner; it stays null until SetHideAction,
        /// hence the null-conditional invokes.
        /// </summary>
        private System.Action hideAction;
        /// <summary>
        /// Holds the last info that was loaded or attached; null means nothing has been received
        /// yet. ReloadDataAsync uses that to decide on hiding, and OnExecutedGotoGame treats null
        /// as unregistered.
        /// </summary>
        private GameUserInfo lastData;

        public GameWidget(IUIFacadeService uiFacadeService, IUserService userService, IGameIntegrationService gameIntegrationService)
        {
            this.uiFacadeService = uiFacadeService;
            this.userService = userService;
            this.gameIntegrationService = gameIntegrationService;

            DiscardCommand = new AsyncCommand(OnExecutedDiscard, CanExecuteDiscard);
            GotoGameCommand = new AsyncCommand(OnExecutedGotoGame, CanExecuteGotoGame);

            // The placeholder is not stored in lastData, so it does not count as loaded data.
            SetState(new GameUserInfo());
        }

        public void SetHideAction(System.Action action)
        {
            hideAction = action;
        }

        /// <summary>
        /// The method returns the service's success flag. A failed reload after an earlier success
        /// keeps the previous state on screen.
        /// </summary>
        public async Task<bool> ReloadDataAsync()
        {
            var response = await gameIntegrationService.GetGameUserInfoAsync();
            if (response.IsSuccess)
            {
                lastData = response.Data;
                SetState(lastData);
            }
            else if (lastData == null)
            {
                hideAction?.Invoke();
            }

            return response.IsSuccess;
        }

        #region Props

        public ICommand DiscardCommand { get; }
        public ICommand GotoGameCommand { get; }

        private bool showEnergy;

        public bool ShowEnergy
        {
            get => showEnergy;
            set => SetProperty(ref showEnergy, value);
        }

        private bool showCrystal;

        public bool ShowCrystal
        {
            get => showCrystal;
            set => SetProperty(ref showCrystal, value);
        }

        private string buttonText;

        public string ButtonText
        {
            get => buttonText;
            set => SetProperty(ref buttonText, value);
        }

        private FormattedString nickText;

        public FormattedString NickText
        {
            get => nickText;
            set => SetProperty(ref nickText, value);
        }

        private FormattedString messageText;

        public FormattedString MessageText
        {
            get => messageText;
            set => SetProperty(ref messageText, value);
        }

        private string crystalText;

        public string CrystalText
        {
            get => crystalText;
            set => SetProperty(ref crystalText, value);
        }

        private Rectangle nickBounds;

        public Rectangle NickBounds
        {
            get => nickBounds;
            set => SetProperty(ref nickBounds, value);
        }

        private Rectangle messageBounds;

        public Rectangle MessageBounds
        {
            get => messageBounds;
            set => SetProperty(ref messageBounds, value);
        }

        #endregion
        #region Commands

        /// <summary>
        /// Only the confirming answer changes anything. The settings are read, modified and saved
        /// back before the banner is hidden.
        /// </summary>
        private async Task OnExecutedDiscard()
        {
            var result = await uiFacadeService.DialogService.DisplayAlert(
                AppResources.GameTitle, AppResources.GameBannerAreYouSure,
                AppResources.GameBannerRemove, AppResources.GameBannerDontRemove);
            if (result)
            {
                var settings = userService.GetMySettings();
                settings.HideGameWidget = true;
                userService.SaveMySettings(settings);
                hideAction?.Invoke();
            }
        }

        private bool CanExecuteDiscard()
        {
            return userService.IsLoggedIn;
        }

        private async Task OnExecutedGotoGame()
        {
            // Comparing with true makes a null lastData fall into the attach-dialog branch.
            if (lastData?.IsRegistered == true)
            {
                gameIntegrationService.GotoGame();
            }
            else
            {
                var vm = await uiFacadeService.DialogService.DisplayDialogAsync<GameAttachDialogViewModel>();
                // A null UserInfo from the dialog leaves the banner state untouched.
                if (vm.UserInfo != null)
                {
                    lastData = vm.UserInfo;
                    SetState(vm.UserInfo);
                }
            }
        }

        private bool CanExecuteGotoGame()
        {
            return userService.IsLoggedIn;
        }

        /// <summary>
        /// A registered user with full energy gets the nick at the top, the message at the bottom
        /// and the energy icon. Any other registered user gets both texts centred with the
        /// adventure message. The nick is the level in yellow followed by a space and the nickname
        /// in white. An unregistered user gets an empty nick, the play-free button, a visible "x50"
        /// crystal and a two-part message.
        /// </summary>
        private void SetState(GameUserInfo userInfo)
        {
            if (userInfo.IsRegistered)
            {
                string goal;
                if (userInfo.IsEnergyFull)
                {
                    NickBounds = FeedLayout.GameNickTopBounds;
                    MessageBounds = FeedLayout.GameMessageBottomBounds;
                    goal = AppResources.GameBannerEnergyIsFull;
                    ShowEnergy = true;
                }
                else
                {
                    NickBounds = FeedLayout.GameNickCenterBounds;
                    MessageBounds = FeedLayout.GameMessageCenterBounds;
                    goal = AppResources.GameBannerAdventure;
                    ShowEnergy = false;
                }
                MessageText = new FormattedString
                {
                    Spans =
                    {
                        new Span
                        {
                            Text = goal,
                            FontSize = Fonts.MediumFontSize,
                            FontFamily = Fonts.BoldFont,
                            ForegroundColor = Themes.WhiteFontColor,
                            BackgroundColor = Color.Transparent
                        }
                    }
                };
                NickText = new FormattedString
                {
                    Spans =
                    {
                        new Span
                        {
                            Text = userInfo.Level.ToString(),
                            FontSize = Fonts.LargeFontSize,
                            FontFamily = Fonts.BoldFont,
                            ForegroundColor = Themes.YellowFontColor,
                            BackgroundColor = Color.Transparent
                        },
                        new Span
                        {
                            Text = " " + userInfo.NickName,
                            FontSize = Fonts.LargeFontSize,
                            FontFamily = Fonts.BoldFont,
                            ForegroundColor = Themes.WhiteFontColor,
                            BackgroundColor = Color.Transparent
                        }
                    }
                };
                ButtonText = AppResources.GameBannerFight;
                // Registered users never see the crystal, so its text is cleared as well as
                // hidden.
                CrystalText = "";

                ShowCrystal = false;
            }
            else
            {
                NickText = new FormattedString();
                ButtonText = AppResources.GameBannerPlayFree;
                CrystalText = "x50";

                MessageText = new FormattedString
                {
                    Spans =
                    {
                        new Span
                        {
                            // The gift span differs only in its red background. The trailing space
                            // here and the gift span's leading space separate the two parts.
                            Text = AppResources.GameBannerRegisterAndGet + " ",
                            FontSize = Fonts.SmallFontSize,
                            FontFamily = Fonts.BoldFont,
                            ForegroundColor = Themes.WhiteFontColor,
                            BackgroundColor = Color.Transparent
                        },
                        new Span
                        {
                            Text = " " +AppResources.GameBannerGift,
                            FontSize = Fonts.SmallFontSize,
                            FontFamily = Fonts.BoldFont,
                            ForegroundColor = Themes.WhiteFontColor,
                            BackgroundColor = Themes.RedNotificationColor
                        }
                    }
                };

                ShowCrystal = true;
                ShowEnergy = false;
                // NickBounds is not set in this branch, so it keeps its previous value while
                // NickText is emptied.
                MessageBounds = FeedLayout.GameMessageTopBounds;
            }
        }

        #endregion
    }
}
