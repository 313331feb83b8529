/*
 * Binds the Java list model's get(int) and size() as the managed Get and Size. Each calls Java
 * with a method ID cached on first use, and it chooses a virtual or nonvirtual call by comparing
 * the runtime type with ThresholdType. Java reaches a managed override through the matching
 * handler and n_ method. VKUsersArray builds its enumeration on these two calls.
 */
using Android.Runtime;
using System;

namespace BelmeMex.API.Models;

/// <summary>
/// Binding over the Java list model; Java erases the element type, so items arrive as
/// Java.Lang.Object.
/// </summary>
[Register("com/vk/sdk/api/model/VKList", DoNotGenerateAcw = true)]
public class VKList : VKApiModel
{
    internal new static IntPtr java_class_handle;

    internal new static IntPtr class_ref => JNIEnv.FindClass("com/vk/sdk/api/model/VKList", ref java_class_handle);

    protected override IntPtr ThresholdClass => class_ref;

    protected override Type ThresholdType => typeof(VKList);

    private static Delegate? cb_get_I;
    private static Delegate? cb_size;
    /// <summary>
    /// Resolved against VKList's class and shared by subclasses such as VKUsersArray, which declare
    /// no IDs of their own.
    /// </summary>
    private static IntPtr id_get_I;
    private static IntPtr id_size;

    protected VKList(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    private static Delegate GetGet_IHandler()
    {
        cb_get_I ??= JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, IntPtr>)n_Get_I);
        return cb_get_I;
    }

    private static IntPtr n_Get_I(IntPtr jnienv, IntPtr native__this, int location)
    {
        // The item goes back to Java as a new local reference, while the list's own handle stays
        // owned by the caller.
        return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<VKList>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Get(location));
    }

    [Register("get", "(I)Ljava/lang/Object;", "GetGet_IHandler")]
    public virtual unsafe Java.Lang.Object? Get(int location)
    {
        if (id_get_I == IntPtr.Zero)
        {
            id_get_I = JNIEnv.GetMethodID(class_ref, "get", "(I)Ljava/lang/Object;");
        }
        JValue* ptr = stackalloc JValue[1];
        ptr[0] = new JValue(location);
        if (base.GetType() == ThresholdType)
        {
            // The returned wrapper owns the element's local reference; a zero handle from Java
            // gives null.
            return Java.Lang.Object.GetObject<Java.Lang.Object>(JNIEnv.CallObjectMethod(Handle, id_get_I, ptr), JniHandleOwnership.TransferLocalRef);
        }
        return Java.Lang.Object.GetObject<Java.Lang.Object>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "get", "(I)Ljava/lang/Object;"), ptr), JniHandleOwnership.TransferLocalRef);
    }

    private static Delegate GetSizeHandler()
    {
        cb_size ??= JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_Size);
        return cb_size;
    }

    private static int n_Size(IntPtr jnienv, IntPtr native__this)
    {
        return Java.Lang.Object.GetObject<VKList>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Size();
    }

    [Register("size", "()I", "GetSizeHandler")]
    public virtual int Size()
    {
        if (id_size == IntPtr.Zero)
        {
            id_size = JNIEnv.GetMethodID(class_ref, "size", "()I");
        }
        // On a VKUsersArray the runtime type and its ThresholdType are both VKUsersArray, so the
        // virtual call is used.
        if (base.GetType() == ThresholdType)
        {
            return JNIEnv.CallIntMethod(Handle, id_size);
        }
        return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "size", "()I"));
    }
}
