using System;
using System.Linq;
using EvdaLor.DataModel;

namespace EvdaLor.Models
{
	/// <summary>
	/// Web sign-in of the social networks that sign in through a page: the page redirects to a
	/// url that carries the user id and token in its fragment.
	/// </summary>
	static class SocialApiFactory
	{
		public static ISocialApi GetApi(AuthType type)
		{
			if (type != AuthType.BelmeMex) {
				throw new NotSupportedException(type.ToString());
			}
			return new BelmeMexWebApi();
		}

		private class BelmeMexWebApi : ISocialApi
		{
			private const string RedirectUrl = "https://oauth.vk.com/blank.html";

			public AuthType Type => AuthType.BelmeMex;

			public string UserAuthUrl => "https://oauth.vk.com/authorize?client_id=" + Const.Config.GetVKAppId()
				+ "&display=mobile&response_type=token&redirect_uri=" + Uri.EscapeDataString(RedirectUrl);

			public bool CheckUserAuthResponse(string responseUrl, out string userId, out string token)
			{
				userId = null;
				token = null;
				if (responseUrl == null || !responseUrl.StartsWith(RedirectUrl, StringComparison.Ordinal) || !responseUrl.Contains("#")) {
					return false;
				}
				var values = responseUrl.Substring(responseUrl.IndexOf('#') + 1).Split('&')
					.Select(p => p.Split('='))
					.Where(p => p.Length == 2)
					.ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
				values.TryGetValue("user_id", out userId);
				values.TryGetValue("access_token", out token);
				return userId != null && token != null;
			}
		}
	}
}
