using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/interface[@name='ConversionDataListener']"
	[Register ("com/appsflyer/ConversionDataListener", "", "Com.Appsflyer.IConversionDataListenerInvoker")]
	public partial interface IConversionDataListener : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='ConversionDataListener']/method[@name='onConversionDataLoaded' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("onConversionDataLoaded", "(Ljava/util/Map;)V", "GetOnConversionDataLoaded_Ljava_util_Map_Handler:Com.Appsflyer.IConversionDataListenerInvoker, EvdaLor.ComAppsflyer")]
		void OnConversionDataLoaded (IDictionary<string, string> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/interface[@name='ConversionDataListener']/method[@name='onConversionFailure' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onConversionFailure", "(Ljava/lang/String;)V", "GetOnConversionFailure_Ljava_lang_String_Handler:Com.Appsflyer.IConversionDataListenerInvoker, EvdaLor.ComAppsflyer")]
		void OnConversionFailure (string p0);
	}
}
