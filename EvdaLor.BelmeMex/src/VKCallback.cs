using System;
using BelmeMex.API;

namespace BelmeMex
{
	/// <summary>
	/// Typed form of IVKCallback: the erased Java result is cast to T before OnResult sees it.
	/// </summary>
	public abstract class VKCallback<T> : Java.Lang.Object, IVKCallback where T : Java.Lang.Object
	{
		void IVKCallback.OnResult (Java.Lang.Object res)
		{
			OnResult ((T) res);
		}

		public abstract void OnResult (T res);

		public abstract void OnError (VKError error);
	}

	/// <summary>
	/// Adapts a pair of delegates to VKCallback. Either delegate may be null; the matching call is
	/// then ignored.
	/// </summary>
	internal class ActionCallback<T> : VKCallback<T> where T : Java.Lang.Object
	{
		private readonly Action<T> onResult;
		private readonly Action<VKError> onError;

		public ActionCallback (Action<T> onResult, Action<VKError> onError)
		{
			this.onResult = onResult;
			this.onError = onError;
		}

		public override void OnResult (T res)
		{
			var handler = onResult;
			if (handler != null)
				handler (res);
		}

		public override void OnError (VKError error)
		{
			var handler = onError;
			if (handler != null)
				handler (error);
		}
	}
}
