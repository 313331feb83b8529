/*
 * Defines the root-level profile screen, which groups achievement view models for the badges
 * collection in fours on phones and in sixes on other devices; all other behaviour is inherited
 * from MyProfileViewModel.
 */
using EvdaLor.Const;
using EvdaLor.Localization;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;

namespace EvdaLor.ViewModels.Profile
{
	internal class MyProfileRootViewModel : MyProfileViewModel
	{
		public MyProfileRootViewModel(IUIFacadeService uiFacadeService, IUserService userService, IThemeRepository themeRepository) 
			: base(uiFacadeService, userService, themeRepository)
		{
			this.GroupedAchievements = General.IsPhone
				? new CollectionGroupper<AchievementViewModel>(4, new Xamarin.Forms.Size(), AppResources.ProfileBadgesCollection)
				: new CollectionGroupper<AchievementViewModel>(6, new Xamarin.Forms.Size(), AppResources.ProfileBadgesCollection);
		}
	}
}
