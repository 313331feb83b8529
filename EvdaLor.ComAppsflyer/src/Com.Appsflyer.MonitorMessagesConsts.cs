/*
 * Keeps the old type name usable: it maps to the same Java class as MonitorMessages and adds
 * nothing.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessagesConsts']"
	[Obsolete ("Use the 'MonitorMessages' type. This type will be removed in a future release.")]
	[global::Android.Runtime.Register ("com/appsflyer/MonitorMessages", DoNotGenerateAcw=true)]
	public abstract class MonitorMessagesConsts : global::Com.Appsflyer.MonitorMessages {
		/// <summary>
		/// The private constructor blocks instances and outside subclasses.
		/// </summary>
		private MonitorMessagesConsts ()
		{}
	}
}
