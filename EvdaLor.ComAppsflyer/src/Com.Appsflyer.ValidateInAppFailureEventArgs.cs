/*
 * Carries one failure string to handlers, stored as given and returned by P0.
 */
using System;
namespace Com.Appsflyer
{
	public class ValidateInAppFailureEventArgs : global::System.EventArgs
	{

		public ValidateInAppFailureEventArgs (string p0)
		{
			this.p0 = p0;
		}
			
		string p0;
		public string P0 {
			get { return p0; }
		}
	}
}
