/*
 * Lets callers pass plain delegates as the share dialog's listener by wrapping them in one
 * listener object.
 */
using System;
using Android.Runtime;
using Android.Support.V4.App;
using Android.OS;
using BelmeMex.API.Photos;
namespace BelmeMex.Dialogs {
	public partial class VKShareDialog {

		public VKShareDialog SetShareDialogListener(Action<int> onComplete, Action onCancel, Action<API.VKError> onError = null)
		{
			// A missing onError stays null and is passed to the wrapper unchanged.
			return SetShareDialogListener(new ActionShareDialogListener(onComplete, onCancel, onError));
		}
	}
}
