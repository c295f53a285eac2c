// Stand-in for Mono.Android's Java.Lang.Class and Java.Lang.Long.
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        internal Class(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        // The Java class a bound type is registered for.
        public static Class FromType(Type type) =>
            GetObject<Class>(JniVM.NewRef(JniVM.FindClass(type.GetCustomAttribute<RegisterAttribute>(false).Name), false), JniHandleOwnership.TransferLocalRef);

        public Object NewInstance() =>
            GetObject<Object>(JniVM.NewRef(((java.lang.Class)JniVM.Target(Handle)).newInstance(), false), JniHandleOwnership.TransferLocalRef);
    }

    [Register("java/lang/Long", DoNotGenerateAcw = true)]
    public sealed class Long : Object
    {
        internal Long(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public long LongValue() => (long)JniVM.Call(JniVM.Target(Handle), "longValue", "()J");
    }
}
