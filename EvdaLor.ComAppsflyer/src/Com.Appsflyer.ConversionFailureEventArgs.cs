/*
 * Holds one string for event handlers, exposed read-only through P0.
 */
using System;
namespace Com.Appsflyer
{
	public class ConversionFailureEventArgs : global::System.EventArgs
	{

		public ConversionFailureEventArgs (string p0)
		{
			this.p0 = p0;
		}
			
		string p0;
		public string P0 {
			get { return p0; }
		}
	}
}
