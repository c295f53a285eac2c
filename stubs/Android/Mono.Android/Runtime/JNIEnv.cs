// Stand-in for Mono.Android's Android.Runtime JNI surface: Register, IJavaObject, JNIEnv, JValue and the peer members.
using System;
using System.Linq;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor
        | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector) : this(name)
        {
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    public readonly struct JValue
    {
        readonly long value;

        public JValue(bool value) => this.value = value ? 1 : 0;
        public JValue(IntPtr value) => this.value = (long) value;
        public JValue(IJavaObject value) => this.value = (long) (value?.Handle ?? IntPtr.Zero);
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged, where Mono.Android wraps it in a handler that catches
        /// managed exceptions.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class JNIEnv
    {
        static readonly List<(string Name, string Signature)> methods = new List<(string, string)> { default };

        public static IntPtr NewString(string text) => JniVM.NewRef(text, false);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = (string) JniVM.Target(value);
            Release(value, transfer);
            return text;
        }

        static void Release(IntPtr value, JniHandleOwnership transfer)
        {
            if (transfer == JniHandleOwnership.TransferLocalRef || transfer == JniHandleOwnership.TransferGlobalRef)
                JniVM.DeleteRef(value, transfer == JniHandleOwnership.TransferGlobalRef);
        }

        public static void DeleteLocalRef(IntPtr handle) => JniVM.DeleteRef(handle, false);
        public static void DeleteGlobalRef(IntPtr handle) => JniVM.DeleteRef(handle, true);
        public static IntPtr NewGlobalRef(IntPtr handle) => JniVM.NewRef(JniVM.Target(handle), true);
        public static IntPtr GetObjectClass(IntPtr handle) => JniVM.NewRef(JniVM.ClassOf(JniVM.Target(handle)), false);
        public static bool IsInstanceOf(IntPtr handle, IntPtr klass) => ((java.lang.Class) JniVM.Target(klass)).isInstance(JniVM.Target(handle));
        public static string GetClassNameFromInstance(IntPtr handle) => JniVM.ClassOf(JniVM.Target(handle)).Name.Replace('/', '.');

        /// <summary>
        /// This stub ignores klass and never checks that the method exists. Each call appends the
        /// name and signature and returns its list index, so the same method asked for twice gets
        /// two IDs. Slot 0 holds the default entry, so no ID is zero. Android's GetMethodID looks
        /// the method up on the class and throws when it is missing.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr klass, string name, string signature)
        {
            lock (methods) {
                methods.Add((name, signature));
                return (IntPtr) (methods.Count - 1);
            }
        }

        static unsafe object Call(IntPtr handle, IntPtr methodId, JValue* args)
        {
            (string Name, string Signature) m;
            lock (methods)
                m = methods[(int) methodId];
            return JniVM.Call(JniVM.Target(handle), m.Name, m.Signature, JniVM.Args(m.Signature, (long*) args));
        }

        public static unsafe IntPtr CallObjectMethod(IntPtr handle, IntPtr methodId) => CallObjectMethod(handle, methodId, null);
        public static unsafe IntPtr CallObjectMethod(IntPtr handle, IntPtr methodId, JValue* args) => JniVM.NewRef(Call(handle, methodId, args), false);
        public static unsafe bool CallBooleanMethod(IntPtr handle, IntPtr methodId) => CallBooleanMethod(handle, methodId, null);
        public static unsafe bool CallBooleanMethod(IntPtr handle, IntPtr methodId, JValue* args) => (bool) Call(handle, methodId, args);
        public static unsafe long CallLongMethod(IntPtr handle, IntPtr methodId) => (long) Call(handle, methodId, null);
        public static unsafe int CallIntMethod(IntPtr handle, IntPtr methodId) => (int) Call(handle, methodId, null);
        public static unsafe void CallVoidMethod(IntPtr handle, IntPtr methodId, JValue* args) => Call(handle, methodId, args);

        public static IntPtr ToLocalJniHandle(IJavaObject value) => JniVM.NewRef(JniVM.ToJava(value), false);

        // Java arrays are object[] on the Java side.
        public static Array GetArray(IntPtr array, JniHandleOwnership transfer, Type elementType)
        {
            var items = (object[]) JniVM.Target(array);
            if (items == null)
                return null;
            var result = Array.CreateInstance(elementType, items.Length);
            for (int i = 0; i < items.Length; i++)
                result.SetValue(JniVM.FromJava(items[i], elementType), i);
            Release(array, transfer);
            return result;
        }

        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : JniVM.NewRef(array.Select(i => JniVM.ToJava(i)).ToArray(), false);

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            var items = (object[]) JniVM.Target(src);
            for (int i = 0; i < dest.Length; i++)
                dest[i] = JniVM.FromJava<T>(items[i]);
        }

        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            var items = (object[]) JniVM.Target(dest);
            for (int i = 0; i < src.Length; i++)
                items[i] = JniVM.ToJava(src[i]);
        }
    }
}
