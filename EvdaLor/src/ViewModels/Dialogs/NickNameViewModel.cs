/*
 * Edits the user's nickname and checks it through InputValidator on every change. On OK it saves
 * the trimmed value with userService, restoring the old nickname if the save fails. SetUserData
 * must run before OK is used, because OnExecutedOk reads and writes the stored user. NickInvalid
 * is set both by the validation result and by a non-blank Error.
 */
using System.Windows.Input;

using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Dialogs
{
	internal class NickNameViewModel : DialogViewModelBase
	{
		private readonly IUserService userService;
		private MyUserData user;
		private string nickname;
		private bool nickInvalid;
		private string error = " ";
		private ICommand okCommand;

		public NickNameViewModel(IUserService userService)
		{
			this.userService = userService;
		}

		public void SetUserData(MyUserData userData, bool canDismiss = true)
		{
			user = userData;
			Nickname = userData.Nickname;
			CanDismiss = canDismiss;
		}

		public string Nickname
		{
			get { return nickname; }
			set
			{
				SetProperty(ref nickname, value);
				// CheckNickName also writes the validator's message into error, so the message and
				// NickInvalid both follow each edit.
				NickInvalid = !CheckNickName(value);
			}
		}

		public bool NickInvalid
		{
			get { return nickInvalid; }
			set { SetProperty(ref nickInvalid, value); }
		}

		public string Error
		{
			get { return error; }
			set
			{
				SetProperty(ref error, value);
				// Any non-blank server error marks the nickname invalid.
				NickInvalid = !string.IsNullOrWhiteSpace(value);
			}
		}

		public ICommand OkCommand
		{
			get { return okCommand ?? (okCommand = new AsyncCommand(OnExecutedOk, CanExecuteOk)); }
		}

		public string SelectedNickName { get; private set; }

		private async System.Threading.Tasks.Task OnExecutedOk()
		{
			// When the dialog can be dismissed and the trimmed nickname equals the stored one, it
			// closes without saving.
			if (CanDismiss && userService.GetMyData().Nickname == Nickname.Trim())
			{
				CloseDialogAction.Invoke();
				return;
			}

			string oldNick = user.Nickname;
			// The shared user object is changed before the save; a failed save puts oldNick back.
			user.Nickname = Nickname.Trim();
			var result = await userService.UpdateUserDataAsync(user);
			if (result.HasErrors)
			{
				Error = result.ToString();
				user.Nickname = oldNick;
			}
			else
			{
				user.RaiseUpdate(nameof(MyUserData.Nickname));
				// This keeps the untrimmed text: " Ann " is saved as "Ann", but SelectedNickName
				// is " Ann ".
				SelectedNickName = Nickname;
				CloseDialogAction.Invoke();
			}
			// Raised on both paths, so the view picks up a server error or the last validation
			// message.
			OnPropertyChanged(nameof(Error));
		}

		private bool CanExecuteOk()
		{
			return CheckNickName(Nickname);
		}

		private bool CheckNickName (string nick)
		{
			// The message goes into the error field through out, which skips the Error setter, so
			// the change is raised by hand on the next line.
			bool isOk = InputValidator.CheckNickname ((nick ?? string.Empty).Trim (), out error);
			OnPropertyChanged (nameof (Error));
			return isOk;
		}
	}
}
