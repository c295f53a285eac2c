// Stand-in for Mono.Android's Android.App.Application: the process-wide application object.
using System;
using Android.Runtime;

namespace Android.App
{
    public class Application : Java.Lang.Object
    {
        public Application()
        {
        }

        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
