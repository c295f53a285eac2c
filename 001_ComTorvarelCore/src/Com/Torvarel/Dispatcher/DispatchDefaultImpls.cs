/*
 * Exposes the static Java methods of the `Dispatch$DefaultImpls` class to C# as a binding class
 * with no instance state. Each wrapper turns its managed arguments into JNI handles, passing null
 * as `IntPtr.Zero`. It then calls the static Java method by its name and signature through the
 * shared `_members` table. Afterwards it releases any local reference it created and keeps the
 * managed arguments alive until the call returns. `Get` and `ToJsonString` wrap the Java result as
 * a managed object or string and take ownership of the returned local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Dispatcher {
	/// <summary>
	/// Maps this type to the existing Java class. `DoNotGenerateAcw=true` means no Android Callable
	/// Wrapper is generated, so the Java class must already be present at runtime.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/torvarel/dispatcher/Dispatch$DefaultImpls", DoNotGenerateAcw=true)]
	public sealed class DispatchDefaultImpls : global::Java.Lang.Object {
		/// <summary>
		/// Single shared cache of the Java class handle and the static method IDs that every member
		/// here looks up. It is keyed by the same Java class name as the `Register` attribute, so
		/// the two must stay in sync.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Field is used for Android runtime registration")]
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/torvarel/dispatcher/Dispatch$DefaultImpls", typeof (DispatchDefaultImpls));

		/// <summary>
		/// Raw JNI class handle for the Java class. `new` hides the inherited member of the same
		/// name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE1006:Naming Styles", Justification = "Followed Xamarin.Android name mangling")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the shared peer-member table to the `Java.Lang.Object` base, which uses it for
			// any JNI calls it makes on this type.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Tells the base class which Java class this binding corresponds to.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the managed peer type registered in `_members`, used alongside
			// `ThresholdClass` by the base class.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference. `transfer` states whether the
		/// wrapper takes ownership of the handle or duplicates it.
		/// </summary>
		internal DispatchDefaultImpls (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.dispatcher']/class[@name='Dispatch.DefaultImpls']/method[@name='encode' and count(parameter)=4 and parameter[1][@type='com.torvarel.dispatcher.Dispatch'] and parameter[2][@type='org.json.JSONStringer'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Object']]"
		[global::Android.Runtime.RegisterAttribute ("encode", "(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", "")]
		[global::System.ObsoleteAttribute (@"deprecated")]
		public static unsafe void Encode (global::Com.Torvarel.Dispatcher.IDispatch _this, global::Org.Json.JSONStringer jsonStringer, string key, global::Java.Lang.Object? value)
		{
			// Creates a JNI local reference holding the Java copy of `key`. It is released in the
			// finally block, so it is freed even if the Java call throws.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				// Argument slots are filled in the same order as the parameters in the JNI
				// signature. `stackalloc` memory needs no cleanup and disappears when the method
				// returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// `_this` is an interface, so it is cast to `Java.Lang.Object` to reach its JNI
				// handle. A null argument becomes `IntPtr.Zero`, which Java sees as null.
				__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
				__args [1] = new JniArgumentValue ((jsonStringer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) jsonStringer).Handle);
				__args [2] = new JniArgumentValue (native_key);
				__args [3] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// The method is resolved by the combined "name.signature" string. If this string
				// does not exactly match the Java declaration, the lookup fails at runtime rather
				// than at compile time.
				_members.StaticMethods.InvokeVoidMethod ("encode.(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", __args);
			} finally {
				// Local references occupy a limited per-thread table, so each one created here is
				// deleted after the call.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				// Keeps the managed peers reachable until the native call has finished. Without
				// this, the GC could collect them and invalidate the handles that were passed in
				// `__args`.
				global::System.GC.KeepAlive (_this);
				global::System.GC.KeepAlive (jsonStringer);
				global::System.GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.dispatcher']/class[@name='Dispatch.DefaultImpls']/method[@name='encodeCollection' and count(parameter)=4 and parameter[1][@type='com.torvarel.dispatcher.Dispatch'] and parameter[2][@type='org.json.JSONStringer'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Object']]"
		[global::Android.Runtime.RegisterAttribute ("encodeCollection", "(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", "")]
		[global::System.ObsoleteAttribute (@"deprecated")]
		public static unsafe void EncodeCollection (global::Com.Torvarel.Dispatcher.IDispatch _this, global::Org.Json.JSONStringer jsonStringer, string key, global::Java.Lang.Object? value)
		{
			// Marshals arguments exactly as `Encode` does; only the invoked Java method differs.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
				__args [1] = new JniArgumentValue ((jsonStringer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) jsonStringer).Handle);
				__args [2] = new JniArgumentValue (native_key);
				__args [3] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// The signature string must match the Java `encodeCollection` declaration.
				_members.StaticMethods.InvokeVoidMethod ("encodeCollection.(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				global::System.GC.KeepAlive (_this);
				global::System.GC.KeepAlive (jsonStringer);
				global::System.GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.dispatcher']/class[@name='Dispatch.DefaultImpls']/method[@name='encodeString' and count(parameter)=4 and parameter[1][@type='com.torvarel.dispatcher.Dispatch'] and parameter[2][@type='org.json.JSONStringer'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Object']]"
		[global::Android.Runtime.RegisterAttribute ("encodeString", "(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", "")]
		[global::System.ObsoleteAttribute (@"deprecated")]
		public static unsafe void EncodeString (global::Com.Torvarel.Dispatcher.IDispatch _this, global::Org.Json.JSONStringer jsonStringer, string key, global::Java.Lang.Object? value)
		{
			// Same marshalling and cleanup pattern as `Encode` and `EncodeCollection`.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
				__args [1] = new JniArgumentValue ((jsonStringer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) jsonStringer).Handle);
				__args [2] = new JniArgumentValue (native_key);
				__args [3] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// The signature string must match the Java `encodeString` declaration.
				_members.StaticMethods.InvokeVoidMethod ("encodeString.(Lcom/torvarel/dispatcher/Dispatch;Lorg/json/JSONStringer;Ljava/lang/String;Ljava/lang/Object;)V", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				global::System.GC.KeepAlive (_this);
				global::System.GC.KeepAlive (jsonStringer);
				global::System.GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.dispatcher']/class[@name='Dispatch.DefaultImpls']/method[@name='get' and count(parameter)=2 and parameter[1][@type='com.torvarel.dispatcher.Dispatch'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("get", "(Lcom/torvarel/dispatcher/Dispatch;Ljava/lang/String;)Ljava/lang/Object;", "")]
		public static unsafe global::Java.Lang.Object? Get (global::Com.Torvarel.Dispatcher.IDispatch _this, string key)
		{
			// `key` is passed to Java as a fresh local string reference, which is deleted in the
			// finally block.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
				__args [1] = new JniArgumentValue (native_key);
				// Returns a `JniObjectReference` wrapping the local reference produced by the Java
				// `get` call.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("get.(Lcom/torvarel/dispatcher/Dispatch;Ljava/lang/String;)Ljava/lang/Object;", __args);
				// `TransferLocalRef` hands ownership of the returned local reference to the
				// wrapper, so it must not be deleted again here. A null Java result gives a null
				// managed value.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				// Only `_this` needs keeping alive, since the key's reference is released
				// separately above.
				global::System.GC.KeepAlive (_this);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.dispatcher']/class[@name='Dispatch.DefaultImpls']/method[@name='toJsonString' and count(parameter)=1 and parameter[1][@type='com.torvarel.dispatcher.Dispatch']]"
		[global::Android.Runtime.RegisterAttribute ("toJsonString", "(Lcom/torvarel/dispatcher/Dispatch;)Ljava/lang/String;", "")]
		[global::System.ObsoleteAttribute (@"deprecated")]
		public static unsafe string? ToJsonString (global::Com.Torvarel.Dispatcher.IDispatch _this)
		{
			// There is no string argument here, so no local reference is created, and the finally
			// block only keeps `_this` alive.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("toJsonString.(Lcom/torvarel/dispatcher/Dispatch;)Ljava/lang/String;", __args);
				// Copies the Java string into a managed string and releases the returned local
				// reference. A null Java result yields null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps `_this` reachable until `toJsonString` has returned.
				global::System.GC.KeepAlive (_this);
			}
		}

	}
}
