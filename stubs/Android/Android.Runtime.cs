// Stand-in for Mono.Android's Android.Runtime: the JNI bridge that generated bindings call
// (JNIEnv, JValue, JniHandleOwnership, the Register and GeneratedEnum attributes, JNINativeWrapper,
// JavaDictionary<,>, IJavaObject), the JavaCast extension and the resource designer's hooks. There is
// no Java VM here: every JNI call does nothing and returns
// its default (a zero handle, null, false, 0).
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    /// <summary>
    /// What every Java peer (Java.Lang.Object and the bound Java interfaces) is.
    /// </summary>
    public interface IJavaObject
    {
    }

    public static class Extensions
    {
        /// <summary>
        /// On Android this asks the Java object for the interface; here the peer is the object.
        /// </summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance)
            where TResult : class, IJavaObject
        {
            return (TResult)instance;
        }
    }

    /// <summary>
    /// Names the generated Resource class of an assembly (Resource.designer.cs).
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        /// <summary>
        /// The name is not kept, unlike Mono.Android's attribute, which exposes it as FullName.
        /// </summary>
        public ResourceDesignerAttribute(string fullName)
        {
        }

        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// On Android this hands the application's resource ids to its libraries; here there are none.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        /// <summary>
        /// The name is not kept, unlike Mono.Android's RegisterAttribute, which exposes it as Name.
        /// </summary>
        public RegisterAttribute(string name)
        {
        }

        /// <summary>
        /// None of the three arguments are kept, while Mono.Android's attribute exposes them as
        /// Name, Signature and Connector.
        /// </summary>
        public RegisterAttribute(string name, string signature, string connector)
        {
        }

        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    /// <summary>
    /// An argument of a JNI call. Nothing reads it here, so it keeps no value.
    /// </summary>
    public struct JValue
    {
        public JValue(int value)
        {
        }

        public JValue(long value)
        {
        }

        public JValue(IntPtr value)
        {
        }

        public JValue(IJavaObject value)
        {
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// The real one wraps the delegate so Java exceptions are marshalled; here it is handed back.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }

    public class JavaDictionary<K, V>
    {
        /// <summary>
        /// Always null here, while Mono.Android wraps a non-zero handle in a dictionary backed by
        /// the Java map.
        /// </summary>
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return null;
        }

        /// <summary>
        /// Always a zero handle, so no Java map is created for the dictionary.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary)
        {
            return IntPtr.Zero;
        }
    }

    public static unsafe class JNIEnv
    {
        // Classes, method and field ids
        public static IntPtr FindClass(string classname)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Gives back the cached handle as it is and never fills it, so a zero cache stays zero. On
        /// Android this finds the class when the cache is empty, stores its handle there and then
        /// returns it.
        /// </summary>
        public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle)
        {
            return cachedJniClassHandle;
        }

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            return IntPtr.Zero;
        }

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
        {
            return false;
        }

        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            return null;
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            return IntPtr.Zero;
        }

        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature)
        {
            return IntPtr.Zero;
        }

        public static IntPtr GetFieldID(IntPtr kls, string name, string signature)
        {
            return IntPtr.Zero;
        }

        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature)
        {
            return IntPtr.Zero;
        }

        // References
        public static IntPtr NewGlobalRef(IntPtr jobject)
        {
            return IntPtr.Zero;
        }

        public static void DeleteGlobalRef(IntPtr jobject)
        {
        }

        public static void DeleteLocalRef(IntPtr jobject)
        {
        }

        /// <summary>
        /// Always a zero handle, even for a non-null object.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return IntPtr.Zero;
        }

        // Object creation
        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] constructorParameters)
        {
            return IntPtr.Zero;
        }

        public static IntPtr StartCreateInstance(Type type, string signature, params JValue[] constructorParameters)
        {
            return IntPtr.Zero;
        }

        public static IntPtr StartCreateInstance(Type type, string signature, JValue* constructorParameters)
        {
            return IntPtr.Zero;
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            return IntPtr.Zero;
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
            return IntPtr.Zero;
        }

        public static void FinishCreateInstance(IntPtr instance, string signature, params JValue[] constructorParameters)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, string signature, JValue* constructorParameters)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
        }

        // Instance method calls
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod)
        {
        }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
        }

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod)
        {
            return 0;
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod)
        {
            return IntPtr.Zero;
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            return IntPtr.Zero;
        }

        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
        {
        }

        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
        }

        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
        {
            return 0;
        }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
        {
            return IntPtr.Zero;
        }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return IntPtr.Zero;
        }

        // Static method calls
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod)
        {
        }

        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
        }

        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod)
        {
            return false;
        }

        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return false;
        }

        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod)
        {
            return IntPtr.Zero;
        }

        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return IntPtr.Zero;
        }

        // Fields
        public static int GetIntField(IntPtr jobject, IntPtr jfieldID)
        {
            return 0;
        }

        public static float GetFloatField(IntPtr jobject, IntPtr jfieldID)
        {
            return 0;
        }

        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID)
        {
            return IntPtr.Zero;
        }

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID)
        {
            return IntPtr.Zero;
        }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val)
        {
        }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, float val)
        {
        }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val)
        {
        }

        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val)
        {
        }

        // Strings and arrays
        public static IntPtr NewString(string text)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Always null, whatever handle is passed.
        /// </summary>
        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            return null;
        }

        public static IntPtr NewArray<T>(T[] array)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Always null, whatever the array handle or element type.
        /// </summary>
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            return null;
        }

        /// <summary>
        /// The destination array is left unchanged, unlike on Android, where the Java array's
        /// elements are copied into it.
        /// </summary>
        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
        }

        /// <summary>
        /// Nothing is copied back to the Java array.
        /// </summary>
        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
        }
    }
}
