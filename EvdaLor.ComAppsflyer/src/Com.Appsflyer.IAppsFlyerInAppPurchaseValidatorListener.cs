using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerInAppPurchaseValidatorListener']"
	[Register ("com/appsflyer/AppsFlyerInAppPurchaseValidatorListener", "", "Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListenerInvoker")]
	public partial interface IAppsFlyerInAppPurchaseValidatorListener : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerInAppPurchaseValidatorListener']/method[@name='onValidateInApp' and count(parameter)=0]"
		[Register ("onValidateInApp", "()V", "GetOnValidateInAppHandler:Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListenerInvoker, EvdaLor.ComAppsflyer")]
		void OnValidateInApp ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerInAppPurchaseValidatorListener']/method[@name='onValidateInAppFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onValidateInAppFailure", "(Ljava/lang/String;)V", "GetOnValidateInAppFailure_Ljava_lang_String_Handler:Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListenerInvoker, EvdaLor.ComAppsflyer")]
		void OnValidateInAppFailure (string p0);
	}
}
