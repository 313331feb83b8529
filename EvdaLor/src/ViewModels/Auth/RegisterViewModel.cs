/*
 * Registers a user by email, password and birthday, or through one of two social network
 * authorizers. All three paths finish by awaiting the OnSuccess callback, which the owner sets.
 * The authorizers receive a lambda that reads OnSuccess when it is invoked, so the property can be
 * assigned after construction but must be set before any sign-in succeeds.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.Mvvm;

namespace EvdaLor.ViewModels.Auth
{
	internal class RegisterViewModel : SubPageViewModel
	{
		private string password;

		private string email;

		private readonly IUIFacadeService uiFacadeService;

		private readonly IUserService userService;

		private readonly SocialNetworkAuthorizer vkAuthorizer;

		private readonly SocialNetworkAuthorizer fbAuthorizer;

		private ICommand registerCommand;

		private ICommand vkRegisterCommand;

		private ICommand fbRegisterCommand;

		public RegisterViewModel (
			IUIFacadeService uiFacadeService, 
			IUserService userService,
			IBelmeMexSdk belmeMexSdk,
			IFacebookSdk facebookSdk) : base (uiFacadeService)
		{
			this.uiFacadeService = uiFacadeService;
			this.userService = userService;
			// Each authorizer gets the service's LoginAsync as its sign-in step and reaches
			// OnSuccess through this lambda.
			this.vkAuthorizer = new SocialNetworkAuthorizer (belmeMexSdk, uiFacadeService, AuthType.BelmeMex, userService.LoginAsync, () => OnSuccess());
			this.fbAuthorizer = new SocialNetworkAuthorizer (facebookSdk, uiFacadeService, AuthType.Facebook, userService.LoginAsync, () => OnSuccess());
			EmailValid = true;
		}

		public Func<Task> OnSuccess { get; set; }

		public string Password
		{
			get { return password; }
			set { SetProperty(ref password, value); }
		}

		public string Email
		{
			get { return email; }
			set {
				SetProperty(ref email, value);
				// Editing the email clears the invalid mark set by a failed register attempt.
				EmailValid = true;
			}
		}

		private bool emailValid = true;

		public bool EmailValid {
			get { return emailValid; }
			set { SetProperty(ref emailValid, value); }
		}

		/// <summary>
		/// Defaults to ten years before the view model was created.
		/// </summary>
		private DateTime birthday = DateTime.Now.AddYears(-10);

		public DateTime Birthday
		{
			get { return birthday; }
			set { SetProperty(ref birthday, value); }
		}

		public ICommand RegisterCommand
		{
			get { return registerCommand ?? (registerCommand = new AsyncCommand (OnExecutedRegister)); }
		}

		public ICommand VkRegisterCommand
		{
			get { return vkRegisterCommand ?? (vkRegisterCommand = new AsyncCommand (OnExecutedVkRegister)); }
		}

		public ICommand FbRegisterCommand
		{
			get { return fbRegisterCommand ?? (fbRegisterCommand = new AsyncCommand (OnExecutedFbRegister)); }
		}

		/// <summary>
		/// The social commands have no IsBusy guard here.
		/// </summary>
		private async Task OnExecutedVkRegister()
		{
			await vkAuthorizer.AuthAsync();
		}

		private async Task OnExecutedFbRegister()
		{
			await fbAuthorizer.AuthAsync();
		}

		private async Task OnExecutedRegister ()
		{
			if (IsBusy)
			{
				return;
			}

			string errorMessage;
			// The email is checked first and the password only if it passes, so the alert shows
			// the message from the first failing check. EmailValid is cleared in either case.
			if (!InputValidator.IsEmail(Email, out errorMessage) || !InputValidator.CheckPassword(Password, out errorMessage))
			{
				EmailValid = false;
				await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, errorMessage, AppResources.Ok);
				return;
			}

			IsBusy = true;

			var response = await userService.RegisterAsync (Email, Password, Birthday);

			// IsBusy is cleared before the result is handled, so OnSuccess and the error alert run
			// while the view model is no longer busy.
			IsBusy = false;

			if (response.IsSuccess)
			{
				await OnSuccess ();
			}
			else
			{
				await uiFacadeService.DialogService.DisplayAlert (AppResources.Error, response.Message, AppResources.Ok);
			}
		}
	}
}
