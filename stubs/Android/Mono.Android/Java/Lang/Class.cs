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

        private readonly Type _managedType;

        private Class(Type managedType)
        {
            _managedType = managedType;
        }

        // The Java class a bound type is registered for; a type of the app's own (a fragment) stands for itself.
        public static Class FromType(Type type) =>
            type.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute register
                ? GetObject<Class>(JniVM.NewRef(JniVM.FindClass(register.Name), false), JniHandleOwnership.TransferLocalRef)
                : new Class(type);

        // The name of an app's own type, which Fragment.Instantiate takes back.
        public string Name => _managedType.AssemblyQualifiedName;

        public Object NewInstance() =>
            GetObject<Object>(JniVM.NewRef(((java.lang.Class)JniVM.Target(Handle)).newInstance(), false), JniHandleOwnership.TransferLocalRef);
    }

    [Register("java/lang/Long", DoNotGenerateAcw = true)]
    public sealed class Long : Object
    {
        internal Long(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
