// Stand-in for Mono.Android's Java.Util.Concurrent.TimeUnit.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Util.Concurrent
{
    [Register("java/util/concurrent/TimeUnit", DoNotGenerateAcw = true)]
    public sealed class TimeUnit : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/util/concurrent/TimeUnit", typeof(TimeUnit));

        internal TimeUnit(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        static TimeUnit Field(string name) =>
            GetObject<TimeUnit>(_members.StaticFields.GetObjectValue(name + ".Ljava/util/concurrent/TimeUnit;").Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Only Days is bound here; Mono.Android binds every unit.
        /// </summary>
        public static TimeUnit Days => Field("DAYS");
    }
}
