/*
 * Lets managed code use a Java object that implements the com/torvarel/core/collection/AppData
 * interface, and lets Java call back into managed IAppData implementations. The constructor checks
 * the handle's type, then keeps a global reference to the object's concrete class. Each property
 * and Collect look up their JNI method ID against that class on first use, cache it in a
 * per-instance field, and invoke it on Handle. The static n_ methods go the other way: they
 * resolve the Java receiver to its managed IAppData and forward the call. Dispose releases the
 * class reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Collection;

/// <summary>
/// No Java class is produced for this type. It only wraps Java objects that already implement
/// com/torvarel/core/collection/AppData.
/// </summary>
[global::Android.Runtime.Register ("com/torvarel/core/collection/AppData", DoNotGenerateAcw=true)]
internal class IAppDataInvoker : global::Java.Lang.Object, IAppData {

	/// <summary>
	/// Peer member table keyed by the Java interface name; java_class_ref below reads the
	/// interface's class handle from it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/collection/AppData", typeof (IAppDataInvoker));

	/// <summary>
	/// Class handle of the AppData interface itself. Only Validate uses it, for the instance-of
	/// check; method lookups use class_ref instead.
	/// </summary>
	static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// Reports the concrete runtime class of the wrapped object, which the constructor stored
		// in class_ref, rather than the interface class.
		get { return class_ref; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Global reference to the concrete Java class of the wrapped object. Every GetMethodID call in
	/// this type resolves against it, so method IDs come from the real implementation class. It is
	/// zero after Dispose.
	/// </summary>
	IntPtr class_ref;

	/// <summary>
	/// Hides the base GetObject so that callers get the result typed as IAppData. The transfer flag
	/// decides whether the returned wrapper takes over the JNI reference.
	/// </summary>
	public static new IAppData? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<IAppData> (handle, transfer);
	}

	static IntPtr Validate (IntPtr handle)
	{
		// Runs as the argument to the base constructor, so a handle whose object does not
		// implement AppData throws before the base class takes ownership. For example, a
		// java.lang.String handle yields "Unable to convert instance of type 'java.lang.String' to
		// type 'com.torvarel.core.collection.AppData'."
		if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
					"com.torvarel.core.collection.AppData"));
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		// Together with the reset below, the zero check makes repeated Dispose calls delete the
		// global reference only once. The class reference is released before base.Dispose handles
		// the instance itself.
		if (this.class_ref != global::System.IntPtr.Zero)
			global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = global::System.IntPtr.Zero;
		base.Dispose (disposing);
	}

	public IAppDataInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass returns a local reference that is valid only in the current JNI frame. It
		// is promoted to a global reference for the wrapper's lifetime, and the local one is
		// deleted at once so it does not occupy the local reference table.
		IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
		this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
		global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
	}

	static Delegate? cb_getAppBuild;
#pragma warning disable 0169
	static Delegate GetGetAppBuildHandler ()
	{
		// Builds the marshaling delegate lazily and keeps it in a static field. The check is not
		// synchronized, so concurrent first calls can each create a delegate, and either one may
		// be returned.
		if (cb_getAppBuild == null)
			cb_getAppBuild = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAppBuild));
		return cb_getAppBuild;
	}

	static IntPtr n_GetAppBuild (IntPtr jnienv, IntPtr native__this)
	{
		// Handles Java calling into a managed IAppData. The receiver handle stays owned by the
		// Java caller (DoNotTransfer), and the string goes back to Java as a new local reference.
		global::Com.Torvarel.Core.Collection.IAppData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IAppData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.AppBuild);
	}
#pragma warning restore 0169

	/// <summary>
	/// Cached method ID for getAppBuild. IntPtr.Zero means it has not been looked up yet; the
	/// lookup happens on the first read of AppBuild.
	/// </summary>
	IntPtr id_getAppBuild;
	public unsafe string? AppBuild {
		get {
			if (id_getAppBuild == IntPtr.Zero)
				id_getAppBuild = JNIEnv.GetMethodID (class_ref, "getAppBuild", "()Ljava/lang/String;");
			// TransferLocalRef lets GetString release the local reference returned by the call
			// after reading it. A null Java string becomes a null managed string.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAppBuild), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_getAppMemoryUsage;
#pragma warning disable 0169
	static Delegate GetGetAppMemoryUsageHandler ()
	{
		if (cb_getAppMemoryUsage == null)
			cb_getAppMemoryUsage = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_J (n_GetAppMemoryUsage));
		return cb_getAppMemoryUsage;
	}

	static long n_GetAppMemoryUsage (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Collection.IAppData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IAppData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		// The long value crosses JNI as a primitive, so no reference is created for the return.
		return __this.AppMemoryUsage;
	}
#pragma warning restore 0169

	IntPtr id_getAppMemoryUsage;
	public unsafe long AppMemoryUsage {
		get {
			if (id_getAppMemoryUsage == IntPtr.Zero)
				id_getAppMemoryUsage = JNIEnv.GetMethodID (class_ref, "getAppMemoryUsage", "()J");
			// The signature "()J" returns a primitive long, so unlike the string getters there is
			// no local reference to release.
			return JNIEnv.CallLongMethod (Handle, id_getAppMemoryUsage);
		}
	}

	static Delegate? cb_getAppName;
#pragma warning disable 0169
	static Delegate GetGetAppNameHandler ()
	{
		if (cb_getAppName == null)
			cb_getAppName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAppName));
		return cb_getAppName;
	}

	static IntPtr n_GetAppName (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Collection.IAppData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IAppData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.AppName);
	}
#pragma warning restore 0169

	IntPtr id_getAppName;
	public unsafe string? AppName {
		get {
			if (id_getAppName == IntPtr.Zero)
				id_getAppName = JNIEnv.GetMethodID (class_ref, "getAppName", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAppName), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_getAppRdns;
#pragma warning disable 0169
	static Delegate GetGetAppRdnsHandler ()
	{
		if (cb_getAppRdns == null)
			cb_getAppRdns = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAppRdns));
		return cb_getAppRdns;
	}

	static IntPtr n_GetAppRdns (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Collection.IAppData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IAppData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.AppRdns);
	}
#pragma warning restore 0169

	IntPtr id_getAppRdns;
	/// <summary>
	/// Follows the same lookup-once-then-call pattern as AppBuild, with its own cached ID in
	/// id_getAppRdns.
	/// </summary>
	public unsafe string? AppRdns {
		get {
			if (id_getAppRdns == IntPtr.Zero)
				id_getAppRdns = JNIEnv.GetMethodID (class_ref, "getAppRdns", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAppRdns), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_getAppUuid;
#pragma warning disable 0169
	static Delegate GetGetAppUuidHandler ()
	{
		if (cb_getAppUuid == null)
			cb_getAppUuid = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAppUuid));
		return cb_getAppUuid;
	}

	static IntPtr n_GetAppUuid (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Collection.IAppData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IAppData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.AppUuid);
	}
#pragma warning restore 0169

	IntPtr id_getAppUuid;
	public unsafe string? AppUuid {
		get {
			if (id_getAppUuid == IntPtr.Zero)
				id_getAppUuid = JNIEnv.GetMethodID (class_ref, "getAppUuid", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAppUuid), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_getAppVersion;
#pragma warning disable 0169
	static Delegate GetGetAppVersionHandler ()
	{
		if (cb_getAppVersion == null)
			cb_getAppVersion = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAppVersion));
		return cb_getAppVersion;
	}

	static IntPtr n_GetAppVersion (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Torvarel.Core.Collection.IAppData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IAppData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.AppVersion);
	}
#pragma warning restore 0169

	IntPtr id_getAppVersion;
	public unsafe string? AppVersion {
		get {
			if (id_getAppVersion == IntPtr.Zero)
				id_getAppVersion = JNIEnv.GetMethodID (class_ref, "getAppVersion", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAppVersion), JniHandleOwnership.TransferLocalRef);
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
	/// The managed side of Collect. Both incoming handles belong to the Java caller, so neither
	/// wrapper takes ownership. The object that Collect returns goes back as a new local reference.
	/// </summary>
	static IntPtr n_Collect_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_continuation)
	{
		global::Com.Torvarel.Core.Collection.IAppData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IAppData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		global::Kotlin.Coroutines.IContinuation continuation = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_continuation, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.Collect (continuation));
	}
#pragma warning restore 0169

	IntPtr id_collect_Lkotlin_coroutines_Continuation_;
	/// <summary>
	/// The JNI signature has the JVM shape of a Kotlin suspend function. The continuation is the
	/// final parameter, and the returned Object is either the result or the coroutine suspension
	/// marker, so callers must handle both.
	/// </summary>
	public unsafe global::Java.Lang.Object? Collect (global::Kotlin.Coroutines.IContinuation? continuation)
	{
		if (id_collect_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
			id_collect_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "collect", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
		JValue* __args = stackalloc JValue [1];
		// A null continuation is passed as a null Java reference. A non-null continuation must
		// derive from Java.Lang.Object, or the cast throws InvalidCastException.
		__args [0] = new JValue (continuation == null ? IntPtr.Zero : ((global::Java.Lang.Object) continuation).Handle);
		// The returned wrapper takes over the local reference from the call. The ! only silences
		// the nullable warning, so a null Java result still comes back as null.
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
		global::Com.Torvarel.Core.Collection.IAppData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IAppData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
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
		global::Com.Torvarel.Core.Collection.IAppData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IAppData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		// Writes that start in Java go straight to the managed implementation's Enabled setter.
		__this.Enabled = value;
	}
#pragma warning restore 0169

	/// <summary>
	/// The getter and setter resolve different Java methods, so each has its own cached ID. Reading
	/// Enabled does not prepare the ID used for writing it.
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
			// A one-element argument array on the stack holds the boolean for setEnabled(Z)V. It
			// lives only for the duration of this call.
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
		global::Com.Torvarel.Core.Collection.IAppData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IAppData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.Name);
	}
#pragma warning restore 0169

	IntPtr id_getName;
	public unsafe string? Name {
		get {
			if (id_getName == IntPtr.Zero)
				id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
			// Like the other string getters, this releases the call's local reference and maps a
			// null Java result to null.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
		}
	}
}
