/*
 * Bridges Java conversion-data listener callbacks to .NET. Creating the object also creates its
 * registered Java peer. Each callback raises its handler field, if set, with the stored sender and
 * an EventArgs wrapping the callback's argument.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='IConversionDataListenerImplementor']"
	[global::Android.Runtime.Register ("mono/com/appsflyer/ConversionDataListenerImplementor")]
	internal sealed class IConversionDataListenerImplementor : global::Java.Lang.Object, global::Com.Appsflyer.IConversionDataListener {
		/// <summary>
		/// Passed unchanged as sender for both events.
		/// </summary>
		private object sender;
		public EventHandler<ConversionDataLoadedEventArgs> OnConversionDataLoadedHandler;
		public EventHandler<ConversionFailureEventArgs> OnConversionFailureHandler;
		public IConversionDataListenerImplementor (object sender)
			: base (
				JNIEnv.StartCreateInstance ("mono/com/appsflyer/ConversionDataListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef) 
		{
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='IConversionDataListenerImplementor']/method[@name='onConversionDataLoaded' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		public unsafe void OnConversionDataLoaded (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			 

			// Reading the field into a local first keeps the null check and the invocation on the
			// same delegate even if the field is reassigned concurrently.
			EventHandler<ConversionDataLoadedEventArgs> handler = OnConversionDataLoadedHandler;
			if (handler != null)
				handler (this.sender, new ConversionDataLoadedEventArgs (p0));
		}

		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='IConversionDataListenerImplementor']/method[@name='onConversionFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		public unsafe void OnConversionFailure (string p0)
		{
			 

			// A null failure string is passed through as is, since the EventArgs stores whatever
			// it is given.
			EventHandler<ConversionFailureEventArgs> handler = OnConversionFailureHandler;
			if (handler != null)
				handler (this.sender, new ConversionFailureEventArgs (p0));
		}
	
		/// <summary>
		/// True only when both handler fields are null; value must be non-null.
		/// </summary>
		internal static bool __IsEmpty (IConversionDataListenerImplementor value)
		{
			return value.OnConversionDataLoadedHandler == null && value.OnConversionFailureHandler == null;
		}
	}
}
