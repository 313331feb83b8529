/*
 * Runs three avatar flows: pick a photo from the gallery, use the linked BelmeMex account's photo,
 * or link that account first. Hiding the dialog calls SetFinished unless skipSetFinisOnClose is
 * set. The gallery and link flows set that flag before closing, so they can call SetFinished
 * themselves once their async work ends. On iOS the gallery is opened from OnDidHide, after the
 * dialog is gone, and needOpenGallery carries that request. GetUserData must be assigned before
 * the first show, because OnWillShow calls it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Profile;
using Xamarin.Forms;
using Plugin.Media;
using Plugin.Media.Abstractions;
using EvdaLor.DataModel;
namespace EvdaLor.ViewModels.Dialogs
{
	/// <summary>
	/// Dialog that sets the avatar from the gallery or from a linked BelmeMex account; SetFinished
	/// fires once the chosen flow ends.
	/// </summary>
	internal class PickAvatarDialogViewModel : DialogViewModelBase
	{
		private readonly IUIFacadeService uiFacadeService;
		private readonly IUserService userService;
		private readonly SocialNetworkAuthorizer authorizer;
		/// <summary>
		/// Set to true before CloseDialogAction so OnDidHide leaves the SetFinished call to the
		/// flow that closed the dialog.
		/// </summary>
		private bool skipSetFinisOnClose;
		/// <summary>
		/// Set only on the iOS gallery path; OnDidHide checks it.
		/// </summary>
		private bool needOpenGallery;
		private PickAvatarDialogState dialogState;
		public PickAvatarDialogViewModel (IUIFacadeService uiFacadeService, IBelmeMexSdk belmeMexSdk, IUserService userService)
		{
			this.uiFacadeService = uiFacadeService;
			this.userService = userService;
			this.dialogState = PickAvatarDialogState.Unknown;
			GalleryCommand = new AsyncCommand (OnExecuteedGallery);
			UseVkCommand = new AsyncCommand (OnExecutedUseVk);
			AttackVkCommand = new AsyncCommand (OnExecutedAttachVk);
			// The authorizer gets userService.AttachLoginAsync and OnAttachSuccess as callbacks
			// for linking a BelmeMex account.
			authorizer = new SocialNetworkAuthorizer (belmeMexSdk, uiFacadeService, AuthType.BelmeMex, userService.AttachLoginAsync, OnAttachSuccess);
		}

		public override void OnWillShow (bool isFirstTime)
		{
			base.OnWillShow (isFirstTime);

			if (isFirstTime) {
				// Chosen only on the first show: HasVk when the user's AuthType flags include
				// BelmeMex, otherwise None.
				DialogState = GetUserData().AuthType.HasFlag (AuthType.BelmeMex) ? PickAvatarDialogState.HasVk : PickAvatarDialogState.None;
			}

		}

		public override async void OnDidHide ()
		{
			// Так как на iOS await CrossMedia.Current.PickPhotoAsync(); не успевает выполнится до конца диалога открытия галлереи
			// Из-за этого UIAlertController не передается на UINavigationController
			// Пробовал AllowsPresentation = false;, но это не поможет из-за того что UINavigation нету на странице
			if (Device.OS == TargetPlatform.iOS && needOpenGallery) {
				await PickFromGallery ();
			}

			// When the use-photo command closed the dialog, this is where SetFinished fires,
			// because that command leaves the flag unset.
			if (!skipSetFinisOnClose) {
				SetFinished?.Invoke ();
			}

		}

		public PickAvatarDialogState DialogState {
			get { return dialogState; }
			set { SetProperty (ref dialogState, value); }
		}

		public Func<MyUserData> GetUserData { get; set; }

		public Action SetFinished { get; set; }

		public ICommand GalleryCommand { get; private set; }

		public ICommand UseVkCommand { get; private set; }

		public ICommand AttackVkCommand { get; private set; }

		private async Task OnExecuteedGallery()
		{
			skipSetFinisOnClose = true;
			CloseDialogAction?.Invoke();
			// On iOS the dialog must finish hiding before the picker opens, so picking waits for
			// OnDidHide; other platforms pick right away.
			if (Device.OS == TargetPlatform.iOS ) {
				needOpenGallery = true;
			} else {
				await PickFromGallery ();
			}
		}

		private async Task PickFromGallery()
		{
			MediaFile file = await CrossMedia.Current.PickPhotoAsync ();

			// Тут постоянно вываливается NullReferenceException! 
			// CrossMedia.Current.PickPhotoAsync(); на iOs открывает UIImagePickerController возвращает null когда ты закрвыаешь его.
			if (file != null) {
				// A new screen is pushed only when a photo came back, with the current user getter
				// and the chosen file handed to it; SetFinished runs either way.
				await uiFacadeService.MainPageNavigator.PushScreenAsync<PickAvatarViewModel> (vm => { 
					vm.GetUser = GetUserData;
					vm.InitialFile = file; });
			}
			SetFinished?.Invoke ();
		}

		private async Task OnExecutedUseVk ()
		{
			// The dialog closes on both paths before any message or alert.
			var res = await userService.UpdateAvatar (AvatarSource.BelmeMex);

			if (res.IsSuccess) {
				CloseDialogAction?.Invoke ();
				// Sends the "AvatarChanged" message with Application.Current as sender.
				MessagingCenter.Send<Application> (Application.Current, "AvatarChanged");
			} else {
				CloseDialogAction?.Invoke ();
				await uiFacadeService.DialogService.DisplayAlert (AppResources.Error, res.Message, AppResources.Ok, false);
			}

		}

		private async Task OnExecutedAttachVk ()
		{
			skipSetFinisOnClose = true;
			CloseDialogAction?.Invoke ();
			// SetFinished waits until authorization has completed.
			await authorizer.AuthAsync ();
			SetFinished?.Invoke ();
		}

		/// <summary>
		/// Same result handling as OnExecutedUseVk, but with no close call, because the dialog is
		/// already closed when linking starts.
		/// </summary>
		private async Task OnAttachSuccess ()
		{
			var res = await userService.UpdateAvatar (AvatarSource.BelmeMex);

			if (res.IsSuccess) {
				MessagingCenter.Send<Application> (Application.Current, "AvatarChanged");
			} else {
				await uiFacadeService.DialogService.DisplayAlert (AppResources.Error, res.Message, AppResources.Ok, false);
			}

		}
	}
}
