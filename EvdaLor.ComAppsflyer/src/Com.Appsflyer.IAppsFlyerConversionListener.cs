using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']"
	[Register ("com/appsflyer/AppsFlyerConversionListener", "", "Com.Appsflyer.IAppsFlyerConversionListenerInvoker")]
	public partial interface IAppsFlyerConversionListener : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']/method[@name='onAppOpenAttribution' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("onAppOpenAttribution", "(Ljava/util/Map;)V", "GetOnAppOpenAttribution_Ljava_util_Map_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, EvdaLor.ComAppsflyer")]
		void OnAppOpenAttribution (IDictionary<string, string> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']/method[@name='onAttributionFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onAttributionFailure", "(Ljava/lang/String;)V", "GetOnAttributionFailure_Ljava_lang_String_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, EvdaLor.ComAppsflyer")]
		void OnAttributionFailure (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']/method[@name='onInstallConversionDataLoaded' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("onInstallConversionDataLoaded", "(Ljava/util/Map;)V", "GetOnInstallConversionDataLoaded_Ljava_util_Map_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, EvdaLor.ComAppsflyer")]
		void OnInstallConversionDataLoaded (IDictionary<string, string> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']/method[@name='onInstallConversionFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onInstallConversionFailure", "(Ljava/lang/String;)V", "GetOnInstallConversionFailure_Ljava_lang_String_Handler:Com.Appsflyer.IAppsFlyerConversionListenerInvoker, EvdaLor.ComAppsflyer")]
		void OnInstallConversionFailure (string p0);
	}
}
