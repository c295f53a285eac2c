/*
 * Wraps a Java settings object so C# code can build it, read and write its eight values, and make
 * modified copies. Every member forwards to the Java object through JNI, using the shared static
 * _members table and lookup keys of the form "name.signature". Constructors create the Java object
 * first and then attach it to this wrapper. Property accessors and methods call the Java getters
 * and setters non-virtually. Reference-typed values (Batching, LogLevel) are passed as JNI
 * handles, with null sent as a zero handle, while booleans and the int are passed by value.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Settings
{
	/// <summary>
	/// DoNotGenerateAcw=true means no Android callable wrapper is produced for this type, so it can
	/// only bind to a Java class of this exact JNI name that already exists at run time.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/settings/LibrarySettings", DoNotGenerateAcw=true)]
	public sealed class LibrarySettings : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the bound Java class, taken from the shared peer-member table rather
		/// than looked up again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the Java.Lang.Object base the same static member table that every accessor in
			// this class uses.
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, tells the Java.Lang.Object base which Java class and
			// managed type this binding stands for.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps a Java reference that already exists instead of creating one;
		/// GetObject&lt;LibrarySettings&gt; in Copy relies on this path to turn a returned handle
		/// into a wrapper.
		/// </summary>
		internal LibrarySettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Static and shared by all instances; it resolves and caches method IDs for the
		/// "name.signature" keys used below, so the JNI class name here must match the Register
		/// attribute exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/settings/LibrarySettings", typeof (LibrarySettings));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/constructor[@name='LibrarySettings' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe LibrarySettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call above passes IntPtr.Zero, so Handle is normally zero here and
			// construction goes on; the guard returns only when a Java peer is already attached,
			// to avoid creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object for the no-argument "()V" constructor and returns a local
			// reference to it.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The wrapper takes ownership of the local reference; this must happen before
			// FinishCreateInstance, which needs this wrapper to carry the handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object that is now bound to this wrapper.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/constructor[@name='LibrarySettings' and count(parameter)=8 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='com.torvarel.core.settings.Batching'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean'] and parameter[6][@type='int'] and parameter[7][@type='boolean'] and parameter[8][@type='com.torvarel.core.LogLevel']]"
		[global::Android.Runtime.Register (".ctor", "(ZZLcom/torvarel/core/settings/Batching;ZZIZLcom/torvarel/core/LogLevel;)V", "")]
		public unsafe LibrarySettings (bool collectDispatcherEnabled, bool tagManagementDispatcherEnabled, global::Com.Torvarel.Core.Settings.Batching? batching, bool batterySaver, bool wifiOnly, int refreshInterval, bool disableLibrary, global::Com.Torvarel.Core.LogLevel? logLevel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the no-argument constructor: it skips creation only when a peer is
			// already attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (collectDispatcherEnabled);
				__args [1] = new JniArgumentValue (tagManagementDispatcherEnabled);
				// A null batching is sent as a zero handle, which JNI treats as Java null. The
				// cast to Java.Lang.Object is only there to reach Handle.
				__args [2] = new JniArgumentValue ((batching == null) ? IntPtr.Zero : ((global::Java.Lang.Object) batching).Handle);
				__args [3] = new JniArgumentValue (batterySaver);
				__args [4] = new JniArgumentValue (wifiOnly);
				// Passed as a 32-bit Java int with no range check on this side, so negative or
				// zero values reach the Java constructor unchanged.
				__args [5] = new JniArgumentValue (refreshInterval);
				__args [6] = new JniArgumentValue (disableLibrary);
				// Handled the same way as batching: a null logLevel becomes a Java null argument.
				__args [7] = new JniArgumentValue ((logLevel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) logLevel).Handle);
				// The signature string must match the argument array slot for slot; a mismatch
				// means the JNI lookup finds no constructor or reads the arguments wrongly.
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(ZZLcom/torvarel/core/settings/Batching;ZZIZLcom/torvarel/core/LogLevel;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ZZLcom/torvarel/core/settings/Batching;ZZIZLcom/torvarel/core/LogLevel;)V", this, __args);
			} finally {
				// Keeps both wrappers reachable until the JNI calls above finish, so their Java
				// references cannot be released while their raw handles are still in the argument
				// array.
				global::System.GC.KeepAlive (batching);
				global::System.GC.KeepAlive (logLevel);
			}
		}

		/// <summary>
		/// Getter and setter map to Java getBatching and setBatching; null is a legal value in both
		/// directions.
		/// </summary>
		public unsafe global::Com.Torvarel.Core.Settings.Batching? Batching {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='getBatching' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getBatching", "()Lcom/torvarel/core/settings/Batching;", "")]
			get {
				const string __id = "getBatching.()Lcom/torvarel/core/settings/Batching;";
				// The Java call returns a local reference. GetObject wraps it, taking ownership
				// through TransferLocalRef, and yields null when the Java side returned null.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Settings.Batching> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='setBatching' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.settings.Batching']]"
			[global::Android.Runtime.Register ("setBatching", "(Lcom/torvarel/core/settings/Batching;)V", "")]
			set {
				const string __id = "setBatching.(Lcom/torvarel/core/settings/Batching;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is passed as a zero handle, so assigning null clears the
					// Java-side value instead of throwing here.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the assigned wrapper alive until the setter call has used its handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Primitive property: the boolean crosses JNI by value, so neither accessor needs a
		/// try/finally or KeepAlive.
		/// </summary>
		public unsafe bool BatterySaver {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='getBatterySaver' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getBatterySaver", "()Z", "")]
			get {
				const string __id = "getBatterySaver.()Z";
				// Non-virtual invocation calls exactly this class's Java method and skips any Java
				// override; this fits a sealed binding.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='setBatterySaver' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setBatterySaver", "(Z)V", "")]
			set {
				const string __id = "setBatterySaver.(Z)V";
				// One-slot array holding the boolean, matching the "(Z)V" part of the lookup key
				// above.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Reads and writes the same value that the constructors take as their first argument.
		/// </summary>
		public unsafe bool CollectDispatcherEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='getCollectDispatcherEnabled' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getCollectDispatcherEnabled", "()Z", "")]
			get {
				const string __id = "getCollectDispatcherEnabled.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='setCollectDispatcherEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setCollectDispatcherEnabled", "(Z)V", "")]
			set {
				const string __id = "setCollectDispatcherEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Maps to Java getDisableLibrary and setDisableLibrary. This wrapper only stores the flag;
		/// any effect of setting it is decided on the Java side.
		/// </summary>
		public unsafe bool DisableLibrary {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='getDisableLibrary' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDisableLibrary", "()Z", "")]
			get {
				const string __id = "getDisableLibrary.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='setDisableLibrary' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setDisableLibrary", "(Z)V", "")]
			set {
				const string __id = "setDisableLibrary.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Same reference-handling pattern as Batching: null is allowed, and the setter keeps the
		/// wrapper alive during the call.
		/// </summary>
		public unsafe global::Com.Torvarel.Core.LogLevel? LogLevel {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='getLogLevel' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLogLevel", "()Lcom/torvarel/core/LogLevel;", "")]
			get {
				const string __id = "getLogLevel.()Lcom/torvarel/core/LogLevel;";
				// Returns null when the Java getter returns null; otherwise it returns a wrapper
				// around the returned reference.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.LogLevel> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.LogLevel']]"
			[global::Android.Runtime.Register ("setLogLevel", "(Lcom/torvarel/core/LogLevel;)V", "")]
			set {
				const string __id = "setLogLevel.(Lcom/torvarel/core/LogLevel;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null LogLevel is sent to the Java setter as a Java null.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Java int property; its unit and valid range are not enforced in this wrapper.
		/// </summary>
		public unsafe int RefreshInterval {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='getRefreshInterval' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getRefreshInterval", "()I", "")]
			get {
				const string __id = "getRefreshInterval.()I";
				// Reads the 32-bit int through the "()I" signature; the value is returned exactly
				// as Java holds it.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='setRefreshInterval' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setRefreshInterval", "(I)V", "")]
			set {
				const string __id = "setRefreshInterval.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Second boolean of the constructor's parameter list, exposed as a read-write property.
		/// </summary>
		public unsafe bool TagManagementDispatcherEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='getTagManagementDispatcherEnabled' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getTagManagementDispatcherEnabled", "()Z", "")]
			get {
				const string __id = "getTagManagementDispatcherEnabled.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='setTagManagementDispatcherEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setTagManagementDispatcherEnabled", "(Z)V", "")]
			set {
				const string __id = "setTagManagementDispatcherEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Fifth constructor argument, exposed as a read-write boolean with the same by-value
		/// passing as the other flags.
		/// </summary>
		public unsafe bool WifiOnly {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='getWifiOnly' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getWifiOnly", "()Z", "")]
			get {
				const string __id = "getWifiOnly.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='setWifiOnly' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setWifiOnly", "(Z)V", "")]
			set {
				const string __id = "setWifiOnly.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Z", "")]
		public unsafe bool Component1 ()
		{
			// Positional accessor whose boolean "()Z" return type matches the first constructor
			// parameter. Under Kotlin's componentN convention, each componentN returns the value
			// at position N of the primary constructor.
			const string __id = "component1.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()Z", "")]
		public unsafe bool Component2 ()
		{
			const string __id = "component2.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='component3' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component3", "()Lcom/torvarel/core/settings/Batching;", "")]
		public unsafe global::Com.Torvarel.Core.Settings.Batching? Component3 ()
		{
			// Position three is the one reference-typed slot before the int, so the result is
			// wrapped through GetObject and can be null.
			const string __id = "component3.()Lcom/torvarel/core/settings/Batching;";
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Settings.Batching> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='component4' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component4", "()Z", "")]
		public unsafe bool Component4 ()
		{
			// Fourth position, the batterySaver slot in constructor order, returned by value.
			const string __id = "component4.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='component5' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component5", "()Z", "")]
		public unsafe bool Component5 ()
		{
			// Fifth position, the wifiOnly slot in constructor order.
			const string __id = "component5.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='component6' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component6", "()I", "")]
		public unsafe int Component6 ()
		{
			// Only int-returning component; its "()I" signature matches the refreshInterval slot
			// at position six.
			const string __id = "component6.()I";
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='component7' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component7", "()Z", "")]
		public unsafe bool Component7 ()
		{
			// Seventh position, the disableLibrary slot in constructor order.
			const string __id = "component7.()Z";
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='component8' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component8", "()Lcom/torvarel/core/LogLevel;", "")]
		public unsafe global::Com.Torvarel.Core.LogLevel? Component8 ()
		{
			// Last position; it returns a LogLevel wrapper, or null when Java returns null.
			const string __id = "component8.()Lcom/torvarel/core/LogLevel;";
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.LogLevel> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.settings']/class[@name='LibrarySettings']/method[@name='copy' and count(parameter)=8 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='com.torvarel.core.settings.Batching'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean'] and parameter[6][@type='int'] and parameter[7][@type='boolean'] and parameter[8][@type='com.torvarel.core.LogLevel']]"
		[global::Android.Runtime.Register ("copy", "(ZZLcom/torvarel/core/settings/Batching;ZZIZLcom/torvarel/core/LogLevel;)Lcom/torvarel/core/settings/LibrarySettings;", "")]
		public unsafe global::Com.Torvarel.Core.Settings.LibrarySettings? Copy (bool collectDispatcherEnabled, bool tagManagementDispatcherEnabled, global::Com.Torvarel.Core.Settings.Batching? batching, bool batterySaver, bool wifiOnly, int refreshInterval, bool disableLibrary, global::Com.Torvarel.Core.LogLevel? logLevel)
		{
			// The key ends with the LibrarySettings return type, so the lookup finds a method that
			// returns a settings object, not a void method.
			const string __id = "copy.(ZZLcom/torvarel/core/settings/Batching;ZZIZLcom/torvarel/core/LogLevel;)Lcom/torvarel/core/settings/LibrarySettings;";
			try {
				// Every one of the eight values must be supplied; this wrapper fills in no
				// defaults. A caller who wants to change only one value has to pass the current
				// values for the rest, for example from the properties above.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (collectDispatcherEnabled);
				__args [1] = new JniArgumentValue (tagManagementDispatcherEnabled);
				__args [2] = new JniArgumentValue ((batching == null) ? IntPtr.Zero : ((global::Java.Lang.Object) batching).Handle);
				__args [3] = new JniArgumentValue (batterySaver);
				__args [4] = new JniArgumentValue (wifiOnly);
				__args [5] = new JniArgumentValue (refreshInterval);
				__args [6] = new JniArgumentValue (disableLibrary);
				__args [7] = new JniArgumentValue ((logLevel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) logLevel).Handle);
				// Wraps the settings object that the Java copy method returns. The result is a
				// separate wrapper around whatever reference Java returned, and it is null only if
				// that reference is null.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Settings.LibrarySettings> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both argument wrappers alive until the Java copy call has read their
				// handles.
				global::System.GC.KeepAlive (batching);
				global::System.GC.KeepAlive (logLevel);
			}
		}

	}
}
