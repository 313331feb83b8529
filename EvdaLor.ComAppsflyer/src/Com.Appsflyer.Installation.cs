/*
 * Binds the Java Installation class: a static method returns a string for a given Context, and the
 * constructors create or adopt the Java object that backs each managed instance. The class handle
 * and method IDs are looked up on first use and cached in static fields.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='Installation']"
	[global::Android.Runtime.Register ("com/appsflyer/Installation", DoNotGenerateAcw=true)]
	public class Installation : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on first use and returns the cached handle
				// later.
				return JNIEnv.FindClass ("com/appsflyer/Installation", ref java_class_handle);
			}
		}
		
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Installation); }
		}

		protected Installation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Installation () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the object was already bound during base construction, so no
			// new Java instance is made.
			if (Handle != IntPtr.Zero)
				return;
			
			try {
				// A derived managed type creates an instance of its own registered Java type
				// instead of com/appsflyer/Installation.
				if (GetType () != typeof (Installation)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}
		
		static IntPtr id_ctor;
		
		static IntPtr id_id_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='Installation']/method[@name='id' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("id", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string Id (global::Android.Content.Context p0)
		{
			if (id_id_Landroid_content_Context_ == IntPtr.Zero)
				id_id_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "id", "(Landroid/content/Context;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The returned local reference is converted to a string with ownership transferred, so
			// it is released after conversion.
			return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_id_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
		}
		
	}
}
