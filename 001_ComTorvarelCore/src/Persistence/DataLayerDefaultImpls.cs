/*
 * Exposes the static Java method collect of the DataLayer$DefaultImpls class to .NET callers
 * through JNI. One static member table serves both the runtime overrides and Collect. Collect
 * packs its two managed peers into JNI argument slots, invokes the static Java method and wraps
 * the returned reference as a Java.Lang.Object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Persistence
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='DataLayer.DefaultImpls']"
	[global::Android.Runtime.Register ("com/torvarel/core/persistence/DataLayer$DefaultImpls", DoNotGenerateAcw=true)]
	public sealed partial class DataLayerDefaultImpls : global::Java.Lang.Object
	{

		/// <summary>
		/// Keyed by the JNI class name. Every member below reads the class handle or the method
		/// table from here, so the string must match the Java class exactly, including the $ of the
		/// nested class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/torvarel/core/persistence/DataLayer$DefaultImpls", typeof (DataLayerDefaultImpls));

		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used when a Java reference already exists; transfer tells the base whether this wrapper
		/// takes over that reference.
		/// </summary>
		internal DataLayerDefaultImpls (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='DataLayer.DefaultImpls']/method[@name='collect' and count(parameter)=2 and parameter[1][@type='com.torvarel.core.persistence.DataLayer'] and parameter[2][@type='kotlin.coroutines.Continuation']]"
		[global::Android.Runtime.Register ("collect", "(Lcom/torvarel/core/persistence/DataLayer;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public static unsafe global::Java.Lang.Object? Collect (global::Com.Torvarel.Core.Persistence.IDataLayer? _this, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// Method name and JNI signature joined by a dot: two object parameters and an Object
			// return. It must agree with the Register attribute above.
			const string __id = "collect.(Lcom/torvarel/core/persistence/DataLayer;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
			try {
				var __args = stackalloc JniArgumentValue [2];
				// A null peer is sent as a zero handle, which is a JNI null reference. The casts
				// need both arguments to be Java.Lang.Object instances at run time, or they throw
				// InvalidCastException.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) _this)?.Handle ?? IntPtr.Zero);
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) _completion)?.Handle ?? IntPtr.Zero);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which then
				// owns it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both peers reachable until the Java call has returned, so their handles
				// stay valid while Java uses them.
				global::System.GC.KeepAlive (_this);
				global::System.GC.KeepAlive (_completion);
			}
		}

	}
}
