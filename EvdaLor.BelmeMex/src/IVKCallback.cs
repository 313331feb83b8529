using System;
using Android.Runtime;

namespace BelmeMex
{
	/// <summary>
	/// The Java VKCallback&lt;RESULT&gt; interface; Java erases RESULT, so the result arrives as
	/// Java.Lang.Object. VKCallback&lt;T&gt; is its typed form.
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.vk.sdk']/interface[@name='VKCallback']"
	[Register ("com/vk/sdk/VKCallback", "", "")]
	public partial interface IVKCallback : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk']/interface[@name='VKCallback']/method[@name='onResult' and count(parameter)=1 and parameter[1][@type='RESULT']]"
		[Register ("onResult", "(Ljava/lang/Object;)V", "")]
		void OnResult (global::Java.Lang.Object res);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk']/interface[@name='VKCallback']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKError']]"
		[Register ("onError", "(Lcom/vk/sdk/api/VKError;)V", "")]
		void OnError (global::BelmeMex.API.VKError error);
	}
}
