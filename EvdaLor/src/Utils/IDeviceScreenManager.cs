/*
 * Orientation flags plus a device screen contract. It covers orientation locking and change
 * events, carrier and keyboard hiding, hiding the app, and toggling screenshots.
 */
using System;

namespace EvdaLor.Utils
{
	/// <summary>
	/// Flags combine by OR, so Portrait | Landscape equals 3.
	/// </summary>
	[Flags]
	public enum ScreenOrientation : byte
	{
		Unknown = 0,
		Portrait = 1 << 0,
		Landscape = 1 << 1,	
	}

	public interface IDeviceScreenManager
	{
		bool IsPortrait { get; }
		ScreenOrientation Orientation { get; }
		void LockOrientation(ScreenOrientation orientation);

		void ForceLockOrientation(ScreenOrientation orientation);

		void UnlockOrientation();


		void ShowCarrier();

		void HideCarrier();

		void HideKeyboard();


		event EventHandler<ScreenOrientation> OrientationChanged;

		void HideApplication();

		void SetScreenshotEnabled(bool enabled);
	}
}
