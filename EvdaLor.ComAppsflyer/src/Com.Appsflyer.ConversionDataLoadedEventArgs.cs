/*
 * Carries a string-to-string map to event handlers; the constructor stores the dictionary
 * reference as passed and P0 returns it unchanged.
 */
using System;
namespace Com.Appsflyer
{
	public class ConversionDataLoadedEventArgs : global::System.EventArgs
	{

		public ConversionDataLoadedEventArgs (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			this.p0 = p0;
		}
			
		global::System.Collections.Generic.IDictionary<string, string> p0;
		public global::System.Collections.Generic.IDictionary<string, string> P0 {
			get { return p0; }
		}
	}
}
