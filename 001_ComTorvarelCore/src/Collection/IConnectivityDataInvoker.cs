/*
 * Wraps a Java object that implements com/torvarel/core/collection/ConnectivityData, so managed
 * code can read its carrier strings, Enabled flag and Name and can call Collect. It also forwards
 * Java calls on managed IConnectivityData implementations back into managed code. Construction
 * validates the handle and holds a global reference to the object's concrete class. Members look
 * up JNI method IDs against that class on first use and cache them in per-instance fields. The
 * static n_ callbacks turn Java receiver handles into managed IConnectivityData without taking
 * ownership.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Collection;

/// <summary>
/// Wraps existing Java objects that implement com/torvarel/core/collection/ConnectivityData. No Java
/// class is produced for this type.
/// </summary>
[global::Android.Runtime.Register ("com/torvarel/core/collection/ConnectivityData", DoNotGenerateAcw=true)]
internal class IConnectivityDataInvoker : global::Java.Lang.Object, IConnectivityData {

	/// <summary>
	/// Peer members for the ConnectivityData interface. Its class handle is used only for the
	/// instance-of check in Validate.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/collection/ConnectivityData", typeof (IConnectivityDataInvoker));

	static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// The threshold class is the implementation's own class, held in class_ref, not the
		// ConnectivityData interface.
		get { return class_ref; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Global reference to the wrapped object's concrete class, set once in the constructor. All
	/// method IDs below are looked up against it, and Dispose clears it to zero.
	/// </summary>
	IntPtr class_ref;

	/// <summary>
	/// Returns the managed peer typed as IConnectivityData. The transfer argument controls whether
	/// the wrapper owns the given reference.
	/// </summary>
	public static new IConnectivityData? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<IConnectivityData> (handle, transfer);
	}

	static IntPtr Validate (IntPtr handle)
	{
		// This check runs before the base constructor, so no wrapper is created for a mismatched
		// handle. For example, a java.lang.Integer handle throws "Unable to convert instance of
		// type 'java.lang.Integer' to type 'com.torvarel.core.collection.ConnectivityData'."
		if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
					"com.torvarel.core.collection.ConnectivityData"));
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		// Deletes the global class reference at most once. Resetting the field to zero makes a
		// second Dispose skip the deletion.
		if (this.class_ref != global::System.IntPtr.Zero)
			global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = global::System.IntPtr.Zero;
		base.Dispose (disposing);
	}

	public IConnectivityDataInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// Reads the class through Handle, which the base constructor has already set. The local
		// reference is promoted to a global one that outlives this JNI frame and is then freed.
		IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
		this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
		global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
	}

	static Delegate? cb_getCarrier;
#pragma warning disable 0169
	static Delegate GetGetCarrierHandler ()
	{
		// The delegate is created on the first request and reused afterwards. Racing first calls
		// may each build one, and either can end up cached.
		if (cb_getCarrier == null)
			cb_getCarrier = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCarrier));
		return cb_getCarrier;
	}

	static IntPtr n_GetCarrier (IntPtr jnienv, IntPtr native__this)
	{
		// Called from Java on a managed implementation. The receiver is looked up without taking
		// ownership, and the Carrier string is returned as a new local reference for Java.
		global::Com.Torvarel.Core.Collection.IConnectivityData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IConnectivityData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.Carrier);
	}
#pragma warning restore 0169

	/// <summary>
	/// Zero until the first Carrier read looks up getCarrier on class_ref. After that the ID is
	/// reused for this instance.
	/// </summary>
	IntPtr id_getCarrier;
	public unsafe string? Carrier {
		get {
			if (id_getCarrier == IntPtr.Zero)
				id_getCarrier = JNIEnv.GetMethodID (class_ref, "getCarrier", "()Ljava/lang/String;");
			// With TransferLocalRef, GetString frees the call's local reference after reading it.
			// A null Java string becomes null.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCarrier), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_getCarrierIso;
#pragma warning disable 0169
	static Delegate GetGetCarrierIsoHandler ()
	{
		if (cb_getCarrierIso == null)
			cb_getCarrierIso = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCarrierIso));
		return cb_getCarrierIso;
	}

	static IntPtr n_GetCarrierIso (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Collection.IConnectivityData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IConnectivityData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.CarrierIso);
	}
#pragma warning restore 0169

	IntPtr id_getCarrierIso;
	public unsafe string? CarrierIso {
		get {
			if (id_getCarrierIso == IntPtr.Zero)
				id_getCarrierIso = JNIEnv.GetMethodID (class_ref, "getCarrierIso", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCarrierIso), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_getCarrierMcc;
#pragma warning disable 0169
	static Delegate GetGetCarrierMccHandler ()
	{
		if (cb_getCarrierMcc == null)
			cb_getCarrierMcc = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCarrierMcc));
		return cb_getCarrierMcc;
	}

	static IntPtr n_GetCarrierMcc (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Collection.IConnectivityData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IConnectivityData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.CarrierMcc);
	}
#pragma warning restore 0169

	IntPtr id_getCarrierMcc;
	/// <summary>
	/// CarrierMcc, CarrierMnc and CarrierIso share this pattern; each keeps its own cached method
	/// ID.
	/// </summary>
	public unsafe string? CarrierMcc {
		get {
			if (id_getCarrierMcc == IntPtr.Zero)
				id_getCarrierMcc = JNIEnv.GetMethodID (class_ref, "getCarrierMcc", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCarrierMcc), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_getCarrierMnc;
#pragma warning disable 0169
	static Delegate GetGetCarrierMncHandler ()
	{
		if (cb_getCarrierMnc == null)
			cb_getCarrierMnc = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCarrierMnc));
		return cb_getCarrierMnc;
	}

	static IntPtr n_GetCarrierMnc (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Collection.IConnectivityData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IConnectivityData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.CarrierMnc);
	}
#pragma warning restore 0169

	IntPtr id_getCarrierMnc;
	public unsafe string? CarrierMnc {
		get {
			if (id_getCarrierMnc == IntPtr.Zero)
				id_getCarrierMnc = JNIEnv.GetMethodID (class_ref, "getCarrierMnc", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCarrierMnc), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_collect_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
	static Delegate GetCollect_Lkotlin_coroutines_Continuation_Handler ()
	{
		if (cb_collect_Lkotlin_coroutines_Continuation_ == null)
			cb_collect_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_Collect_Lkotlin_coroutines_Continuation_));
		return cb_collect_Lkotlin_coroutines_Continuation_;
	}

	/// <summary>
	/// Neither the receiver nor the continuation handle is owned here, because both belong to the
	/// Java caller. The result of Collect is returned to Java as a new local reference.
	/// </summary>
	static IntPtr n_Collect_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_continuation)
	{
		global::Com.Torvarel.Core.Collection.IConnectivityData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IConnectivityData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		global::Kotlin.Coroutines.IContinuation continuation = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_continuation, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.Collect (continuation));
	}
#pragma warning restore 0169

	IntPtr id_collect_Lkotlin_coroutines_Continuation_;
	/// <summary>
	/// Matches the JVM form of a Kotlin suspend function: the continuation comes last, and the
	/// Object result is either the value or the suspension marker.
	/// </summary>
	public unsafe global::Java.Lang.Object? Collect (global::Kotlin.Coroutines.IContinuation? continuation)
	{
		if (id_collect_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
			id_collect_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "collect", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
		JValue* __args = stackalloc JValue [1];
		// Null becomes a null Java reference. Any other continuation is cast to Java.Lang.Object
		// for its handle, and the cast throws if the implementor does not derive from it.
		__args [0] = new JValue (continuation == null ? IntPtr.Zero : ((global::Java.Lang.Object) continuation).Handle);
		// Ownership of the returned local reference passes to the new wrapper, and a null result
		// still yields null despite the !.
		return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_collect_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef)!;
	}

	static Delegate? cb_getEnabled;
#pragma warning disable 0169
	static Delegate GetGetEnabledHandler ()
	{
		if (cb_getEnabled == null)
			cb_getEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetEnabled));
		return cb_getEnabled;
	}

	static bool n_GetEnabled (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Collection.IConnectivityData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IConnectivityData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return __this.Enabled;
	}
#pragma warning restore 0169

	static Delegate? cb_setEnabled_Z;
#pragma warning disable 0169
	static Delegate GetSetEnabled_ZHandler ()
	{
		if (cb_setEnabled_Z == null)
			cb_setEnabled_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetEnabled_Z));
		return cb_setEnabled_Z;
	}

	static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		global::Com.Torvarel.Core.Collection.IConnectivityData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IConnectivityData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		__this.Enabled = value;
	}
#pragma warning restore 0169

	/// <summary>
	/// Enabled has separate IDs for getEnabled and setEnabled, each filled on its first use.
	/// </summary>
	IntPtr id_getEnabled;
	IntPtr id_setEnabled_Z;
	public unsafe bool Enabled {
		get {
			if (id_getEnabled == IntPtr.Zero)
				id_getEnabled = JNIEnv.GetMethodID (class_ref, "getEnabled", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_getEnabled);
		}
		set {
			if (id_setEnabled_Z == IntPtr.Zero)
				id_setEnabled_Z = JNIEnv.GetMethodID (class_ref, "setEnabled", "(Z)V");
			// The boolean is placed in a single stack-allocated JValue that lives only for this
			// call to setEnabled(Z)V.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value);
			JNIEnv.CallVoidMethod (Handle, id_setEnabled_Z, __args);
		}
	}

	static Delegate? cb_getName;
#pragma warning disable 0169
	static Delegate GetGetNameHandler ()
	{
		if (cb_getName == null)
			cb_getName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetName));
		return cb_getName;
	}

	static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Collection.IConnectivityData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IConnectivityData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.Name);
	}
#pragma warning restore 0169

	IntPtr id_getName;
	public unsafe string? Name {
		get {
			if (id_getName == IntPtr.Zero)
				id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
			// Reads Name through getName on the concrete class. A null Java result maps to a null
			// managed string.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
		}
	}
}
