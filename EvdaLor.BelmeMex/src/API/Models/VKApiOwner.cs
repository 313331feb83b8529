/*
 * Wraps a Java model class so managed code can create it, read and write its static CREATOR and
 * instance id fields, and call describeContents, getId and writeToParcel through JNI. Each JNI
 * class, field and method ID is looked up on first use and kept in a static field for later calls.
 * Calls from managed code go through the public members, which pick a virtual or non-virtual JNI
 * call depending on the runtime type. Calls from Java come in through the static n_ methods, which
 * find the managed peer and run its public method, so overrides in managed subclasses are honored.
 */
using Android.OS;
using Android.Runtime;
using Java.Interop;
using Org.Json;
using System;
using System.Runtime.CompilerServices;
using BelmeMex.API;

namespace BelmeMex.API.Models;

/// <summary>
/// DoNotGenerateAcw means this type is bound to the existing Java class named here rather than
/// getting a new Java wrapper class of its own.
/// </summary>
[Register("com/vk/sdk/api/model/VKApiOwner", DoNotGenerateAcw = true)]
public class VKApiOwner : VKApiModel, IParcelable, IIdentifiable
{
    /// <summary>
    /// Cache that FindClass fills by reference, so the class lookup happens once per process.
    /// </summary>
    internal static IntPtr java_class_handle;

    internal static IntPtr class_ref => JNIEnv.FindClass("com/vk/sdk/api/model/VKApiOwner", ref java_class_handle);

    /// <summary>
    /// ThresholdClass and ThresholdType tell the members below when the runtime type is a managed
    /// subclass, which must be called non-virtually on this Java class.
    /// </summary>
    protected override IntPtr ThresholdClass => class_ref;

    protected override Type ThresholdType => typeof(VKApiOwner);

    /// <summary>
    /// Delegates handed to the JNI registration, built lazily by the Get…Handler methods and then
    /// reused.
    /// </summary>
    private static Delegate? cb_describeContents;
    private static Delegate? cb_getId;
    private static Delegate? cb_writeToParcel_Landroid_os_Parcel_I;
    /// <summary>
    /// JNI field and method IDs; IntPtr.Zero means not yet looked up.
    /// </summary>
    private static IntPtr CREATOR_jfieldId;
    private static IntPtr id_jfieldId;
    private static IntPtr id_ctor;
    private static IntPtr id_ctor_Landroid_os_Parcel_;
    private static IntPtr id_ctor_I;
    private static IntPtr id_ctor_Lorg_json_JSONObject_;
    private static IntPtr id_describeContents;
    private static IntPtr id_getId;
    private static IntPtr id_writeToParcel_Landroid_os_Parcel_I;

    [Register("CREATOR")]
    public static IParcelableCreator? Creator
    {
        get
        {
            if (CREATOR_jfieldId == IntPtr.Zero)
            {
                CREATOR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
            }
            // TransferLocalRef lets the returned wrapper take ownership of the local reference
            // from GetStaticObjectField, so it is not deleted here.
            return Java.Lang.Object.GetObject<IParcelableCreator>(JNIEnv.GetStaticObjectField(class_ref, CREATOR_jfieldId), JniHandleOwnership.TransferLocalRef);
        }
        set
        {
            if (CREATOR_jfieldId == IntPtr.Zero)
            {
                CREATOR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
            }
            // A local reference is made for the call and released in the finally block even if
            // SetStaticField throws, so local references do not pile up across repeated sets.
            IntPtr intPtr = JNIEnv.ToLocalJniHandle(value);
            try
            {
                JNIEnv.SetStaticField(class_ref, CREATOR_jfieldId, intPtr);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(intPtr);
            }
        }
    }

    [Register("id")]
    public int id
    {
        get
        {
            if (id_jfieldId == IntPtr.Zero)
            {
                id_jfieldId = JNIEnv.GetFieldID(class_ref, "id", "I");
            }
            // Reads the Java field directly on this object's handle; no getter method is called.
            return JNIEnv.GetIntField(Handle, id_jfieldId);
        }
        set
        {
            if (id_jfieldId == IntPtr.Zero)
            {
                id_jfieldId = JNIEnv.GetFieldID(class_ref, "id", "I");
            }
            JNIEnv.SetField(Handle, id_jfieldId, value);
        }
    }

    /// <summary>
    /// Used when wrapping a Java object that already exists; transfer decides whether this wrapper
    /// takes ownership of javaReference.
    /// </summary>
    protected VKApiOwner(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    [Register(".ctor", "()V", "")]
    public VKApiOwner()
        : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // A non-zero handle means a Java object is already attached to this peer, so another must
        // not be created.
        if (Handle != IntPtr.Zero)
        {
            return;
        }
        // For a managed subclass, the instance is created from the subclass type with the
        // signature string, so the Java object made is the subclass's own wrapper and its
        // overrides can be reached from Java.
        if (base.GetType() != typeof(VKApiOwner))
        {
            SetHandle(JNIEnv.StartCreateInstance(base.GetType(), "()V"), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, "()V");
            return;
        }
        if (id_ctor == IntPtr.Zero)
        {
            id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
        }
        // Creation is split into Start and Finish: the handle is attached to this peer before the
        // Java constructor finishes running.
        SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
        JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
    }

    /// <summary>
    /// Builds the Java object from a Parcel, the counterpart of WriteToParcel; the argument is
    /// passed as the single JNI argument.
    /// </summary>
    [Register(".ctor", "(Landroid/os/Parcel;)V", "")]
    public unsafe VKApiOwner(Parcel? @in)
        : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        if (Handle != IntPtr.Zero)
        {
            return;
        }
        // One JValue slot on the stack holds the constructor argument for the duration of the JNI
        // call.
        JValue* ptr = stackalloc JValue[1];
        ptr[0] = new JValue(@in);
        if (base.GetType() != typeof(VKApiOwner))
        {
            SetHandle(JNIEnv.StartCreateInstance(base.GetType(), "(Landroid/os/Parcel;)V", ptr), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, "(Landroid/os/Parcel;)V", ptr);
            return;
        }
        if (id_ctor_Landroid_os_Parcel_ == IntPtr.Zero)
        {
            id_ctor_Landroid_os_Parcel_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/os/Parcel;)V");
        }
        SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_os_Parcel_, ptr), JniHandleOwnership.TransferLocalRef);
        JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_os_Parcel_, ptr);
    }

    /// <summary>
    /// Same creation path as the Parcel constructor, with the int passed by value as the only
    /// argument.
    /// </summary>
    [Register(".ctor", "(I)V", "")]
    public unsafe VKApiOwner(int id)
        : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        if (Handle != IntPtr.Zero)
        {
            return;
        }
        JValue* ptr = stackalloc JValue[1];
        ptr[0] = new JValue(id);
        if (base.GetType() != typeof(VKApiOwner))
        {
            SetHandle(JNIEnv.StartCreateInstance(base.GetType(), "(I)V", ptr), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, "(I)V", ptr);
            return;
        }
        if (id_ctor_I == IntPtr.Zero)
        {
            id_ctor_I = JNIEnv.GetMethodID(class_ref, "<init>", "(I)V");
        }
        SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_I, ptr), JniHandleOwnership.TransferLocalRef);
        JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_I, ptr);
    }

    /// <summary>
    /// Same creation path, passing the JSONObject as the only argument.
    /// </summary>
    [Register(".ctor", "(Lorg/json/JSONObject;)V", "")]
    public unsafe VKApiOwner(JSONObject? from)
        : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        if (Handle != IntPtr.Zero)
        {
            return;
        }
        JValue* ptr = stackalloc JValue[1];
        ptr[0] = new JValue(from);
        if (base.GetType() != typeof(VKApiOwner))
        {
            SetHandle(JNIEnv.StartCreateInstance(base.GetType(), "(Lorg/json/JSONObject;)V", ptr), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, "(Lorg/json/JSONObject;)V", ptr);
            return;
        }
        if (id_ctor_Lorg_json_JSONObject_ == IntPtr.Zero)
        {
            id_ctor_Lorg_json_JSONObject_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lorg/json/JSONObject;)V");
        }
        SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lorg_json_JSONObject_, ptr), JniHandleOwnership.TransferLocalRef);
        JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lorg_json_JSONObject_, ptr);
    }

    /// <summary>
    /// Named in the Register attribute of DescribeContents as the way to obtain the native callback
    /// for Java's describeContents.
    /// </summary>
    private static Delegate GetDescribeContentsHandler()
    {
        cb_describeContents ??= JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_DescribeContents);
        return cb_describeContents;
    }

    /// <summary>
    /// Entry point from Java: DoNotTransfer because the caller still owns native__this; the managed
    /// override of DescribeContents, if any, then runs.
    /// </summary>
    private static int n_DescribeContents(IntPtr jnienv, IntPtr native__this)
    {
        return Java.Lang.Object.GetObject<VKApiOwner>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).DescribeContents();
    }

    [Register("describeContents", "()I", "GetDescribeContentsHandler")]
    public override int DescribeContents()
    {
        if (id_describeContents == IntPtr.Zero)
        {
            id_describeContents = JNIEnv.GetMethodID(class_ref, "describeContents", "()I");
        }
        // When the runtime type is exactly this class, an ordinary virtual JNI call is enough.
        if (base.GetType() == ThresholdType)
        {
            return JNIEnv.CallIntMethod(Handle, id_describeContents);
        }
        // For a managed subclass, a virtual call could dispatch back into the managed override and
        // recurse; calling non-virtually on ThresholdClass runs the Java implementation. The
        // method ID here is looked up on each such call and not cached.
        return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "describeContents", "()I"));
    }

    private static Delegate GetGetIdHandler()
    {
        cb_getId ??= JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetId);
        return cb_getId;
    }

    private static int n_GetId(IntPtr jnienv, IntPtr native__this)
    {
        return Java.Lang.Object.GetObject<VKApiOwner>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetId();
    }

    /// <summary>
    /// Same dispatch rules as DescribeContents; the value comes from the Java method, not from the
    /// id property.
    /// </summary>
    [Register("getId", "()I", "GetGetIdHandler")]
    public virtual int GetId()
    {
        if (id_getId == IntPtr.Zero)
        {
            id_getId = JNIEnv.GetMethodID(class_ref, "getId", "()I");
        }
        if (base.GetType() == ThresholdType)
        {
            return JNIEnv.CallIntMethod(Handle, id_getId);
        }
        return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getId", "()I"));
    }

    private static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler()
    {
        cb_writeToParcel_Landroid_os_Parcel_I ??= JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int>)n_WriteToParcel_Landroid_os_Parcel_I);
        return cb_writeToParcel_Landroid_os_Parcel_I;
    }

    /// <summary>
    /// Wraps both handles without taking ownership, then hands the call to the managed
    /// WriteToParcel so a subclass override runs.
    /// </summary>
    private static void n_WriteToParcel_Landroid_os_Parcel_I(IntPtr jnienv, IntPtr native__this, IntPtr native__dest, int native__flags)
    {
        VKApiOwner? @object = Java.Lang.Object.GetObject<VKApiOwner>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        Parcel? object2 = Java.Lang.Object.GetObject<Parcel>(native__dest, JniHandleOwnership.DoNotTransfer);
        // The raw int flags are cast to the enum unchanged.
        ParcelableWriteFlags flags = (ParcelableWriteFlags)native__flags;
        @object.WriteToParcel(object2, flags);
    }

    [Register("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
    public override unsafe void WriteToParcel(Parcel? dest, [GeneratedEnum] ParcelableWriteFlags flags)
    {
        if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
        {
            id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID(class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
        }
        // Two JValue slots: the destination Parcel first, then the flags as an int, matching the
        // (Landroid/os/Parcel;I)V signature.
        JValue* ptr = stackalloc JValue[2];
        ptr[0] = new JValue(dest);
        ptr[1] = new JValue((int)flags);
        // Same virtual versus non-virtual choice as DescribeContents, with the arguments passed in
        // both cases.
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
