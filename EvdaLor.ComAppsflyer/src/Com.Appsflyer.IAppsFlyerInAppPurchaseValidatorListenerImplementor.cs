/*
 * Adapts Java in-app purchase validation callbacks to .NET events: the constructor creates the
 * registered Java peer, and each callback raises the delegate in its field with the sender
 * supplied at construction.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='IAppsFlyerInAppPurchaseValidatorListenerImplementor']"
	[global::Android.Runtime.Register ("mono/com/appsflyer/AppsFlyerInAppPurchaseValidatorListenerImplementor")]
	internal sealed class IAppsFlyerInAppPurchaseValidatorListenerImplementor : global::Java.Lang.Object, global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener {
		private object sender;
		/// <summary>
		/// Raised by OnValidateInApp with an empty EventArgs, since that callback carries no data.
		/// </summary>
		public EventHandler OnValidateInAppHandler;
		public EventHandler<ValidateInAppFailureEventArgs> OnValidateInAppFailureHandler;
		public IAppsFlyerInAppPurchaseValidatorListenerImplementor (object sender)
			: base (
				JNIEnv.StartCreateInstance ("mono/com/appsflyer/AppsFlyerInAppPurchaseValidatorListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef) 
		{
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='IAppsFlyerInAppPurchaseValidatorListenerImplementor']/method[@name='onValidateInApp' and count(parameter)=0]"
		public unsafe void OnValidateInApp ()
		{
			 

			EventHandler handler = OnValidateInAppHandler;
			if (handler != null)
				handler (this.sender, new System.EventArgs (){});
		}

		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='IAppsFlyerInAppPurchaseValidatorListenerImplementor']/method[@name='onValidateInAppFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public unsafe void OnValidateInAppFailure (string p0)
		{
			 

			// Copied to a local before the null test so the test and the call see the same
			// delegate; the failure string is passed on unchanged in
			// ValidateInAppFailureEventArgs.
			EventHandler<ValidateInAppFailureEventArgs> handler = OnValidateInAppFailureHandler;
			if (handler != null)
				handler (this.sender, new ValidateInAppFailureEventArgs (p0));
		}
	
		/// <summary>
		/// Returns true only if neither handler field is set; a null value throws.
		/// </summary>
		internal static bool __IsEmpty (IAppsFlyerInAppPurchaseValidatorListenerImplementor value)
		{
			return value.OnValidateInAppHandler == null && value.OnValidateInAppFailureHandler == null;
		}
	}
}
