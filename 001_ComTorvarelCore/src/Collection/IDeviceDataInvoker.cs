/*
 * Wraps a Java object that implements the DeviceData interface so managed code can read its
 * values, and lets Java call into a managed IDeviceData through static callbacks. Reading a
 * property goes to Java: the getter looks up the Java method ID on first use against the object's
 * own runtime class, calls it through JNI, and turns the result into a .NET value. Calls from Java
 * come in through the static n_ functions: each finds the managed object behind the native handle,
 * reads the matching property, and turns strings into new Java strings. The constructor must set
 * the class reference before any property is read, and Dispose releases it.
 */
using System;
using Android.Runtime;

namespace Com.Torvarel.Core.Collection {

	/// <summary>
	/// Ties this class to the Java type name so the runtime can pick it as the wrapper for that
	/// interface; DoNotGenerateAcw stops a Java-side callable wrapper from being produced for the
	/// class itself.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/collection/DeviceData", DoNotGenerateAcw=true)]
	internal class IDeviceDataInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.Collection.IDeviceData {

		/// <summary>
		/// Shared by all instances; it holds the Java class reference for the interface name and
		/// the managed type that `ThresholdType` reports.
		/// </summary>
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/collection/DeviceData", typeof (IDeviceDataInvoker));

		/// <summary>
		/// This is the interface class, not the object's concrete class, so `Validate` uses it to
		/// test whether a handle implements DeviceData at all.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Hands the runtime the concrete class held in `class_ref`, which is zero until the
		/// constructor has run and again after Dispose.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A global reference to the wrapped object's runtime class, owned by this instance; every
		/// method ID lookup below resolves against it, so it must be non-zero before any property
		/// is read.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the existing managed wrapper for the handle, or builds a new one, and applies
		/// the given ownership rule to the handle.
		/// </summary>
		public static global::Com.Torvarel.Core.Collection.IDeviceData GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument, so a handle of the wrong type is rejected
		/// before any base state is set up.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// If the object does not implement the interface, the cast fails with the actual Java
			// class name in the message, for example a handle to a plain java.lang.Object is
			// reported under its own class name.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.core.collection.DeviceData"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zero marks a reference that was never made or was already freed; the check and the
			// reset after it keep a second Dispose from deleting the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// The base dispose runs last, after the class reference is gone, so the base class can
			// then release the object handle itself.
			base.Dispose (disposing);
		}

		public IDeviceDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which stays valid only within the current
			// JNI frame, so it cannot be kept in a field as it is.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// Promoting it to a global reference lets it outlive this call and be used by every
			// later property read on any thread.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is freed right away so it does not take up a slot in the local
			// reference table.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached once per process and shared by all instances; it stays null until the handler
		/// getter first runs.
		/// </summary>
		static Delegate cb_getDevice;
#pragma warning disable 0169
		static Delegate GetGetDeviceHandler ()
		{
			// The delegate is built on first request and reused afterward; with no lock, two
			// threads that race on the first call may each build one, and the later assignment is
			// the one kept.
			if (cb_getDevice == null)
				cb_getDevice = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDevice);
			return cb_getDevice;
		}

		/// <summary>
		/// Entry point for calls from Java: the first argument is the JNI environment and the
		/// second is the Java object the call was made on.
		/// </summary>
		static IntPtr n_GetDevice (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of the incoming reference with Java, since JNI frees
			// arguments when the native call returns.
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a new Java string from the managed value and returns it as a
			// reference that Java receives as the method's return value.
			return JNIEnv.NewString (__this.Device);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero means the ID has not been looked up yet. The field is per instance, so each wrapper
		/// does its own first lookup against its own class_ref.
		/// </summary>
		IntPtr id_getDevice;
		public string Device {
			get {
				// The lookup happens once, on first read; later reads reuse the stored ID and skip
				// the name-and-signature search.
				if (id_getDevice == IntPtr.Zero)
					id_getDevice = JNIEnv.GetMethodID (class_ref, "getDevice", "()Ljava/lang/String;");
				// TransferLocalRef hands the returned local reference to GetString, which reads
				// the characters into a .NET string and then frees that reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDevice), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceArchitecture;
#pragma warning disable 0169
		static Delegate GetGetDeviceArchitectureHandler ()
		{
			if (cb_getDeviceArchitecture == null)
				cb_getDeviceArchitecture = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceArchitecture);
			return cb_getDeviceArchitecture;
		}

		/// <summary>
		/// Same path as the device callback: find the managed object behind the handle, read its
		/// property, and return a new Java string.
		/// </summary>
		static IntPtr n_GetDeviceArchitecture (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceArchitecture);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceArchitecture;
		public string DeviceArchitecture {
			get {
				if (id_getDeviceArchitecture == IntPtr.Zero)
					id_getDeviceArchitecture = JNIEnv.GetMethodID (class_ref, "getDeviceArchitecture", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceArchitecture), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceAvailableExternalStorage;
#pragma warning disable 0169
		static Delegate GetGetDeviceAvailableExternalStorageHandler ()
		{
			if (cb_getDeviceAvailableExternalStorage == null)
				cb_getDeviceAvailableExternalStorage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDeviceAvailableExternalStorage);
			return cb_getDeviceAvailableExternalStorage;
		}

		/// <summary>
		/// Numeric results need no conversion: the long goes straight back to Java as a jlong, with
		/// no new reference to create or free.
		/// </summary>
		static long n_GetDeviceAvailableExternalStorage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DeviceAvailableExternalStorage;
		}
#pragma warning restore 0169

		IntPtr id_getDeviceAvailableExternalStorage;
		public long DeviceAvailableExternalStorage {
			get {
				if (id_getDeviceAvailableExternalStorage == IntPtr.Zero)
					id_getDeviceAvailableExternalStorage = JNIEnv.GetMethodID (class_ref, "getDeviceAvailableExternalStorage", "()J");
				// CallLongMethod returns the primitive value directly, so unlike the string
				// getters there is no reference ownership to handle.
				return JNIEnv.CallLongMethod  (Handle, id_getDeviceAvailableExternalStorage);
			}
		}

		static Delegate cb_getDeviceAvailableSystemStorage;
#pragma warning disable 0169
		static Delegate GetGetDeviceAvailableSystemStorageHandler ()
		{
			if (cb_getDeviceAvailableSystemStorage == null)
				cb_getDeviceAvailableSystemStorage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDeviceAvailableSystemStorage);
			return cb_getDeviceAvailableSystemStorage;
		}

		static long n_GetDeviceAvailableSystemStorage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DeviceAvailableSystemStorage;
		}
#pragma warning restore 0169

		IntPtr id_getDeviceAvailableSystemStorage;
		public long DeviceAvailableSystemStorage {
			get {
				if (id_getDeviceAvailableSystemStorage == IntPtr.Zero)
					id_getDeviceAvailableSystemStorage = JNIEnv.GetMethodID (class_ref, "getDeviceAvailableSystemStorage", "()J");
				return JNIEnv.CallLongMethod  (Handle, id_getDeviceAvailableSystemStorage);
			}
		}

		static Delegate cb_getDeviceBatteryPercent;
#pragma warning disable 0169
		static Delegate GetGetDeviceBatteryPercentHandler ()
		{
			if (cb_getDeviceBatteryPercent == null)
				cb_getDeviceBatteryPercent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDeviceBatteryPercent);
			return cb_getDeviceBatteryPercent;
		}

		/// <summary>
		/// The battery value crosses as a 32-bit int both ways; this code does not check or clamp
		/// its range.
		/// </summary>
		static int n_GetDeviceBatteryPercent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DeviceBatteryPercent;
		}
#pragma warning restore 0169

		IntPtr id_getDeviceBatteryPercent;
		public int DeviceBatteryPercent {
			get {
				if (id_getDeviceBatteryPercent == IntPtr.Zero)
					id_getDeviceBatteryPercent = JNIEnv.GetMethodID (class_ref, "getDeviceBatteryPercent", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getDeviceBatteryPercent);
			}
		}

		static Delegate cb_getDeviceCpuType;
#pragma warning disable 0169
		static Delegate GetGetDeviceCpuTypeHandler ()
		{
			if (cb_getDeviceCpuType == null)
				cb_getDeviceCpuType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceCpuType);
			return cb_getDeviceCpuType;
		}

		static IntPtr n_GetDeviceCpuType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceCpuType);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceCpuType;
		public string DeviceCpuType {
			get {
				if (id_getDeviceCpuType == IntPtr.Zero)
					id_getDeviceCpuType = JNIEnv.GetMethodID (class_ref, "getDeviceCpuType", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceCpuType), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceIsCharging;
#pragma warning disable 0169
		static Delegate GetGetDeviceIsChargingHandler ()
		{
			if (cb_getDeviceIsCharging == null)
				cb_getDeviceIsCharging = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetDeviceIsCharging);
			return cb_getDeviceIsCharging;
		}

		/// <summary>
		/// The managed bool goes back to Java as a jboolean, so this callback, like the numeric
		/// ones, creates no object.
		/// </summary>
		static bool n_GetDeviceIsCharging (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DeviceIsCharging;
		}
#pragma warning restore 0169

		IntPtr id_getDeviceIsCharging;
		public bool DeviceIsCharging {
			get {
				if (id_getDeviceIsCharging == IntPtr.Zero)
					id_getDeviceIsCharging = JNIEnv.GetMethodID (class_ref, "getDeviceIsCharging", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_getDeviceIsCharging);
			}
		}

		static Delegate cb_getDeviceLanguage;
#pragma warning disable 0169
		static Delegate GetGetDeviceLanguageHandler ()
		{
			if (cb_getDeviceLanguage == null)
				cb_getDeviceLanguage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceLanguage);
			return cb_getDeviceLanguage;
		}

		static IntPtr n_GetDeviceLanguage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceLanguage);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceLanguage;
		public string DeviceLanguage {
			get {
				if (id_getDeviceLanguage == IntPtr.Zero)
					id_getDeviceLanguage = JNIEnv.GetMethodID (class_ref, "getDeviceLanguage", "()Ljava/lang/String;");
				// Every string property reads through the same path: call the object method, then
				// let GetString take the returned local reference and free it.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceLanguage), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceLogicalResolution;
#pragma warning disable 0169
		static Delegate GetGetDeviceLogicalResolutionHandler ()
		{
			if (cb_getDeviceLogicalResolution == null)
				cb_getDeviceLogicalResolution = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceLogicalResolution);
			return cb_getDeviceLogicalResolution;
		}

		static IntPtr n_GetDeviceLogicalResolution (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The resolution value is passed as text, not as numbers, because the Java method
			// returns a String; any splitting into width and height would be up to the caller.
			return JNIEnv.NewString (__this.DeviceLogicalResolution);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceLogicalResolution;
		public string DeviceLogicalResolution {
			get {
				if (id_getDeviceLogicalResolution == IntPtr.Zero)
					id_getDeviceLogicalResolution = JNIEnv.GetMethodID (class_ref, "getDeviceLogicalResolution", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceLogicalResolution), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceManufacturer;
#pragma warning disable 0169
		static Delegate GetGetDeviceManufacturerHandler ()
		{
			if (cb_getDeviceManufacturer == null)
				cb_getDeviceManufacturer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceManufacturer);
			return cb_getDeviceManufacturer;
		}

		static IntPtr n_GetDeviceManufacturer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceManufacturer);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceManufacturer;
		public string DeviceManufacturer {
			get {
				if (id_getDeviceManufacturer == IntPtr.Zero)
					id_getDeviceManufacturer = JNIEnv.GetMethodID (class_ref, "getDeviceManufacturer", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceManufacturer), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceModel;
#pragma warning disable 0169
		static Delegate GetGetDeviceModelHandler ()
		{
			if (cb_getDeviceModel == null)
				cb_getDeviceModel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceModel);
			return cb_getDeviceModel;
		}

		static IntPtr n_GetDeviceModel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceModel);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceModel;
		public string DeviceModel {
			get {
				if (id_getDeviceModel == IntPtr.Zero)
					id_getDeviceModel = JNIEnv.GetMethodID (class_ref, "getDeviceModel", "()Ljava/lang/String;");
				// A new call into Java is made on every read; the value is never cached on the
				// managed side, so two reads can return different results if the Java object
				// changes.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceModel), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceOrientation;
#pragma warning disable 0169
		static Delegate GetGetDeviceOrientationHandler ()
		{
			if (cb_getDeviceOrientation == null)
				cb_getDeviceOrientation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceOrientation);
			return cb_getDeviceOrientation;
		}

		static IntPtr n_GetDeviceOrientation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceOrientation);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceOrientation;
		public string DeviceOrientation {
			get {
				if (id_getDeviceOrientation == IntPtr.Zero)
					id_getDeviceOrientation = JNIEnv.GetMethodID (class_ref, "getDeviceOrientation", "()Ljava/lang/String;");
				// Orientation is also returned as a string, so any set of allowed values is
				// decided by the Java implementation, not here.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceOrientation), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceOrigin;
#pragma warning disable 0169
		static Delegate GetGetDeviceOriginHandler ()
		{
			if (cb_getDeviceOrigin == null)
				cb_getDeviceOrigin = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceOrigin);
			return cb_getDeviceOrigin;
		}

		static IntPtr n_GetDeviceOrigin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceOrigin);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceOrigin;
		public string DeviceOrigin {
			get {
				if (id_getDeviceOrigin == IntPtr.Zero)
					id_getDeviceOrigin = JNIEnv.GetMethodID (class_ref, "getDeviceOrigin", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceOrigin), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceOsBuild;
#pragma warning disable 0169
		static Delegate GetGetDeviceOsBuildHandler ()
		{
			if (cb_getDeviceOsBuild == null)
				cb_getDeviceOsBuild = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceOsBuild);
			return cb_getDeviceOsBuild;
		}

		static IntPtr n_GetDeviceOsBuild (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceOsBuild);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceOsBuild;
		public string DeviceOsBuild {
			get {
				if (id_getDeviceOsBuild == IntPtr.Zero)
					id_getDeviceOsBuild = JNIEnv.GetMethodID (class_ref, "getDeviceOsBuild", "()Ljava/lang/String;");
				// The OS values are read on separate calls, so build, name and version come from
				// three distinct Java calls rather than one snapshot.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceOsBuild), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceOsName;
#pragma warning disable 0169
		static Delegate GetGetDeviceOsNameHandler ()
		{
			if (cb_getDeviceOsName == null)
				cb_getDeviceOsName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceOsName);
			return cb_getDeviceOsName;
		}

		static IntPtr n_GetDeviceOsName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceOsName);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceOsName;
		public string DeviceOsName {
			get {
				if (id_getDeviceOsName == IntPtr.Zero)
					id_getDeviceOsName = JNIEnv.GetMethodID (class_ref, "getDeviceOsName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceOsName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceOsVersion;
#pragma warning disable 0169
		static Delegate GetGetDeviceOsVersionHandler ()
		{
			if (cb_getDeviceOsVersion == null)
				cb_getDeviceOsVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceOsVersion);
			return cb_getDeviceOsVersion;
		}

		static IntPtr n_GetDeviceOsVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceOsVersion);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceOsVersion;
		public string DeviceOsVersion {
			get {
				if (id_getDeviceOsVersion == IntPtr.Zero)
					id_getDeviceOsVersion = JNIEnv.GetMethodID (class_ref, "getDeviceOsVersion", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceOsVersion), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDevicePlatform;
#pragma warning disable 0169
		static Delegate GetGetDevicePlatformHandler ()
		{
			if (cb_getDevicePlatform == null)
				cb_getDevicePlatform = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDevicePlatform);
			return cb_getDevicePlatform;
		}

		/// <summary>
		/// For a managed implementation called from Java, the property on `__this` runs on the
		/// calling thread, and its result is copied into a new Java string.
		/// </summary>
		static IntPtr n_GetDevicePlatform (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DevicePlatform);
		}
#pragma warning restore 0169

		IntPtr id_getDevicePlatform;
		public string DevicePlatform {
			get {
				if (id_getDevicePlatform == IntPtr.Zero)
					id_getDevicePlatform = JNIEnv.GetMethodID (class_ref, "getDevicePlatform", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDevicePlatform), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceResolution;
#pragma warning disable 0169
		static Delegate GetGetDeviceResolutionHandler ()
		{
			if (cb_getDeviceResolution == null)
				cb_getDeviceResolution = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceResolution);
			return cb_getDeviceResolution;
		}

		static IntPtr n_GetDeviceResolution (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceResolution);
		}
#pragma warning restore 0169

		/// <summary>
		/// Like the other ID fields, this one is cleared only with the instance; Dispose resets
		/// class_ref but leaves this cached ID as it is.
		/// </summary>
		IntPtr id_getDeviceResolution;
		public string DeviceResolution {
			get {
				if (id_getDeviceResolution == IntPtr.Zero)
					id_getDeviceResolution = JNIEnv.GetMethodID (class_ref, "getDeviceResolution", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceResolution), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceRuntime;
#pragma warning disable 0169
		static Delegate GetGetDeviceRuntimeHandler ()
		{
			if (cb_getDeviceRuntime == null)
				cb_getDeviceRuntime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceRuntime);
			return cb_getDeviceRuntime;
		}

		/// <summary>
		/// The last callback follows the same pattern as the others: the handle is resolved without
		/// taking ownership, and the string result is returned as a new Java reference.
		/// </summary>
		static IntPtr n_GetDeviceRuntime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceRuntime);
		}
#pragma warning restore 0169

		/// <summary>
		/// Looked up on first read of DeviceRuntime, against the class that the constructor stored
		/// in class_ref.
		/// </summary>
		IntPtr id_getDeviceRuntime;
		public string DeviceRuntime {
			get {
				if (id_getDeviceRuntime == IntPtr.Zero)
					id_getDeviceRuntime = JNIEnv.GetMethodID (class_ref, "getDeviceRuntime", "()Ljava/lang/String;");
				// This read, like every other property here, needs a live Handle and class_ref, so
				// it must not run after the wrapper has been disposed.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceRuntime), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
