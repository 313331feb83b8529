namespace EvdaLor.Mvvm
{
	/// <summary>
	/// Marks a page view model that only a signed-in user may open; the navigator asks for sign-in
	/// first and leaves such pages when the device is detached.
	/// </summary>
	public interface IAuthRequest
	{
	}
}
