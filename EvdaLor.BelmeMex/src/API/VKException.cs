using System;

namespace BelmeMex.API
{
	/// <summary>
	/// Managed exception that carries a VKError, so that the Task forms of the SDK calls can fault
	/// with the SDK's error.
	/// </summary>
	public class VKException : Exception
	{
		public VKException (VKError error)
		{
			Error = error;
		}

		public VKError Error { get; private set; }
	}
}
