/*
 * Runs a two-step sign-in: first the social network login, then the app server's authentication
 * with the returned user id, access token and auth type. When the server fails, it shows the
 * server's message in an alert unless the response brings its own dialog, then runs the optional
 * failure callback. On success, only the optional success callback runs.
 */
using System;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Navigation;
using EvdaLor.Utils;

namespace EvdaLor.Services
{
	class SocialNetworkAuthorizer
	{
		private readonly ISocialAuth socialAuth;
		private readonly IUIFacadeService uiFacadeService;
		private readonly AuthType type;
		private readonly Func<string, string, AuthType, Task<Response<MyUserData>>> serverAuth;
		private readonly Func<Task> onFail;
		private readonly Func<Task> onSuccess;

		public SocialNetworkAuthorizer(
			ISocialAuth socialAuth,
			IUIFacadeService uiFacadeService,
			AuthType type,
			Func<string, string, AuthType, Task<Response<MyUserData>>> serverAuth,
			Func<Task> onSuccess = null,
			Func<Task> onFail = null)
		{
			this.socialAuth = socialAuth;
			this.uiFacadeService = uiFacadeService;
			this.type = type;
			this.serverAuth = serverAuth;
			this.onFail = onFail;
			this.onSuccess = onSuccess;
		}

		public async Task AuthAsync()
		{
			var response = await socialAuth.LoginAsync();
			if (!response.IsSuccess)
			{
				// An unsuccessful social login returns quietly, with no alert and neither
				// callback.
				return;
			}

			var serverResponse = await serverAuth(response.UserId, response.AccessToken, type);
			if (serverResponse.IsSuccess)
			{
				if(onSuccess != null)
				{
					await onSuccess();
				}
			}
			else
			{
				if (!serverResponse.HasCustomDialog)
				{
					await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, serverResponse.Message, AppResources.Ok, false);
				}
				if(onFail != null)
				{
					await onFail();
				}
			}
		}
	}
}
