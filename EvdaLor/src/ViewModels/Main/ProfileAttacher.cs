/*
 * Feed card whose login command runs a SocialNetworkAuthorizer for BelmeMex. The authorizer is
 * built with the user service's AttachLoginAsync as its callback.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Main
{
	/// <summary>
	/// Feed card inviting the user to link a BelmeMex account to the current login.
	/// </summary>
	internal class ProfileAttacher : ObservableObject, IDateable
	{
		private readonly SocialNetworkAuthorizer authorizer;
		private ICommand loginVkCommand;

		/// <summary>
		/// MaxValue would put the card first in a newest-first sort, but NewsProvider places it by
		/// index after sorting.
		/// </summary>
		public DateTime Date { get; set; } = DateTime.MaxValue;

		public ProfileAttacher(IUIFacadeService uiFacadeService, IUserService userService, IBelmeMexSdk belmeMexSdk)
		{
			authorizer = new SocialNetworkAuthorizer(belmeMexSdk, uiFacadeService, AuthType.BelmeMex,
				userService.AttachLoginAsync);
		}

		/// <summary>
		/// The command is created on first access and reused afterwards.
		/// </summary>
		public ICommand LoginVkCommand => loginVkCommand ?? (loginVkCommand = new AsyncCommand(OnExecutedLoginVk));

		private Task OnExecutedLoginVk()
		{
			return authorizer.AuthAsync();
		}

	}
}
