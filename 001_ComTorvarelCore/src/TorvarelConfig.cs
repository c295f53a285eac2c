/*
 * Exposes the Java class com/torvarel/core/TorvarelConfig to C# as a managed peer, so .NET code
 * can create that object and read or change its settings over JNI. Each constructor and accessor
 * resolves its Java member through the shared _members cache by name and JNI descriptor. It then
 * turns managed arguments into JNI handles, calls into Java, and converts any returned local
 * reference back into a string, wrapper object or collection. The managed object keeps no settings
 * of its own; everything lives in the Java instance whose handle is bound during construction.
 * References made for a call are deleted in finally blocks, and managed arguments are kept alive
 * until the call returns.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Torvarel.Core
{
	/// <summary>
	/// DoNotGenerateAcw=true stops the Android build from emitting a Java callable wrapper for this
	/// type, so the existing Java class of this name is used as is. The name here must stay
	/// identical to the one passed to XAPeerMembers below.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/TorvarelConfig", DoNotGenerateAcw=true)]
	public sealed class TorvarelConfig : global::Java.Lang.Object
	{
		/// <summary>
		/// Caches the JNI class and method lookups for com/torvarel/core/TorvarelConfig; every member
		/// call goes through these, so the class name here must match the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/TorvarelConfig", typeof (TorvarelConfig));

		/// <summary>
		/// Hides the inherited class_ref with this class's JNI class handle. The handle is read
		/// from the cached peer type rather than looked up again on each access.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this class's cache makes the base Java.Lang.Object resolve members against
			// com/torvarel/core/TorvarelConfig rather than against java/lang/Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Reports the bound Java class to the base runtime. It reads the same cache as
			// class_ref, so the two always give the same handle.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Managed counterpart of ThresholdClass: the type that was handed to XAPeerMembers
			// together with the Java class name.
			get { return _members.ManagedPeerType; }
		}
		
		/// <summary>
		/// Wraps a Java object that already exists, such as one handed back from Java, instead of
		/// creating a new one. The transfer value says whether this peer takes over javaReference
		/// or leaves the caller's reference untouched.
		/// </summary>
		internal TorvarelConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/constructor[@name='TorvarelConfig' and count(parameter)=4 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.torvarel.core.Environment']]"
		[Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;)V", "")]
		public unsafe TorvarelConfig (global::Android.App.Application application, string accountName, string profileName, global::Com.Torvarel.Core.Environment environment) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Chaining to base with IntPtr.Zero leaves Handle empty. A non-zero Handle here means
			// a Java instance is already bound to this peer, and creating another would pair one
			// managed object with two Java objects.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become JNI local references before the try. The finally block deletes
			// them, because local reference slots are limited and repeated constructions would
			// otherwise pile them up.
			IntPtr native_accountName = JNIEnv.NewString (accountName);
			IntPtr native_profileName = JNIEnv.NewString (profileName);
			try {
				// The argument block lives on this stack frame, so no heap allocation is needed.
				// Its length of four must equal the number of parameters in the descriptor, with
				// one slot per Java argument in declaration order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null application is passed as a Java null rather than rejected here; whether
				// the Java constructor accepts null is decided on the Java side.
				__args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				__args [1] = new JniArgumentValue (native_accountName);
				__args [2] = new JniArgumentValue (native_profileName);
				// The same null mapping applies to environment; its existing handle is passed
				// directly, so nothing extra has to be deleted for it.
				__args [3] = new JniArgumentValue ((environment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) environment).Handle);
				// The string is the JNI descriptor of the Java constructor: each L...; entry is an
				// object parameter in order, and the trailing V is the void return. A mismatch
				// with the Java class, or with the slot order in __args, fails only at run time,
				// when the constructor lookup or call is made. GetType() names the managed type
				// being constructed.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;)V", GetType (), __args);
				// The handle is bound between start and finish, so the managed peer already points
				// at the new Java object when creation completes. TransferLocalRef hands the
				// returned local reference to the peer, so it must not also be deleted here.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Must receive the same descriptor and argument block as StartCreateInstance so
				// that both halves describe one construction.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;)V", this, __args);
			} finally {
				// Runs even when creation throws, so the strings made above never leak. Deleting
				// them after the call is harmless, because Java holds its own references to
				// anything it keeps.
				JNIEnv.DeleteLocalRef (native_accountName);
				JNIEnv.DeleteLocalRef (native_profileName);
				// Only raw handles went to Java, and the GC cannot see those. KeepAlive holds the
				// managed wrappers up to this point, so their Java references are not released
				// while the constructor is still running.
				GC.KeepAlive (application);
				GC.KeepAlive (environment);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/constructor[@name='TorvarelConfig' and count(parameter)=5 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.torvarel.core.Environment'] and parameter[5][@type='java.lang.String']]"
		[Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;)V", "")]
		public unsafe TorvarelConfig (global::Android.App.Application application, string accountName, string profileName, global::Com.Torvarel.Core.Environment environment, string dataSourceId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the four-argument constructor: if a Java object is already bound to
			// this peer, nothing is created.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_accountName = JNIEnv.NewString (accountName);
			IntPtr native_profileName = JNIEnv.NewString (profileName);
			// dataSourceId is the extra fifth argument. It becomes a local Java string like the
			// other two and needs its own DeleteLocalRef in the finally block.
			IntPtr native_dataSourceId = JNIEnv.NewString (dataSourceId);
			try {
				// Five slots, matching the five parameters in the descriptor. Adding a parameter
				// means changing this count, the slot assignments and both descriptor strings
				// together.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				__args [1] = new JniArgumentValue (native_accountName);
				__args [2] = new JniArgumentValue (native_profileName);
				__args [3] = new JniArgumentValue ((environment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) environment).Handle);
				__args [4] = new JniArgumentValue (native_dataSourceId);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_accountName);
				JNIEnv.DeleteLocalRef (native_profileName);
				// Deleted alongside the other strings; the three deletes mirror the three
				// NewString calls above one for one.
				JNIEnv.DeleteLocalRef (native_dataSourceId);
				GC.KeepAlive (application);
				GC.KeepAlive (environment);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/constructor[@name='TorvarelConfig' and count(parameter)=6 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.torvarel.core.Environment'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.util.Set&lt;com.torvarel.core.CollectorFactory&gt;']]"
		[Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;)V", "")]
		public unsafe TorvarelConfig (global::Android.App.Application application, string accountName, string profileName, global::Com.Torvarel.Core.Environment environment, string dataSourceId, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.ICollectorFactory> collectors) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound, as in the shorter constructors.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_accountName = JNIEnv.NewString (accountName);
			IntPtr native_profileName = JNIEnv.NewString (profileName);
			IntPtr native_dataSourceId = JNIEnv.NewString (dataSourceId);
			// Converts the managed collection into a local reference usable as the java.util.Set
			// argument. Being a local reference like the strings, it is released by the
			// DeleteLocalRef in finally.
			IntPtr native_collectors = JavaSet<global::Com.Torvarel.Core.ICollectorFactory>.ToLocalJniHandle (collectors);
			try {
				// Six slots; the set goes in last, matching the trailing Ljava/util/Set; entry of
				// the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				__args [1] = new JniArgumentValue (native_accountName);
				__args [2] = new JniArgumentValue (native_profileName);
				__args [3] = new JniArgumentValue ((environment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) environment).Handle);
				__args [4] = new JniArgumentValue (native_dataSourceId);
				__args [5] = new JniArgumentValue (native_collectors);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_accountName);
				JNIEnv.DeleteLocalRef (native_profileName);
				JNIEnv.DeleteLocalRef (native_dataSourceId);
				// Releases the Set reference built before the try, even when construction throws.
				JNIEnv.DeleteLocalRef (native_collectors);
				GC.KeepAlive (application);
				GC.KeepAlive (environment);
				// collectors is kept alive like the other managed arguments whose handles, or
				// handles built from them, were passed to Java.
				GC.KeepAlive (collectors);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/constructor[@name='TorvarelConfig' and count(parameter)=7 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.torvarel.core.Environment'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.util.Set&lt;com.torvarel.core.CollectorFactory&gt;'] and parameter[7][@type='java.util.Set&lt;com.torvarel.core.DispatcherFactory&gt;']]"
		[Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;)V", "")]
		public unsafe TorvarelConfig (global::Android.App.Application application, string accountName, string profileName, global::Com.Torvarel.Core.Environment environment, string dataSourceId, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.ICollectorFactory> collectors, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.IDispatcherFactory> dispatchers) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound to this peer.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_accountName = JNIEnv.NewString (accountName);
			IntPtr native_profileName = JNIEnv.NewString (profileName);
			IntPtr native_dataSourceId = JNIEnv.NewString (dataSourceId);
			IntPtr native_collectors = JavaSet<global::Com.Torvarel.Core.ICollectorFactory>.ToLocalJniHandle (collectors);
			// Each set gets its own local reference. The descriptor erases generic types, so both
			// appear as Ljava/util/Set; and the lookup cannot tell collectors from dispatchers.
			IntPtr native_dispatchers = JavaSet<global::Com.Torvarel.Core.IDispatcherFactory>.ToLocalJniHandle (dispatchers);
			try {
				// Seven slots, in the order collectors then dispatchers after dataSourceId.
				// Because both sets share one erased JNI type, swapping slots 5 and 6 would still
				// compile and resolve, but would hand Java each set in the wrong place.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				__args [1] = new JniArgumentValue (native_accountName);
				__args [2] = new JniArgumentValue (native_profileName);
				__args [3] = new JniArgumentValue ((environment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) environment).Handle);
				__args [4] = new JniArgumentValue (native_dataSourceId);
				__args [5] = new JniArgumentValue (native_collectors);
				__args [6] = new JniArgumentValue (native_dispatchers);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_accountName);
				JNIEnv.DeleteLocalRef (native_profileName);
				JNIEnv.DeleteLocalRef (native_dataSourceId);
				JNIEnv.DeleteLocalRef (native_collectors);
				// Five local references are created above and five are deleted here; keep the two
				// lists in step when editing.
				JNIEnv.DeleteLocalRef (native_dispatchers);
				GC.KeepAlive (application);
				GC.KeepAlive (environment);
				GC.KeepAlive (collectors);
				GC.KeepAlive (dispatchers);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/constructor[@name='TorvarelConfig' and count(parameter)=8 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.torvarel.core.Environment'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.util.Set&lt;com.torvarel.core.CollectorFactory&gt;'] and parameter[7][@type='java.util.Set&lt;com.torvarel.core.DispatcherFactory&gt;'] and parameter[8][@type='java.util.Set&lt;com.torvarel.core.ModuleFactory&gt;']]"
		[Register (".ctor", "(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;Ljava/util/Set;)V", "")]
		public unsafe TorvarelConfig (global::Android.App.Application application, string accountName, string profileName, global::Com.Torvarel.Core.Environment environment, string dataSourceId, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.ICollectorFactory> collectors, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.IDispatcherFactory> dispatchers, global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.IModuleFactory> modules) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound to this peer.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_accountName = JNIEnv.NewString (accountName);
			IntPtr native_profileName = JNIEnv.NewString (profileName);
			IntPtr native_dataSourceId = JNIEnv.NewString (dataSourceId);
			IntPtr native_collectors = JavaSet<global::Com.Torvarel.Core.ICollectorFactory>.ToLocalJniHandle (collectors);
			IntPtr native_dispatchers = JavaSet<global::Com.Torvarel.Core.IDispatcherFactory>.ToLocalJniHandle (dispatchers);
			// Third set argument. It is indistinguishable from the other two in the JNI
			// descriptor, so only its slot position tells Java which set it is.
			IntPtr native_modules = JavaSet<global::Com.Torvarel.Core.IModuleFactory>.ToLocalJniHandle (modules);
			try {
				// Eight slots, in the order application, accountName, profileName, environment,
				// dataSourceId, collectors, dispatchers, modules, matching the parameter order of
				// the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				__args [1] = new JniArgumentValue (native_accountName);
				__args [2] = new JniArgumentValue (native_profileName);
				__args [3] = new JniArgumentValue ((environment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) environment).Handle);
				__args [4] = new JniArgumentValue (native_dataSourceId);
				__args [5] = new JniArgumentValue (native_collectors);
				__args [6] = new JniArgumentValue (native_dispatchers);
				__args [7] = new JniArgumentValue (native_modules);
				// This descriptor ends in three Ljava/util/Set; entries. It must match
				// FinishCreateInstance below and the Register attribute above character for
				// character.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;Ljava/util/Set;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/app/Application;Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/Environment;Ljava/lang/String;Ljava/util/Set;Ljava/util/Set;Ljava/util/Set;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_accountName);
				JNIEnv.DeleteLocalRef (native_profileName);
				JNIEnv.DeleteLocalRef (native_dataSourceId);
				JNIEnv.DeleteLocalRef (native_collectors);
				JNIEnv.DeleteLocalRef (native_dispatchers);
				// Six local references are created above (three strings and three sets) and six
				// are deleted here.
				JNIEnv.DeleteLocalRef (native_modules);
				GC.KeepAlive (application);
				GC.KeepAlive (environment);
				GC.KeepAlive (collectors);
				GC.KeepAlive (dispatchers);
				GC.KeepAlive (modules);
			}
		}

		public unsafe string AccountName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getAccountName' and count(parameter)=0]"
			[Register ("getAccountName", "()Ljava/lang/String;", "")]
			get {
				// Calls the Java getter without virtual dispatch; the key is the method name and
				// its descriptor joined by a dot, the form the member cache looks methods up by.
				// GetString converts the Java string, and TransferLocalRef releases the returned
				// local reference.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAccountName.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Android.App.Application Application {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getApplication' and count(parameter)=0]"
			[Register ("getApplication", "()Landroid/app/Application;", "")]
			get {
				// GetObject wraps the returned Java Application in a managed object and takes over
				// the local reference; a peer already registered for that Java object is reused.
				return global::Java.Lang.Object.GetObject<global::Android.App.Application> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getApplication.()Landroid/app/Application;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.ICollectorFactory> Collectors {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getCollectors' and count(parameter)=0]"
			[Register ("getCollectors", "()Ljava/util/Set;", "")]
			get {
				// Wraps the Java Set returned by getCollectors, with the wrapper owning that
				// reference. No setter is bound, so on the managed side collectors can only be
				// passed in through the constructors that take them.
				return global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.ICollectorFactory>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCollectors.()Ljava/util/Set;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string DataSourceId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getDataSourceId' and count(parameter)=0]"
			[Register ("getDataSourceId", "()Ljava/lang/String;", "")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDataSourceId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDataSourceId", "(Ljava/lang/String;)V", "")]
			set {
				// The new value travels as a fresh local Java string that is deleted after the
				// call; Java keeps its own reference to anything it stores, so the delete does not
				// affect the stored value.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDataSourceId.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe bool DeepLinkTrackingEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getDeepLinkTrackingEnabled' and count(parameter)=0]"
			[Register ("getDeepLinkTrackingEnabled", "()Z", "")]
			get {
				// The Java boolean comes back as a C# bool; no reference is created, so nothing
				// needs releasing.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getDeepLinkTrackingEnabled.()Z", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setDeepLinkTrackingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDeepLinkTrackingEnabled", "(Z)V", "")]
			set {
				// A single argument slot holds the bool as a JNI boolean. No try/finally is
				// needed, since neither a local reference nor a managed object is involved.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDeepLinkTrackingEnabled.(Z)V", this, __args);
			}
		}

		public unsafe global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.IDispatcherFactory> Dispatchers {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getDispatchers' and count(parameter)=0]"
			[Register ("getDispatchers", "()Ljava/util/Set;", "")]
			get {
				// Same pattern as Collectors: a managed view over the returned java.util.Set, with
				// no setter bound.
				return global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.IDispatcherFactory>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDispatchers.()Ljava/util/Set;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Torvarel.Core.Environment Environment {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getEnvironment' and count(parameter)=0]"
			[Register ("getEnvironment", "()Lcom/torvarel/core/Environment;", "")]
			get {
				// The environment comes back through GetObject; it is the value given to the
				// constructor unless the Java side changed it.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Environment> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getEnvironment.()Lcom/torvarel/core/Environment;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::System.Collections.Generic.IList<global::Com.Torvarel.Core.Messaging.IListener> Events {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getEvents' and count(parameter)=0]"
			[Register ("getEvents", "()Ljava/util/List;", "")]
			get {
				// Wraps the java.util.List from getEvents as an IList of listeners. The property
				// has no setter, so the list reference itself cannot be replaced from C#.
				return global::Android.Runtime.JavaList<global::Com.Torvarel.Core.Messaging.IListener>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getEvents.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string ExistingVisitorId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getExistingVisitorId' and count(parameter)=0]"
			[Register ("getExistingVisitorId", "()Ljava/lang/String;", "")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getExistingVisitorId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setExistingVisitorId", "(Ljava/lang/String;)V", "")]
			set {
				// Follows the same string-setter pattern as DataSourceId: create a local string,
				// call, then delete it in finally.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setExistingVisitorId.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe global::Com.Torvarel.Core.LogLevel LogLevel {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getLogLevel' and count(parameter)=0]"
			[Register ("getLogLevel", "()Lcom/torvarel/core/LogLevel;", "")]
			get {
				// LogLevel is a Java object rather than a C# enum, so it is wrapped through
				// GetObject like any other reference type.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.LogLevel> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getLogLevel.()Lcom/torvarel/core/LogLevel;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.LogLevel']]"
			[Register ("setLogLevel", "(Lcom/torvarel/core/LogLevel;)V", "")]
			set {
				// Unlike the string setters, no new reference is made here: the value's existing
				// handle is passed. The finally block therefore only keeps the wrapper alive for
				// the call, and a null value reaches Java as null.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setLogLevel.(Lcom/torvarel/core/LogLevel;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.IModuleFactory> Modules {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getModules' and count(parameter)=0]"
			[Register ("getModules", "()Ljava/util/Set;", "")]
			get {
				// Managed view of the module factory set; as with the other sets, factories can
				// only be supplied through the constructors.
				return global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.IModuleFactory>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getModules.()Ljava/util/Set;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> Options {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getOptions' and count(parameter)=0]"
			[Register ("getOptions", "()Ljava/util/Map;", "")]
			get {
				// Keys come back as C# strings and values as Java.Lang.Object wrappers, which
				// callers must cast or convert to the type they expect.
				return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getOptions.()Ljava/util/Map;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Torvarel.Core.Settings.LibrarySettings OverrideDefaultLibrarySettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getOverrideDefaultLibrarySettings' and count(parameter)=0]"
			[Register ("getOverrideDefaultLibrarySettings", "()Lcom/torvarel/core/settings/LibrarySettings;", "")]
			get {
				// Returns the LibrarySettings object stored on the Java side, wrapped via
				// GetObject.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Settings.LibrarySettings> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getOverrideDefaultLibrarySettings.()Lcom/torvarel/core/settings/LibrarySettings;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setOverrideDefaultLibrarySettings' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.settings.LibrarySettings']]"
			[Register ("setOverrideDefaultLibrarySettings", "(Lcom/torvarel/core/settings/LibrarySettings;)V", "")]
			set {
				// Passes the value's own handle, or a Java null when value is null, so only a
				// KeepAlive is needed afterwards.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setOverrideDefaultLibrarySettings.(Lcom/torvarel/core/settings/LibrarySettings;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe string OverrideLibrarySettingsUrl {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getOverrideLibrarySettingsUrl' and count(parameter)=0]"
			[Register ("getOverrideLibrarySettingsUrl", "()Ljava/lang/String;", "")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getOverrideLibrarySettingsUrl.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setOverrideLibrarySettingsUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setOverrideLibrarySettingsUrl", "(Ljava/lang/String;)V", "")]
			set {
				// The URL string is created as a local reference and released in finally whether
				// or not the Java call throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setOverrideLibrarySettingsUrl.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe string ProfileName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getProfileName' and count(parameter)=0]"
			[Register ("getProfileName", "()Ljava/lang/String;", "")]
			get {
				// No setter is bound; profileName can only be given to the Java object through the
				// constructors.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getProfileName.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe bool QrTraceEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getQrTraceEnabled' and count(parameter)=0]"
			[Register ("getQrTraceEnabled", "()Z", "")]
			get {
				// Read straight from Java each time, so it reflects changes made by Java code as
				// well as by the setter below.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getQrTraceEnabled.()Z", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setQrTraceEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setQrTraceEnabled", "(Z)V", "")]
			set {
				// Same single-slot boolean call as the other flag setters; no references need
				// cleanup.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setQrTraceEnabled.(Z)V", this, __args);
			}
		}

		public unsafe global::Java.IO.File TorvarelDirectory {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getTorvarelDirectory' and count(parameter)=0]"
			[Register ("getTorvarelDirectory", "()Ljava/io/File;", "")]
			get {
				// Returns a java.io.File wrapper; the property has no setter.
				return global::Java.Lang.Object.GetObject<global::Java.IO.File> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTorvarelDirectory.()Ljava/io/File;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::System.Collections.Generic.IList<global::Com.Torvarel.Core.Events.IEventTrigger> TimedEventTriggers {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getTimedEventTriggers' and count(parameter)=0]"
			[Register ("getTimedEventTriggers", "()Ljava/util/List;", "")]
			get {
				// Wraps the java.util.List returned by getTimedEventTriggers, with the wrapper
				// owning the returned reference.
				return global::Android.Runtime.JavaList<global::Com.Torvarel.Core.Events.IEventTrigger>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTimedEventTriggers.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setTimedEventTriggers' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.torvarel.core.events.EventTrigger&gt;']]"
			[Register ("setTimedEventTriggers", "(Ljava/util/List;)V", "")]
			set {
				// The managed list is converted to a local java.util.List reference before the
				// call. The finally block deletes that reference and keeps value alive, which
				// covers both the converted handle and its source list.
				IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Torvarel.Core.Events.IEventTrigger>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setTimedEventTriggers.(Ljava/util/List;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe bool UseRemoteLibrarySettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getUseRemoteLibrarySettings' and count(parameter)=0]"
			[Register ("getUseRemoteLibrarySettings", "()Z", "")]
			get {
				// Boolean getter with no reference handling; the value is read from the Java
				// object on each access.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getUseRemoteLibrarySettings.()Z", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='setUseRemoteLibrarySettings' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setUseRemoteLibrarySettings", "(Z)V", "")]
			set {
				// Sends the flag as one JNI boolean argument to the Java setter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setUseRemoteLibrarySettings.(Z)V", this, __args);
			}
		}

		public unsafe global::System.Collections.Generic.ICollection<global::Com.Torvarel.Core.Validation.IDispatchValidator> Validators {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelConfig']/method[@name='getValidators' and count(parameter)=0]"
			[Register ("getValidators", "()Ljava/util/Set;", "")]
			get {
				// Managed view of the Java validator set. It has no setter and is not among the
				// constructor parameters, so in this class it can only be read.
				return global::Android.Runtime.JavaSet<global::Com.Torvarel.Core.Validation.IDispatchValidator>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getValidators.()Ljava/util/Set;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
