/*
 * Turns Java-side conversion listener callbacks into .NET events. The constructor creates the Java
 * peer registered for this type, so the SDK can call it as a listener. Each of the four callback
 * methods then wraps its argument in the matching EventArgs. It raises the delegate held in the
 * corresponding public field, passing the sender given at construction. __IsEmpty lets callers
 * check whether any of the four fields still holds a handler.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='IAppsFlyerConversionListenerImplementor']"
	[global::Android.Runtime.Register ("mono/com/appsflyer/AppsFlyerConversionListenerImplementor")]
	internal sealed class IAppsFlyerConversionListenerImplementor : global::Java.Lang.Object, global::Com.Appsflyer.IAppsFlyerConversionListener {
		/// <summary>
		/// Object passed as the sender argument of every raised event; it is fixed at construction.
		/// </summary>
		private object sender;
		public EventHandler<AppOpenAttributionEventArgs> OnAppOpenAttributionHandler;
		public EventHandler<AttributionFailureEventArgs> OnAttributionFailureHandler;
		public EventHandler<InstallConversionDataLoadedEventArgs> OnInstallConversionDataLoadedHandler;
		public EventHandler<InstallConversionFailureEventArgs> OnInstallConversionFailureHandler;
		public IAppsFlyerConversionListenerImplementor (object sender)
			: base (
				JNIEnv.StartCreateInstance ("mono/com/appsflyer/AppsFlyerConversionListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef) 
		{
			// Completes construction of the Java instance started in the base constructor call
			// with the same no-argument signature; both steps are needed before the handle can be
			// used.
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='IAppsFlyerConversionListenerImplementor']/method[@name='onAppOpenAttribution' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		public unsafe void OnAppOpenAttribution (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			 

			// The field is read once into a local so a handler removed by another thread between
			// the null test and the call cannot cause a null invocation; with no handler the
			// callback does nothing.
			EventHandler<AppOpenAttributionEventArgs> handler = OnAppOpenAttributionHandler;
			if (handler != null)
				handler (this.sender, new AppOpenAttributionEventArgs (p0));
		}

		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='IAppsFlyerConversionListenerImplementor']/method[@name='onAttributionFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public unsafe void OnAttributionFailure (string p0)
		{
			 

			EventHandler<AttributionFailureEventArgs> handler = OnAttributionFailureHandler;
			if (handler != null)
				handler (this.sender, new AttributionFailureEventArgs (p0));
		}

		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='IAppsFlyerConversionListenerImplementor']/method[@name='onInstallConversionDataLoaded' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		public unsafe void OnInstallConversionDataLoaded (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			 

			EventHandler<InstallConversionDataLoadedEventArgs> handler = OnInstallConversionDataLoadedHandler;
			if (handler != null)
				handler (this.sender, new InstallConversionDataLoadedEventArgs (p0));
		}

		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='IAppsFlyerConversionListenerImplementor']/method[@name='onInstallConversionFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public unsafe void OnInstallConversionFailure (string p0)
		{
			 

			EventHandler<InstallConversionFailureEventArgs> handler = OnInstallConversionFailureHandler;
			if (handler != null)
				handler (this.sender, new InstallConversionFailureEventArgs (p0));
		}
	
		/// <summary>
		/// True only when all four handler fields are null; value must not be null, or the field
		/// access throws.
		/// </summary>
		internal static bool __IsEmpty (IAppsFlyerConversionListenerImplementor value)
		{
			return value.OnAppOpenAttributionHandler == null && value.OnAttributionFailureHandler == null && value.OnInstallConversionDataLoadedHandler == null && value.OnInstallConversionFailureHandler == null;
		}
	}
}
