// Stand-in for Mono.Android's Java.Lang: Java.Lang.Object, the managed peer every bound Java type
// derives from, the Enum and Class peers, IRunnable, the Throwable/Exception peers, Integer and
// JavaSystem. No Java object stands behind a peer here: its handle stays zero and GetObject finds no
// peer; no Java class can be loaded by name.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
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

        public void Dispose()
        {
            Dispose(true);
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
        /// <summary>
        /// There are no Java classes here to load.
        /// </summary>
        public static Class ForName(string className)
        {
            throw new ClassNotFoundException(className);
        }

        public Object NewInstance()
        {
            return new Object();
        }

        public Java.Lang.Reflect.Field GetField(string name)
        {
            throw new NoSuchFieldException(name);
        }
    }

    public interface ICharSequence : IJavaObject
    {
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public class Throwable : System.Exception
    {
        public Throwable(string message)
            : base(message)
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception(string message)
            : base(message)
        {
        }
    }

    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException(string message)
            : base(message)
        {
        }
    }

    public class NoSuchFieldException : Exception
    {
        public NoSuchFieldException(string message)
            : base(message)
        {
        }
    }

    public sealed class Integer : Object
    {
        public static int ParseInt(string s)
        {
            return int.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string ToHexString(int i)
        {
            return i.ToString("x");
        }
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
