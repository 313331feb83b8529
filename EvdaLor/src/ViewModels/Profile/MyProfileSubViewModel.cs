/*
 * Defines the profile screen shown as a sub-page. Unlike the root variant, it groups achievements
 * in fours whatever the device. It adds a back command that pops the current screen from the main
 * page navigator, and IsBackVisible lets the view show or hide that control.
 */
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using FFImageLoading.Forms;
using Plugin.Media.Abstractions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Profile
{
	internal class MyProfileSubViewModel : MyProfileViewModel, ISubPageViewModel
	{
		private readonly IUIFacadeService uiFacadeService;

		private bool isBackVisible;
		private ICommand backCommand;

		public MyProfileSubViewModel(IUIFacadeService uiFacadeService, IUserService userService, IThemeRepository themeRepository) 
			: base(uiFacadeService, userService, themeRepository)
		{
			this.uiFacadeService = uiFacadeService;

			this.GroupedAchievements = new CollectionGroupper<AchievementViewModel>(4, new Xamarin.Forms.Size(), AppResources.ProfileBadgesCollection);
		}

		public bool IsBackVisible
		{
			get { return isBackVisible; }
			set { SetProperty(ref isBackVisible, value); }
		}

		public ICommand BackCommand
		{
			// The command is created on first read and then reused, so every binding gets the same
			// instance.
			get { return backCommand ?? (backCommand = new AsyncCommand(OnExecutedBack)); }
		}

		private Task OnExecutedBack()
		{
			return uiFacadeService.MainPageNavigator.PopScreenAsync();
		}
	}
}
