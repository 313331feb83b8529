// Stand-in for Mono.Android's Java.Lang: Java.Lang.Object, the managed peer every bound Java type
// derives from, and the Enum and Class peers. No Java object stands behind a peer here: its handle
// stays zero and GetObject finds no peer.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        protected virtual IntPtr ThresholdClass
        {
            get { return IntPtr.Zero; }
        }

        protected virtual Type ThresholdType
        {
            get { return typeof(Object); }
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer)
            where T : class, IJavaObject
        {
            return null;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer)
            where T : class, IJavaObject
        {
            return null;
        }

        // On Android these box the value in java.lang.Integer / java.lang.String.
        public static implicit operator Object(int value)
        {
            return new Object();
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new Object();
        }
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }

    public sealed class Class : Object
    {
    }
}
