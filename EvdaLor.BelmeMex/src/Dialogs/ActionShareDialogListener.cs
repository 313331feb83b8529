using System;
using BelmeMex.API;

namespace BelmeMex.Dialogs
{
	/// <summary>
	/// Adapts delegates to the share dialog's Java listener. Any delegate may be null; the
	/// matching outcome is then ignored.
	/// </summary>
	internal class ActionShareDialogListener : Java.Lang.Object, VKShareDialog.IVKShareDialogListener
	{
		private readonly Action<int> onComplete;
		private readonly Action onCancel;
		private readonly Action<VKError> onError;

		public ActionShareDialogListener (Action<int> onComplete, Action onCancel, Action<VKError> onError)
		{
			this.onComplete = onComplete;
			this.onCancel = onCancel;
			this.onError = onError;
		}

		public void OnVkShareComplete (int postId)
		{
			var handler = onComplete;
			if (handler != null)
				handler (postId);
		}

		public void OnVkShareCancel ()
		{
			var handler = onCancel;
			if (handler != null)
				handler ();
		}

		public void OnVkShareError (VKError error)
		{
			var handler = onError;
			if (handler != null)
				handler (error);
		}
	}
}
