/*
 * Drives password recovery through three states. SendCode sends the email and keeps the returned
 * recovery id, moving to WaitCode. CheckCode validates the code against that id, keeps the code
 * and moves to SetPassword. SetPassword sends the id, code and new password, then logs in and
 * returns to the root screen. The stored id and code tie the steps together, so they must run in
 * that order, and the IsBusy checks ignore taps while a request is pending.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using EvdaLor.Navigation;
using EvdaLor.Utils;
using EvdaLor.Services;
using EvdaLor.Models;
using EvdaLor.Localization;
using EvdaLor.Mvvm;

namespace EvdaLor.ViewModels.Auth
{
	internal class RecoveryViewModel: SubPageViewModel
	{
		private RecoveryState state;

		private string email;

		private string code;

		private string password;

		private string errorMessage;

		private readonly IUIFacadeService uiFacadeService;

		private readonly IUserService userService;

		/// <summary>
		/// Zero until a recovery request succeeds; reset at the start of every new request.
		/// </summary>
		private int recoveryId;

		/// <summary>
		/// Kept from the last code sent for validation and reused when the new password is
		/// submitted.
		/// </summary>
		private string recoveryCode;

		public RecoveryViewModel (
			IUIFacadeService uiFacadeService,
			IUserService userService) : base(uiFacadeService)
		{
			this.uiFacadeService = uiFacadeService;
			this.userService = userService;
			State = RecoveryState.SendMail;
		}

		public RecoveryState State
		{
			get { return state; }
			set { SetProperty(ref state, value); }
		}

		public string Email
		{
			get { return email; }
			set {
				SetProperty(ref email, value);
				// Live validation only sets the flag; the error text is shown when a command runs.
				EmailValid = InputValidator.IsEmail(Email);
			}
		}

		public string Code
		{
			get { return code; }
			set { 
				SetProperty(ref code, value); 
				CodeValid = !String.IsNullOrWhiteSpace(value);
			}
		}

		public string Password
		{
			get { return password; }
			set {
				SetProperty(ref password, value);
				string errorMessage;
				PasswordValid = InputValidator.CheckPassword(Password, out errorMessage);
			}
		}

		/// <summary>
		/// The validity flags start true, so fields are not marked invalid before the user types.
		/// </summary>
		private bool codeValid = true;

		public bool CodeValid
		{
			get { return codeValid; }
			set { SetProperty(ref codeValid, value); }
		}

		private bool passwordValid = true;

		public bool PasswordValid
		{
			get { return passwordValid; }
			set { SetProperty(ref passwordValid, value); }
		}

		private bool emailValid = true;

		public bool EmailValid
		{
			get { return emailValid; }
			set { SetProperty(ref emailValid, value); }
		}

		public string ErrorMessage
		{
			get { return errorMessage; }
			set { SetProperty(ref errorMessage, value); }
		}

		private ICommand sendCodeCommand;

		public ICommand SendCodeCommand
		{
			get { return sendCodeCommand ?? (sendCodeCommand = new AsyncCommand(OnExecutedSendCode)); }
		}

		private ICommand checkCodeCommand;

		public ICommand CheckCodeCommand
		{
			get { return checkCodeCommand ?? (checkCodeCommand = new AsyncCommand(OnExecutedCheckCode)); }
		}

		private ICommand setPasswordCommand;

		public ICommand SetPasswordCommand
		{
			get { return setPasswordCommand ?? (setPasswordCommand = new AsyncCommand(OnExecutedSetPassword)); }
		}

		private async Task OnExecutedSetPassword ()
		{
			if (IsBusy)
			{
				return;
			}

			string errorMessage;
			if (!InputValidator.CheckPassword(Password, out errorMessage))
			{
				ErrorMessage = errorMessage;
				PasswordValid = false;
				return;
			}

			IsBusy = true;

			// Server errors at this step go to ErrorMessage rather than a dialog.
			var response = await userService.PasswordRecoveryUpdatePasswordAsync(recoveryId, recoveryCode, Password);

			IsBusy = false;

			if (!response.IsSuccess)
			{
				ErrorMessage = response.Message;
				return;
			}

			await uiFacadeService.DialogService.DisplayAlert(AppResources.EvdaLor, AppResources.PasswordChangeSuccess, AppResources.Ok);

			// Logs in with the new password; the root screen is shown whether or not the login
			// succeeds.
			var loginResult = await userService.LoginAsync(Email, Password);

			if (loginResult.IsSuccess)
			{
				await uiFacadeService.MainPageNavigator.PopToRootScreenAsync();
			}
			else
			{
				// Skipped when the login result has already shown its own dialog.
				if (!loginResult.HasCustomDialog)
				{
					await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, loginResult.Message, AppResources.Ok);
				}

				await uiFacadeService.MainPageNavigator.PopToRootScreenAsync();
			}
		}

		private async Task OnExecutedCheckCode()
		{
			if (IsBusy)
			{
				return;
			}
			
			if (String.IsNullOrWhiteSpace(Code))
			{
				ErrorMessage = AppResources.PasswordRecoveryNoCodeError;
				CodeValid = false;
				return;
			}

			IsBusy = true;

			// The code is stored even if validation fails; a later successful check overwrites it.
			var response = await userService.PasswordRecoveryValidateCodeAsync(recoveryId, recoveryCode = Code);

			if (response.IsSuccess)
			{
				State = RecoveryState.SetPassword;
				ErrorMessage = String.Empty;
			}
			else
			{
				ErrorMessage = response.Message;
			}

			IsBusy = false;
		}

		private async Task OnExecutedSendCode ()
		{
			if (IsBusy)
			{
				return;
			}

			string errorMessage;
			if (!InputValidator.IsEmail(Email, out errorMessage))
			{
				ErrorMessage = errorMessage;
				EmailValid = false;
				return;
			}

			IsBusy = true;

			// Clears any earlier recovery so a failed request leaves no old id or code behind.
			recoveryId = 0;
			recoveryCode = "";

			var response = await userService.PasswordRecoveryRequestAsync(Email);

			if (response.IsSuccess)
			{
				recoveryId = response.Data;
				State = RecoveryState.WaitCode;
				ErrorMessage = String.Empty;
			}
			else if (!response.HasCustomDialog)
			{
				// A failed request keeps the state at SendMail and shows an alert unless the
				// response has already shown its own dialog.
				await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);
			}

			IsBusy = false;
		}
	}
}
