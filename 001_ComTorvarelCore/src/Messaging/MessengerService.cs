/*
 * Wraps the Java messaging service and forwards Subscribe and Unsubscribe to it through JNI. Both
 * pass the listener's Java handle to the matching Java method, which is resolved through the
 * static peer table declared at the end of the class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Messaging {
	[global::Android.Runtime.Register ("com/torvarel/core/messaging/MessengerService", DoNotGenerateAcw=true)]
	public sealed partial class MessengerService : global::Java.Lang.Object, global::Com.Torvarel.Core.Messaging.ISubscribable {
		/// <summary>
		/// The JNI class of MessengerService, read from the same peer table that ThresholdClass
		/// uses.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only wraps an existing Java instance, so C# code obtains a MessengerService from Java
		/// rather than creating one.
		/// </summary>
		internal MessengerService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.messaging']/class[@name='MessengerService']/method[@name='subscribe' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.messaging.Listener']]"
		[global::Android.Runtime.Register ("subscribe", "(Lcom/torvarel/core/messaging/Listener;)V", "")]
		public unsafe void Subscribe (global::Com.Torvarel.Core.Messaging.IListener listener)
		{
			const string __id = "subscribe.(Lcom/torvarel/core/messaging/Listener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener becomes a Java null. Any other listener must derive from
				// Java.Lang.Object, or the cast throws InvalidCastException before Java is called.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Resolves subscribe by name and signature on the Java class and calls it as a
				// virtual method on this instance.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed listener reachable until the Java call returns, so its handle
				// is not released while Java is still reading it.
				global::System.GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.messaging']/class[@name='MessengerService']/method[@name='unsubscribe' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.messaging.Listener']]"
		[global::Android.Runtime.Register ("unsubscribe", "(Lcom/torvarel/core/messaging/Listener;)V", "")]
		public unsafe void Unsubscribe (global::Com.Torvarel.Core.Messaging.IListener listener)
		{
			const string __id = "unsubscribe.(Lcom/torvarel/core/messaging/Listener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Uses the same marshalling as Subscribe, including the cast that a non-null
				// listener must pass.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Static field initializers run before the type's statics are first used, so this table is
		/// ready before class_ref or any method reads it, even though it is declared last.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/messaging/MessengerService", typeof (global::Com.Torvarel.Core.Messaging.MessengerService));
	}
}
