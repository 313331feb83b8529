/*
 * Lets managed code receive a Java callback that carries one boolean about the user. A subclass of
 * the abstract VKPaymentsCallback, such as ActionPaymentsCallback, is constructed in managed code,
 * and this creates a matching Java object. Java's onUserState then reaches n_OnUserState_Z, which
 * finds the managed object by its handle and calls the OnUserState override.
 */
using System;
using Android.Runtime;

namespace BelmeMex.Payments
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.payments']/class[@name='VKPaymentsCallback']"
	[global::Android.Runtime.Register ("com/vk/sdk/payments/VKPaymentsCallback", DoNotGenerateAcw=true)]
	public abstract class VKPaymentsCallback : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/payments/VKPaymentsCallback", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKPaymentsCallback); }
		}

		protected VKPaymentsCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.payments']/class[@name='VKPaymentsCallback']/constructor[@name='VKPaymentsCallback' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public VKPaymentsCallback () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the runtime is building this wrapper for a Java
			// object that exists, so no new Java object may be created.
			if (Handle != IntPtr.Zero)
				return;

			// Because the class is abstract, GetType() here is always a subclass. The Java object
			// is created from that subclass's own Java type, so Java calls on it reach the managed
			// overrides. StartCreateInstance, SetHandle and FinishCreateInstance must run in this
			// order.
			if (GetType () != typeof (VKPaymentsCallback)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static Delegate cb_onUserState_Z;
#pragma warning disable 0169
		static Delegate GetOnUserState_ZHandler ()
		{
			// The delegate is created on the first request and reused afterwards, so all
			// registrations share one instance.
			if (cb_onUserState_Z == null)
				cb_onUserState_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnUserState_Z);
			return cb_onUserState_Z;
		}

		static void n_OnUserState_Z (IntPtr jnienv, IntPtr native__this, bool userIsVk)
		{
			// Java keeps ownership of the reference to this object, hence DoNotTransfer. The
			// boolean is passed straight on to the override.
			global::BelmeMex.Payments.VKPaymentsCallback __this = global::Java.Lang.Object.GetObject<global::BelmeMex.Payments.VKPaymentsCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnUserState (userIsVk);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.payments']/class[@name='VKPaymentsCallback']/method[@name='onUserState' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("onUserState", "(Z)V", "GetOnUserState_ZHandler")]
		public abstract void OnUserState (bool userIsVk);
	}

	/// <summary>
	/// Adapts a delegate to VKPaymentsCallback. A null delegate drops the user state.
	/// </summary>
	internal class ActionPaymentsCallback : VKPaymentsCallback
	{
		private readonly Action<bool> onUserState;

		/// <summary>
		/// The parameterless base constructor runs first and creates the Java object for this
		/// subclass; only after that is the delegate stored.
		/// </summary>
		public ActionPaymentsCallback (Action<bool> onUserState)
		{
			this.onUserState = onUserState;
		}

		public override void OnUserState (bool userIsVk)
		{
			var handler = onUserState;
			if (handler != null)
				handler (userIsVk);
		}
	}
}
