/*
 * Manages the signed-in user's account for the app: registration, email, social and receipt login,
 * linking and unlinking login types, password and email changes, avatar and profile updates,
 * per-user settings, and logout. Each server call runs through Task.Run, and successful results
 * are written to the local repository through UpdateUserData, which also broadcasts the new data
 * and refreshes the static NickName. Login paths end in OnLoggedIn, which stores the data,
 * initialises private content and only then flips IsLoggedIn, raising LoginStateChanged.
 * Invalid-token messages from the network service force a logout, and most of them also queue an
 * explanatory dialog.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Navigation;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Dialogs;
using Xamarin.Forms;

namespace EvdaLor.Services
{
	internal class UserService : IUserService
	{
		private readonly object authLocker = new object();
		private readonly ILocalRepository local;
		private readonly IRemoteRepository remote;
		private readonly IPrivateContentService privateContentService;
		private readonly IAppsFlyer appsFlyer;
		private readonly IAppStoreReceiptProvider receiptProvider;
        private readonly INetworkService networkService;
        private readonly Lazy<IDialogService> dialogService;
        private readonly IBelmeMexSdk vkSdk;
        private readonly IFacebookSdk fbSdk;
	    private readonly Lazy<NotificationService> notificationService;
	    /// <summary>
	    /// Backing field for IsLoggedIn; the constructor writes it directly so that startup neither
	    /// raises LoginStateChanged nor resolves the lazy notification service.
	    /// </summary>
	    private bool isLoggedIn;
	    /// <summary>
	    /// Guard for DisplayNickNameDialog, set while a nickname dialog is queued or open so
	    /// repeated auth checks do not stack dialogs.
	    /// </summary>
	    private bool nickNameShown;

        public UserService(
            ILocalRepository local,
            IRemoteRepository remote,
            IPrivateContentService privateContentService,
            IAppsFlyer appsFlyer,
            IAppStoreReceiptProvider receiptProvider,
            INetworkService networkService,
            Lazy<IDialogService> dialogService,
            IBelmeMexSdk vkSdk,
            IFacebookSdk fbSdk,
            Lazy<NotificationService> notificationService)
		{
			this.local = local;
			this.remote = remote;
			this.privateContentService = privateContentService;
		    this.appsFlyer = appsFlyer;
		    this.receiptProvider = receiptProvider;
		    this.networkService = networkService;
		    this.dialogService = dialogService;
		    this.vkSdk = vkSdk;
		    this.fbSdk = fbSdk;
		    this.notificationService = notificationService;

            // Login state and nickname are seeded from the locally stored user, so the service
            // reflects the last session before any server check.
            var user = local.GetUserData();
            this.isLoggedIn = user.IsAutentificated;

            // The four handlers below are registered under message names sent by INetworkService;
            // each one logs the user out.
            MessagingCenter.Subscribe<INetworkService>(this, "InvalidAccessToken", OnInvalidToken);
            MessagingCenter.Subscribe<INetworkService>(this, "InvalidAccessTokenDeviceLimit", OnDeviceLimit);
            MessagingCenter.Subscribe<INetworkService>(this, "InvalidAccessTokenDeviceDetached", OnDeviceDetached);
            MessagingCenter.Subscribe<INetworkService>(this, "InvalidAccessTokenPasswordChanged", OnPasswordChanged);
            NickName = user.IsAutentificated ? user.Nickname : "unregisterd";

        }

        /// <summary>
        /// Static, so every instance shares one value and the last UpdateUserData call wins;
        /// unauthenticated users get the fixed placeholder string.
        /// </summary>
        public static string NickName { get; private set; }
        /// <summary>
        /// Read from local storage on every access rather than cached, so it follows the most
        /// recent UpdateUserData.
        /// </summary>
        public int UserId => this.local.GetUserData().Id;
	    public bool IsLoggedIn
	    {
	        get { return this.isLoggedIn; }
	        private set
	        {
	            // The notification service is told on every assignment, even when the value is
	            // unchanged, whereas LoginStateChanged fires only on a real change.
	            this.notificationService.Value.SetNeedRegisterMessage(!value);
	            if (this.isLoggedIn == value) { return; }
	            this.isLoggedIn = value;
	            LoginStateChanged?.Invoke(this, value);
	        }
	    }

        /// <summary>
        /// Asks the server whether the stored session is still valid. If the call fails, local data
        /// and IsLoggedIn stay as they were, so the method returns the previous login state instead
        /// of false.
        /// </summary>
        public async Task<bool> CheckAuthAsync()
        {
            var resultTask = Task.Run(() => this.networkService.SayHello(this.local.GetUserData()));
            var result = await resultTask;
            if (result.IsSuccess)
            {
                this.UpdateUserData(result.Data);
                this.IsLoggedIn = result.Data.IsAutentificated;
            }

            // The nickname dialog and content initialisation follow the returned data, not the
            // stored login state; a failed call returns none.
            if (result.IsSuccess && result.Data.IsAutentificated)
            {
                if (result.Data.NeedNickname)
                {
                    this.DisplayNickNameDialog(result.Data);
                }

                this.privateContentService.Initialize(result.Data, this.GetMySettings());
            }

            return this.IsLoggedIn;
        }

        public async Task<Response<MyUserData>> AnonymusRegister()
        {
            var resultTask = Task.Run(() => this.networkService.RegisterAnonymus());
            var result = await resultTask;
            if (result.IsSuccess)
            {
                this.OnLoggedIn(result.Data);
            }

            return result;
        }

        public async Task<Response<MyUserData>> RegisterAsync(string email, string password, DateTime birthday)
        {
            var registerTask = Task.Run(() => this.networkService.Register(email, password, birthday));
            var result = await registerTask;
            if (result.IsSuccess)
            {
                this.OnLoggedIn(result.Data);
            }

            return result;
        }

        public async Task<Response<MyUserData>> AttachLoginAsync(string socialId, string socialToken, AuthType authType)
        {
            var user = this.GetMyData();
            // HasFlag is true whenever every bit of authType is already set, so re-attaching an
            // existing login type is refused, as is AuthType.None, because HasFlag(None) is always
            // true.
            if (user.AuthType.HasFlag(authType))
            {
                return Response.Error<MyUserData>(AppResources.AttachLoginErrorSameNetwork);
            }
            
            // A user with no login type yet has nothing to attach to, so this case becomes a plain
            // social login that replaces the current session.
            if (user.AuthType == AuthType.None)
            {
                return await this.LoginAsync(socialId, socialToken, authType);
            }
        
            var resultTask = Task.Run(() => this.remote.AttachLogin(user.Id, socialId, socialToken, authType));
            var result = await resultTask;
            if (result.IsSuccess)
            {
                // The new flag is merged into the local copy only after the server accepts it, so
                // a failed request leaves the stored AuthType unchanged.
                user.AuthType |= authType;
                this.UpdateUserData(user);
                return Response.Success(user);
            }
            
            return Response.Error<MyUserData>(result.Message);
        }
        
        public async Task<Response<MyUserData>> AttachEmailLoginAsync(string email, string password)
        {
            var user = this.GetMyData();
            if (user.AuthType.HasFlag(AuthType.Email))
            {
                return Response.Error<MyUserData>(AppResources.AttachLoginErrorSameNetwork);
            }
        
            // Unlike the social overload, a user with AuthType.None still attaches here instead of
            // falling back to login.
            var resultTask = Task.Run(() => this.remote.AttachLogin(email, password));
            var result = await resultTask;
            if (result.IsSuccess)
            {
                user.AuthType |= AuthType.Email;
                this.UpdateUserData(user);
                return Response.Success(user);
            }
            
            return Response.Error<MyUserData>(result.Message);
        }

        public async Task<Response> DetachLoginAsync(AuthType authType)
        {
            var user =  this.GetMyData();
            // Email is refused before the flag check, so detaching email returns an error even for
            // users who have no email login.
            if (authType == AuthType.Email)
            {
                return Response.Error(AppResources.ServerErrorDetachEmailAccount);
            }
            // A missing login type is treated as a caller bug and throws, instead of returning an
            // error Response.
            if (!user.AuthType.HasFlag(authType))
            {
                throw new InvalidOperationException($"user has not login={authType}");
            }
            var resultTask = Task.Run(() => this.remote.DetachLogin(authType));
            var result = await resultTask;
            if (result.IsSuccess)
            {
                // Clears only the detached bit; for example, flags Email|X with X detached leave
                // just Email.
                user.AuthType &= ~authType;
                this.UpdateUserData(user);
                return Response.Success(user);
            }
            
            return Response.Error<MyUserData>(result.Message);
        }

        public async Task<Response<MyUserData>> LoginAsync(string email, string password)
        {
            var loginTask = Task.Run(() => this.networkService.Login(email, password));
            var result = await loginTask;
            if (result.IsSuccess)
            {
                this.OnLoggedIn(result.Data);
            }

            return result;
        }

        public async Task<Response<MyUserData>> LoginAsync(string socialId, string socialToken, AuthType authType)
        {
            var loginTask = Task.Run(() => this.networkService.Login(socialId, socialToken, authType));
            var result = await loginTask;
            if (result.IsSuccess)
            {
                this.OnLoggedIn(result.Data);
            }

            return result;
        }

        public async Task<Response<bool>> LoginByReceipt()
        {
            // The receipt is read on a background task and then acts on three states: Success
            // triggers a server login, Error is reported as a successful "not logged in" (false),
            // and any other state returns the restore-failed message.
            var receipt = await Task.Run(() => this.receiptProvider.GetApplicationReceipt());
            if (receipt.State == ReceiptState.Success)
            {
                var resultTask = Task.Run(() => this.networkService.LoginByReceipt(receipt));
                var result = await resultTask;
                if (result.IsSuccess)
                {
                    this.UpdateUserData(result.Data);
                    // Unlike OnLoggedIn, this path does not initialise private content and takes
                    // the login flag from the returned data.
                    this.IsLoggedIn = result.Data.IsAutentificated;
                    return Response.Success(result.Data.IsAutentificated);
                }
                else
                {
                    return Response.Error<bool>(result.Message);
                }
            }
            else if (receipt.State == ReceiptState.Error)
            {
                return Response.Success(false);
            }
            else
            {
                return Response.Error<bool>(AppResources.iOSLoginRestoreFailed);
            }
            
        }

        /// <summary>
        /// Order matters: the data must be saved before GetMySettings runs, because that method
        /// reads the user id from local storage. IsLoggedIn is set last, so LoginStateChanged
        /// subscribers see stored data and initialised content.
        /// </summary>
        private void OnLoggedIn(MyUserData data)
        {
            this.UpdateUserData(data);
            this.privateContentService.Initialize(data, this.GetMySettings());
            this.IsLoggedIn = true;
        }
        
        public Task<Response<int>> PasswordRecoveryRequestAsync(string email)
        {
            return Task.Run(() => this.remote.PasswordRecoveryRequest(email));
        }
        
        public Task<Response> PasswordRecoveryValidateCodeAsync(int recoveryId, string code)
        {
            return Task.Run(() => this.remote.PasswordRecoveryValidateCode(recoveryId, code));
        }

        public Task<Response> PasswordRecoveryUpdatePasswordAsync(int recoveryId, string code, string password)
        {
            return Task.Run(() => this.remote.PasswordRecoveryUpdatePassword(recoveryId, code, password));
        }

        public async Task<Response> ChangePasswordAsync(string oldPassword, string newPassword)
        {
            return await Task.Run(() => this.remote.ChangePassword(oldPassword, newPassword));
        }

        public async Task<Response> ChangeEmailAsync(string email, string password)
        {
            return await Task.Run(() => this.remote.ChangeEmail(password, email));
        }

		/// <summary>
		/// On success only the two avatar URLs are copied into the locally stored user; other
		/// profile fields are left untouched.
		/// </summary>
		public async Task<Response> UpdateAvatar(AvatarSource source, byte[] avatar = null)
        {
            var resultTask = Task.Run(() => this.remote.UpdateAvatar(source, avatar));
            var result = await resultTask;
            if (result.IsSuccess)
            {
                var user = this.GetMyData();
                user.LargeAvatarUrl = result.Data.LargeUrl;
                user.SmallAvatarUrl = result.Data.SmallUrl;
                this.UpdateUserData(user);
            }
            
            return result;
        }

        public UserSettings GetMySettings()
        {
            var user = this.local.GetUserData();
            // Anonymous users get fresh default settings that are never loaded from or tied to
            // storage.
            if (!user.IsAutentificated)
            {
                return new UserSettings();
            }
            var settingsL = this.local.Get<UserSettings>(user.Id);
            // When a signed-in user has no stored row, defaults are returned with the user id
            // filled in but are not persisted until SaveMySettings is called.
            if (settingsL == null)
            {
                
                settingsL = new UserSettings();
                settingsL.UserId = user.Id;
            }
            return settingsL;
        }

        public void SaveMySettings(UserSettings settings)
        {
            var user = this.local.GetUserData();
            if (!user.IsAutentificated)
            {
                throw new InvalidOperationException("user not authorized");
            }
            // The id is always overwritten with the current user's, so settings objects from
            // another user are saved under this one.
            settings.UserId = user.Id;
            this.local.InsertOrReplace(settings);
            MessagingCenter.Send(settings, "UserSettingsChanged");
        }


        /// <summary>
        /// Runs entirely on a background task; when needSync is set, the server profile is merged
        /// into the local copy, and a failed sync silently returns the unsynced local data.
        /// </summary>
        public Task<MyUserData> GetUserDataAsync(bool needSync = false)
        {
            return Task.Run(() =>
            {
                var data = this.GetMyData();
                if (needSync)
                {
                    var response = this.remote.GetMyProfile();
                    if (response.IsSuccess)
                    {
                        data.UpdateBy(response.Data);
                        this.UpdateUserData(data);
                    }
                }
                return data;
            });
        }

        public MyUserData GetMyData()
        {
            return this.local.GetUserData();
        }

        public async Task<DataWithErrors<MyUserData>> UpdateUserDataAsync(MyUserData data)
        {
            var resultTask = Task.Run(() => this.remote.UpdateProfile(data));
            var result = await resultTask;
            // A transport failure wraps the caller's data with the server message as its only
            // error, so callers always get a DataWithErrors back.
            if (!result.IsSuccess)
            {
                return new DataWithErrors<MyUserData>(data) { Errors = { result.Message} };
            }
            // Local data is replaced only when the server reports no field errors; otherwise the
            // errors are returned and storage keeps the old profile.
            if (!result.Data.HasErrors)
            {
                this.UpdateUserData(data);
            }
            
            return result.Data;
        }

		public void Logout()
        {
            this.LogoutImpl(true);
        }

        public event EventHandler<bool> LoginStateChanged;

        private void DisplayNickNameDialog(MyUserData user)
        {
            // The flag is set before the dialog is queued and cleared only after it closes, so
            // checks that arrive meanwhile return early.
            if (this.nickNameShown) { return;}
            this.nickNameShown = true;

            MainThread.Enqueue(async () =>
            {
                await this.dialogService.Value.DisplayDialogAsync<NickNameViewModel>(vm => vm.SetUserData(user, false));
                this.nickNameShown = false;
            });
            
        }

	    private void UpdateUserData(MyUserData userData)
	    {
	        // Every local update goes through here, so storage, the analytics user id, the
	        // "UserDataUpdated" broadcast and NickName stay in step.
	        this.local.SaveUserData(userData);
	        this.appsFlyer.SetUserId(userData.Id);
	        MessagingCenter.Send(userData, "UserDataUpdated");
	        NickName = userData.IsAutentificated ? userData.Nickname : "unregisterd";
        }


        private void LogoutImpl(bool dropContent)
        {
            // An empty MyUserData overwrites the stored user before the network session and both
            // SDK sessions are ended.
            this.UpdateUserData(new MyUserData());
            this.networkService.Logout();
            this.vkSdk.ForceLogout();
	        this.fbSdk.ForceLogout();
            // Passing false keeps private content; only the password-changed path does this.
            if (dropContent)
            {
                this.privateContentService.Drop();
            }
            
            // Set last, so LoginStateChanged subscribers observe the cleared data and content.
            this.IsLoggedIn = false;
        }

	    private void OnInvalidToken(INetworkService network)
	    {
	        // An invalid token just logs out and drops content, with no dialog.
	        this.LogoutImpl(true);
	    }

	    private void OnDeviceLimit(INetworkService network)
	    {
	        this.LogoutImpl(true);
	        // Logout happens first, and the explanatory dialog is queued through MainThread
	        // instead of being shown inline from the message handler.
	        MainThread.Enqueue(() => this.dialogService.Value.DisplayDialogAsync<DeviceLimitViewModel>());
	    }

	    private void OnDeviceDetached(INetworkService network)
	    {
	        this.LogoutImpl(true);
	        MainThread.Enqueue(() => this.dialogService.Value.DisplayDialogAsync<DeviceDetachedViewModel>());
	    }

	    private void OnPasswordChanged(INetworkService network)
	    {
	        // Private content is kept here, unlike the other forced logouts, before the
	        // password-changed dialog is queued.
	        this.LogoutImpl(false);
	        MainThread.Enqueue(() => this.dialogService.Value.DisplayDialogAsync<PasswordChangedErrorViewModel>());
	    }
    }
}
