/*
 * Old name for ServerParameters, bound to the same Java class and adding no members; its constants
 * come from the base.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParametersConsts']"
	[global::Android.Runtime.Register ("com/appsflyer/ServerParameters", DoNotGenerateAcw=true)]
	[Obsolete ("Use the 'ServerParameters' type. This type will be removed in a future release.")]
	public abstract class ServerParametersConsts : global::Com.Appsflyer.ServerParameters {
		/// <summary>
		/// Private, so nothing outside can create or derive from it.
		/// </summary>
		private ServerParametersConsts ()
		{}
	}
}
