/*
 * Binds the Java user model as a VKApiOwner subclass, adding only its own class cache and
 * threshold type so that wrapped instances dispatch against this class.
 */
using Android.Runtime;
using System;

namespace BelmeMex.API.Models;

[Register("com/vk/sdk/api/model/VKApiUser", DoNotGenerateAcw = true)]
public class VKApiUser : VKApiOwner
{
    internal new static IntPtr java_class_handle;

    internal new static IntPtr class_ref => JNIEnv.FindClass("com/vk/sdk/api/model/VKApiUser", ref java_class_handle);

    protected override IntPtr ThresholdClass => class_ref;

    protected override Type ThresholdType => typeof(VKApiUser);

    protected VKApiUser(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }
}
