// Stand-in for Mono.Android's Java.IO.File.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.IO
{
    [Register("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object
    {
        protected File(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public string Path => (string)JniVM.Call(JniVM.Target(Handle), "getPath", "()Ljava/lang/String;");
    }
}
