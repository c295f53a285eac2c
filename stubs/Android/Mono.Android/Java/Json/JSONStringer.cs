// Stand-in for Mono.Android's Org.Json.JSONStringer.
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Json
{
    [Register("org/json/JSONStringer", DoNotGenerateAcw = true)]
    public class JSONStringer : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("org/json/JSONStringer", typeof(JSONStringer));

        protected JSONStringer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public unsafe JSONStringer() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Mono.Android also calls FinishCreateInstance after SetHandle; this stub skips that
            // call.
            SetHandle(_members.InstanceMethods.StartCreateInstance("()V", GetType(), null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        unsafe JSONStringer Call(string encodedMember) =>
            GetObject<JSONStringer>(_members.InstanceMethods.InvokeNonvirtualObjectMethod(encodedMember, this, null).Handle, JniHandleOwnership.TransferLocalRef);

        public JSONStringer Object() => Call("object.()Lorg/json/JSONStringer;");
        public JSONStringer EndObject() => Call("endObject.()Lorg/json/JSONStringer;");
    }
}
