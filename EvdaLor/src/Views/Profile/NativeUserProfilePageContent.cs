/*
 * Native view for another user's profile, bound to UserProfileViewModel.
 */
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Profile;

namespace EvdaLor.Views.Profile
{
	class NativeUserProfilePageContent : NativeContentView<UserProfileViewModel>
	{
		public NativeUserProfilePageContent ()
		{
		}
	}
}
