/*
 * Managed wrappers around three Java classes (module manager, module singleton, session record)
 * that forward every call over JNI to the Java object they hold. Each type keeps a static
 * JniPeerMembers cache, and every method looks up its Java method ID by a "name.signature" string
 * before invoking it on the wrapped handle. ModuleManager also implements a Java listener
 * interface, so Java can call back into managed code through a registered native handler that
 * resolves the managed peer and dispatches to the virtual method. Arguments are turned into JNI
 * handles, and any local references made along the way are released before the method returns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {

	/// <summary>
	/// DoNotGenerateAcw means no Java callable wrapper is generated. The Java class
	/// com/torvarel/core/ModuleManager must already exist in the library.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/ModuleManager", DoNotGenerateAcw=true)]
	public class ModuleManager : global::Java.Lang.Object, global::Com.Torvarel.Core.Messaging.ILibrarySettingsUpdatedListener {
		/// <summary>
		/// JNI class handle for com/torvarel/core/ModuleManager, read from the shared _members
		/// cache rather than looked up on each access.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this class's member cache, so calls made through the
		/// base resolve against ModuleManager's Java class.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class the runtime compares an instance against when it picks between virtual and
		/// nonvirtual calls; a managed subclass has a different runtime type and so is handled as
		/// an override.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, used in the same check of whether this instance
		/// is exactly ModuleManager or a managed subclass.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a Java object; the runtime uses it
		/// when a Java ModuleManager is handed back to managed code, and transfer says who owns the
		/// handle.
		/// </summary>
		protected ModuleManager (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached marshalling delegate for the native callback; stays null until the handler below
		/// is first requested.
		/// </summary>
		static Delegate? cb_onLibrarySettingsUpdated_Lcom_torvarel_core_settings_LibrarySettings_;
		#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on OnLibrarySettingsUpdated, so the runtime calls it to
		/// get the native entry point when a managed subclass overrides that method; the delegate
		/// is built on first call and reused afterwards.
		/// </summary>
		static Delegate GetOnLibrarySettingsUpdated_Lcom_torvarel_core_settings_LibrarySettings_Handler ()
		{
			if (cb_onLibrarySettingsUpdated_Lcom_torvarel_core_settings_LibrarySettings_ == null)
				cb_onLibrarySettingsUpdated_Lcom_torvarel_core_settings_LibrarySettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnLibrarySettingsUpdated_Lcom_torvarel_core_settings_LibrarySettings_);
			return cb_onLibrarySettingsUpdated_Lcom_torvarel_core_settings_LibrarySettings_;
		}

		/// <summary>
		/// Entry point Java calls for onLibrarySettingsUpdated on an overriding peer. Both handles
		/// belong to the Java caller, hence DoNotTransfer, and the call then goes through the
		/// virtual method so the managed override runs.
		/// </summary>
		static void n_OnLibrarySettingsUpdated_Lcom_torvarel_core_settings_LibrarySettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_settings)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ModuleManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var settings = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Settings.LibrarySettings> (native_settings, JniHandleOwnership.DoNotTransfer)!;
			__this.OnLibrarySettingsUpdated (settings);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvarel.core']/class[@name='ModuleManager']/constructor[@name='ModuleManager' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.torvarel.core.Module&gt;']]"
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe ModuleManager (global::System.Collections.Generic.IList<global::Com.Torvarel.Core.IModule?> moduleList) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object was already created for this peer, for
			// example by a derived constructor, so making a second one here is skipped.
			if (((global::Java.Interop.IJavaPeerable) this).PeerReference.Handle != IntPtr.Zero)
				return;

			// Copies the managed list into a Java List local reference, which is deleted in the
			// finally block whether or not construction throws.
			IntPtr native_moduleList = global::Android.Runtime.JavaList<global::Com.Torvarel.Core.IModule?>.ToLocalJniHandle (moduleList);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_moduleList);
				// Constructor creation is split in two: StartCreateInstance makes the Java object
				// for this.GetType(), SetHandle binds it to this peer, and FinishCreateInstance
				// runs the Java constructor. The peer must be bound before the constructor runs so
				// callbacks made during it find this object.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_moduleList);
				// Keeps the managed list reachable until the JNI call that reads from its Java
				// copy has returned.
				global::System.GC.KeepAlive (moduleList);
			}
		}

		/// <summary>
		/// Calls getAllModules nonvirtually and wraps the returned Map, taking ownership of its
		/// local reference; a null Java result comes back as null.
		/// </summary>
		protected unsafe global::System.Collections.Generic.IDictionary<string, global::Com.Torvarel.Core.IModule?>? AllModules {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='ModuleManager']/method[@name='getAllModules' and count(parameter)=0]"
			[Register ("getAllModules", "()Ljava/util/Map;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAllModules.()Ljava/util/Map;", this, null);
				return global::Android.Runtime.JavaDictionary<string, global::Com.Torvarel.Core.IModule?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='ModuleManager']/method[@name='getModule' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("getModule", "(Ljava/lang/Class;)Lcom/torvarel/core/Module;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.torvarel.core.Module"})]
		public unsafe global::Java.Lang.Object? GetModule (global::Java.Lang.Class? clazz)
		{
			// Java erases T, so the result is typed only as Java.Lang.Object and the caller must
			// cast it to the module type it asked for.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null clazz is passed to Java as a zero handle, that is a Java null.
				__args [0] = new JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getModule.(Ljava/lang/Class;)Lcom/torvarel/core/Module;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps clazz alive until Java has finished with its handle.
				global::System.GC.KeepAlive (clazz);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='ModuleManager']/method[@name='getModule' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getModule", "(Ljava/lang/String;)Lcom/torvarel/core/Module;", "")]
		public unsafe global::Com.Torvarel.Core.IModule? GetModule (string? name)
		{
			// Makes a Java string local reference for the lookup key; it is deleted in finally
			// because the JNI call only borrows it.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getModule.(Ljava/lang/String;)Lcom/torvarel/core/Module;", this, __args);
				// Wraps the result as the IModule interface and takes ownership of the returned
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModule> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='ModuleManager']/method[@name='getModulesForType' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("getModulesForType", "(Ljava/lang/Class;)Ljava/util/Set;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.torvarel.core.Module"})]
		public unsafe global::System.Collections.ICollection? GetModulesForType (global::Java.Lang.Class? clazz)
		{
			// Returns the Java Set as a non-generic ICollection, so elements reach the caller
			// untyped and need a cast.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getModulesForType.(Ljava/lang/Class;)Ljava/util/Set;", this, __args);
				return global::Android.Runtime.JavaSet.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='ModuleManager']/method[@name='onLibrarySettingsUpdated' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.settings.LibrarySettings']]"
		[global::Android.Runtime.Register ("onLibrarySettingsUpdated", "(Lcom/torvarel/core/settings/LibrarySettings;)V", "GetOnLibrarySettingsUpdated_Lcom_torvarel_core_settings_LibrarySettings_Handler")]
		public virtual unsafe void OnLibrarySettingsUpdated (global::Com.Torvarel.Core.Settings.LibrarySettings? settings)
		{
			// Uses virtual dispatch. When this is a managed subclass, the call reaches the Java
			// implementation instead, so a base call from an override doesn't loop back through
			// the native callback.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((settings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) settings).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onLibrarySettingsUpdated.(Lcom/torvarel/core/settings/LibrarySettings;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (settings);
			}
		}

		/// <summary>
		/// Per-class cache of the JNI class and method IDs, keyed by the "name.signature" strings
		/// passed to every invoke above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/ModuleManager", typeof (ModuleManager));

	}

	/// <summary>
	/// Wraps the Java singleton; there is no public constructor, so the only way to get an instance
	/// is the Instance property.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/Modules", DoNotGenerateAcw=true)]
	public sealed class Modules : global::Java.Lang.Object {

		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::Com.Torvarel.Core.Modules? Instance {
			// Reads the static INSTANCE field again on each access and wraps the new local
			// reference; the managed side keeps no copy of the singleton.
			get {
				const string __id = "INSTANCE.Lcom/torvarel/core/Modules;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Modules> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// JNI class handle for com/torvarel/core/Modules, taken from this class's own member
		/// cache.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base class at the Modules member cache instead of the Java.Lang.Object one.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class used in the virtual-versus-nonvirtual check; Modules is sealed, so an
		/// instance's type always equals ThresholdType.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so only this assembly and the runtime can wrap an existing Java Modules
		/// reference.
		/// </summary>
		internal Modules (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the class reference and the cached ID of the INSTANCE static field.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/Modules", typeof (Modules));

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']"
	[global::Android.Runtime.Register ("com/torvarel/core/Session", DoNotGenerateAcw=true)]
	public sealed class Session : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/field[@name='INVALID_SESSION_ID']"
		[Register ("INVALID_SESSION_ID")]
		public const long InvalidSessionId = 0L;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/field[@name='KEY_SESSION_EVENT_COUNT']"
		[Register ("KEY_SESSION_EVENT_COUNT")]
		public const string KeySessionEventCount = "torvarel_session_event_count";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/field[@name='KEY_SESSION_ID']"
		[Register ("KEY_SESSION_ID")]
		public const string KeySessionId = "torvarel_session_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/field[@name='KEY_SESSION_LAST_EVENT_TIME']"
		[Register ("KEY_SESSION_LAST_EVENT_TIME")]
		public const string KeySessionLastEventTime = "torvarel_session_last_event_time";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/field[@name='KEY_SESSION_STARTED']"
		[Register ("KEY_SESSION_STARTED")]
		public const string KeySessionStarted = "torvarel_session_started";
		/// <summary>
		/// JNI class handle for com/torvarel/core/Session, from the shared member cache.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Binds the base class to Session's member cache.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Session is sealed, so this class and ThresholdType always match the instance and
			// every call binds nonvirtually.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java Session handed back from Java, for example the result of Copy.
		/// </summary>
		internal Session (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/constructor[@name='Session' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register (".ctor", "(JJIZ)V", "")]
		public unsafe Session (long id, long lastEventTime, int eventCount, bool sessionStarted) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached to this peer.
			if (((global::Java.Interop.IJavaPeerable) this).PeerReference.Handle != IntPtr.Zero)
				return;

			// Argument order must match the (JJIZ)V signature: two longs, then an int, then a
			// boolean; if the order changes, Java reads the wrong values.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (id);
			__args [1] = new JniArgumentValue (lastEventTime);
			__args [2] = new JniArgumentValue (eventCount);
			__args [3] = new JniArgumentValue (sessionStarted);
			// Same two-phase creation as ModuleManager: allocate for the runtime type, bind the
			// handle, then run the Java constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("(JJIZ)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(JJIZ)V", this, __args);
		}

		/// <summary>
		/// Each get and set is a JNI call on the Java object; the managed side holds no copy, so
		/// values change by other Java code show up on the next read.
		/// </summary>
		public unsafe int EventCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/method[@name='getEventCount' and count(parameter)=0]"
			[Register ("getEventCount", "()I", "")]
			get {
				const string __id = "getEventCount.()I";
			
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setEventCount", "(I)V", "")]
			set {
				const string __id = "setEventCount.(I)V";
			
				// One-slot argument array carrying the new int value to setEventCount.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Read-only here, since only getId is bound; a different id needs a new Session or Copy.
		/// </summary>
		public unsafe long Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()J", "")]
			get {
				const string __id = "getId.()J";
			
				return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			}
		}

		/// <summary>
		/// Timestamp stored as a Java long; its unit is set by the Java code, not here.
		/// </summary>
		public unsafe long LastEventTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/method[@name='getLastEventTime' and count(parameter)=0]"
			[Register ("getLastEventTime", "()J", "")]
			get {
				const string __id = "getLastEventTime.()J";
			
				return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			}
			[Register ("setLastEventTime", "(J)V", "")]
			set {
				const string __id = "setLastEventTime.(J)V";
			
				// Passes the new long through a one-slot argument array to setLastEventTime.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Boolean state flag, read and written through getSessionStarted and setSessionStarted.
		/// </summary>
		public unsafe bool SessionStarted {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/method[@name='getSessionStarted' and count(parameter)=0]"
			[Register ("getSessionStarted", "()Z", "")]
			get {
				const string __id = "getSessionStarted.()Z";
			
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			[Register ("setSessionStarted", "(Z)V", "")]
			set {
				const string __id = "setSessionStarted.(Z)V";
			
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()J", "")]
		public unsafe long Component1 ()
		{
			// Calls Java component1, which by its ()J signature returns a long; which property it
			// mirrors is decided by the Java class.
			const string __id = "component1.()J";
		
			return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()J", "")]
		public unsafe long Component2 ()
		{
			// Calls Java component2, which takes no arguments and returns a long.
			const string __id = "component2.()J";
		
			return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()I", "")]
		public unsafe int Component3 ()
		{
			const string __id = "component3.()I";
		
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()Z", "")]
		public unsafe bool Component4 ()
		{
			// Calls Java component4, whose ()Z signature returns a boolean.
			const string __id = "component4.()Z";
		
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='Session']/method[@name='copy' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("copy", "(JJIZ)Lcom/torvarel/core/Session;", "")]
		public unsafe global::Com.Torvarel.Core.Session Copy (long id, long lastEventTime, int eventCount, bool sessionStarted)
		{
			// Java returns a new Session built from the four values, which are all passed
			// explicitly; the current instance is not changed.
			const string __id = "copy.(JJIZ)Lcom/torvarel/core/Session;";
		
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (id);
			__args [1] = new JniArgumentValue (lastEventTime);
			__args [2] = new JniArgumentValue (eventCount);
			__args [3] = new JniArgumentValue (sessionStarted);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			// The null-forgiving operator asserts that Java never returns null here; the caller
			// takes ownership of the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Session> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Member cache for Session, shared by its constructor, property accessors and component
		/// methods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/Session", typeof (Session));

	}
}
