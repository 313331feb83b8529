/*
 * Drives the avatar picker screen. A photo comes either from InitialFile, which is moved into File
 * when the page is shown, or from the device gallery through CrossMedia. Saving takes the image
 * bytes from the GetImage delegate and resizes them to 200 by 200 with the platform IImageResizer.
 * It then uploads them, pops the screen and sends an "AvatarChanged" message. The current
 * MediaFile is disposed when it is replaced or when the page closes.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Profile
{


    internal class PickAvatarViewModel : SubPageViewModel
    {

        public MediaFile InitialFile{ get; set; }
        public Func<MyUserData> GetUser { get; set; }


        private readonly IUIFacadeService uiFacadeService;
        private readonly IUserService userService;

        public PickAvatarViewModel(IUIFacadeService uiFacadeService, IUserService userService)
            : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.userService = userService;
        }

        ICommand pickImageCommand;
        public ICommand PickImageCommand
        {
            get { return pickImageCommand ?? (pickImageCommand = new AsyncCommand(OnExecutedPickImage)); }
        }

        ICommand saveAvatarCommand;
        public ICommand SaveAvatarCommand
        {
            get
            {
                return saveAvatarCommand ??
                       (saveAvatarCommand = new AsyncCommand(OnExecutedSaveAvatar, CanExecuteSaveAvatar));
            }
        }

        GetImageDelegate getImage;
        public GetImageDelegate GetImage
        {
            get { return getImage; }
            set { SetProperty(ref getImage, value); }
        }

        MediaFile file;
        public MediaFile File
        {
            get { return file; }
            set { SetProperty(ref file, value); }
        }
        public override void OnWillClose()
        {
            File?.Dispose();
            base.OnWillClose();
        }

        public override void OnDidShow()
        {
            base.OnDidShow();
            // InitialFile is cleared after use, so later shows keep whatever the user has picked
            // since.
            if (InitialFile != null)
            {
                File = InitialFile;
                InitialFile = null;
            }
        }
        protected override async Task OnExecutedBack()
        {
            // The back action reopens the gallery. Cancelling it (a null result) disposes the
            // current file and leaves the screen; picking a photo shows it instead of going back.
            var newFile =await CrossMedia.Current.PickPhotoAsync();
            if(file!=newFile)
              file?.Dispose();
            if (newFile == null)
                await base.OnExecutedBack();
            else File = newFile;
        }

        private async Task OnExecutedPickImage()
        {

            var newFile =await CrossMedia.Current.PickPhotoAsync();
            // The old file is disposed whenever a different result comes back. That includes a
            // cancelled picker returning null, which also leaves File null.
            if(file!=newFile)
                file?.Dispose();
            File = newFile;
        }

        private async Task OnExecutedSaveAvatar()
        {

            IsBusy = true;
            // With no GetImage delegate, fileBytes is null and is passed to the resizer as is.
            var fileBytes = GetImage?.Invoke();
            var response =
                await
                    userService.UpdateAvatar(AvatarSource.Image,
                        DependencyService.Get<IImageResizer>().Resize(fileBytes, 200, 200));
            if (response.IsSuccess)
            {
                await uiFacadeService.MainPageNavigator.PopScreenAsync();
                MessagingCenter.Send(Application.Current, "AvatarChanged");
            }
            else
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);
            IsBusy = false;
        }

        private bool CanExecuteSaveAvatar()
        {
            // Saving needs both a current user from GetUser and a picked file.
            return GetUser?.Invoke() != null && File != null;
        }
    }




}
