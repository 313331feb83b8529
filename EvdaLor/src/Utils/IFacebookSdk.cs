namespace EvdaLor.Utils
{
	/// <summary>
	/// Facebook sign-in; ForceLogout (from ISocialAuth) ends the Facebook session on sign-out.
	/// </summary>
	interface IFacebookSdk : ISocialAuth
	{
	}
}
