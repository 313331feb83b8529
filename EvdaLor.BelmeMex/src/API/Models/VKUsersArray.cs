/*
 * Binds the Java user list and makes it usable with foreach and LINQ by reading its items through
 * the inherited Size and Get.
 */
using Android.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BelmeMex.API.Models;

[Register("com/vk/sdk/api/model/VKUsersArray", DoNotGenerateAcw = true)]
public class VKUsersArray : VKList, IEnumerable<VKApiUserFull>
{
    #region Extensions
    /// <summary>
    /// Walks the Java list by index, each item as the user model it holds.
    /// </summary>
    public IEnumerator<VKApiUserFull> GetEnumerator()
    {
        // Size is read once, when enumeration first advances. With a count of 3, the loop fetches
        // indices 0, 1 and 2 and never asks for the size again.
        for (int i = 0, count = Size(); i < count; i++)
        {
            // A null item is yielded as null. A non-null item whose wrapper is not a VKApiUserFull
            // makes the cast throw InvalidCastException.
            yield return (VKApiUserFull)Get(i);
        }
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    #endregion

    internal new static IntPtr java_class_handle;

    internal new static IntPtr class_ref => JNIEnv.FindClass("com/vk/sdk/api/model/VKUsersArray", ref java_class_handle);

    protected override IntPtr ThresholdClass => class_ref;

    protected override Type ThresholdType => typeof(VKUsersArray);

    protected VKUsersArray(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }
}
