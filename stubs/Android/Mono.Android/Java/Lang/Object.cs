// Stand-in for Mono.Android's Java.Lang.Object: the base of every Java peer.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public partial class Object : IDisposable, IJavaObject, IJavaPeerable
    {
        IntPtr handle;

        // A managed peer made by `new` is its own Java object.
        public Object()
        {
            handle = JniVM.NewSelfRef(this);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        JniObjectReference IJavaPeerable.PeerReference => new JniObjectReference(handle);

        /// <summary>
        /// Null in this stub, where Mono.Android gives the peer members of java/lang/Object.
        /// </summary>
        public virtual JniPeerMembers JniPeerMembers => null;

        /// <summary>
        /// Always zero here; Mono.Android gives the java/lang/Object class reference.
        /// </summary>
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = transfer == JniHandleOwnership.TransferGlobalRef ? value : JNIEnv.NewGlobalRef(value);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JNIEnv.DeleteLocalRef(value);
            JniVM.RegisterPeer(JniVM.Target(handle), this);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            GetObject<T>(handle, transfer);

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            (T)JniVM.GetObject(handle, transfer, typeof(T));

        /// <summary>
        /// This stub wraps the string in a plain Object, where Mono.Android returns a
        /// Java.Lang.String.
        /// </summary>
        public static implicit operator Object(string value) => value == null ? null : new Object(JNIEnv.NewString(value), JniHandleOwnership.TransferLocalRef);

        public static implicit operator Object(long value) => new Object(JniVM.NewRef(value, false), JniHandleOwnership.TransferLocalRef);

        public override string ToString()
        {
            var target = JniVM.Target(handle);
            return target == null || target == this ? base.ToString() : JniVM.JavaToString(JniVM.Call(target, "toString", "()Ljava/lang/String;"));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (handle == IntPtr.Zero)
                return;
            JniVM.UnregisterPeer(JniVM.Target(handle), this);
            JNIEnv.DeleteGlobalRef(handle);
            handle = IntPtr.Zero;
        }
    }
}
