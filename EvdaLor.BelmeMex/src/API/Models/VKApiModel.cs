/*
 * Binds the Java base of the parcelable models and its two Parcelable methods, describeContents
 * and writeToParcel. Each method works in both directions. The managed method calls Java through a
 * method ID cached on first use, and a managed override is reached from Java through its handler
 * and static n_ method. Subclasses hide the class cache with their own, but they share these
 * static method IDs and delegates, which are resolved against this base class.
 */
using Android.OS;
using Android.Runtime;
using System;

namespace BelmeMex.API.Models;

/// <summary>
/// Binding over the Java base of the API's parcelable data models.
/// </summary>
[Register("com/vk/sdk/api/model/VKApiModel", DoNotGenerateAcw = true)]
public abstract class VKApiModel : Java.Lang.Object
{
    internal static IntPtr java_class_handle;

    internal static IntPtr class_ref => JNIEnv.FindClass("com/vk/sdk/api/model/VKApiModel", ref java_class_handle);

    protected override IntPtr ThresholdClass => class_ref;

    protected override Type ThresholdType => typeof(VKApiModel);

    /// <summary>
    /// Callback delegates built on first request by the handlers through ??= and kept for reuse.
    /// </summary>
    private static Delegate? cb_describeContents;
    private static Delegate? cb_writeToParcel_Landroid_os_Parcel_I;
    /// <summary>
    /// Method IDs looked up against VKApiModel's class; zero means not looked up yet.
    /// </summary>
    private static IntPtr id_describeContents;
    private static IntPtr id_writeToParcel_Landroid_os_Parcel_I;

    protected VKApiModel(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    private static Delegate GetDescribeContentsHandler()
    {
        cb_describeContents ??= JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_DescribeContents);
        return cb_describeContents;
    }

    private static int n_DescribeContents(IntPtr jnienv, IntPtr native__this)
    {
        // The handle belongs to the Java caller, so it is wrapped without taking ownership; the
        // int result passes back unchanged.
        return Java.Lang.Object.GetObject<VKApiModel>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).DescribeContents();
    }

    [Register("describeContents", "()I", "GetDescribeContentsHandler")]
    public virtual int DescribeContents()
    {
        if (id_describeContents == IntPtr.Zero)
        {
            id_describeContents = JNIEnv.GetMethodID(class_ref, "describeContents", "()I");
        }
        // VKApiModel is abstract, so this compares with a subclass's ThresholdType. For a plain
        // VKList both are VKList and Java is called virtually. For a managed type derived from
        // VKList they differ, and the call goes nonvirtually to the threshold class, which keeps
        // an override from recursing into itself.
        if (base.GetType() == ThresholdType)
        {
            return JNIEnv.CallIntMethod(Handle, id_describeContents);
        }
        // On this path the method ID is looked up on every call, not cached.
        return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "describeContents", "()I"));
    }

    private static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler()
    {
        cb_writeToParcel_Landroid_os_Parcel_I ??= JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int>)n_WriteToParcel_Landroid_os_Parcel_I);
        return cb_writeToParcel_Landroid_os_Parcel_I;
    }

    private static void n_WriteToParcel_Landroid_os_Parcel_I(IntPtr jnienv, IntPtr native__this, IntPtr native__dest, int native__flags)
    {
        VKApiModel? @object = Java.Lang.Object.GetObject<VKApiModel>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        Parcel? object2 = Java.Lang.Object.GetObject<Parcel>(native__dest, JniHandleOwnership.DoNotTransfer);
        // The raw int is cast straight to the enum, so bits without a named member pass through
        // unchanged.
        ParcelableWriteFlags flags = (ParcelableWriteFlags)native__flags;
        @object.WriteToParcel(object2, flags);
    }

    [Register("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
    public virtual unsafe void WriteToParcel(Parcel? dest, [GeneratedEnum] ParcelableWriteFlags flags)
    {
        if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
        {
            id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID(class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
        }
        // Two argument slots: the parcel's Java reference, then the flags as an int.
        JValue* ptr = stackalloc JValue[2];
        ptr[0] = new JValue(dest);
        ptr[1] = new JValue((int)flags);
        if (base.GetType() == ThresholdType)
        {
            JNIEnv.CallVoidMethod(Handle, id_writeToParcel_Landroid_os_Parcel_I, ptr);
        }
        else
        {
            JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "writeToParcel", "(Landroid/os/Parcel;I)V"), ptr);
        }
    }
}
