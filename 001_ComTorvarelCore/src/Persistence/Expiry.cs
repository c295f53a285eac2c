/*
 * Wraps the Java Expiry class and its Companion object for .NET, marshalling every call across
 * JNI. Static methods on Expiry and the matching instance methods on Companion forward the same
 * arguments: the former as static calls on Expiry's class, the latter as nonvirtual calls on the
 * Companion object. ExpiryTime and TimeRemaining work in both directions. Java calls reach a
 * managed override through cached handler delegates, while ExpiryInvoker forwards managed calls to
 * a Java-created Expiry. The FOREVER, SESSION and UNTIL_RESTART fields are read afresh from Java
 * on each access.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Persistence
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']"
	[global::Android.Runtime.Register("com/torvarel/core/persistence/Expiry", DoNotGenerateAcw=true)]
	public abstract partial class Expiry : global::Java.Lang.Object
	{

		/// <summary>
		/// Member table for Expiry, keyed by its JNI class name. Static calls, field reads,
		/// constructor calls and the class handle and type overrides below all go through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/torvarel/core/persistence/Expiry", typeof (Expiry));

		[global::Android.Runtime.Register ("com/torvarel/core/persistence/Expiry$Companion", DoNotGenerateAcw=true)]
		public sealed partial class Companion : global::Java.Lang.Object {

			/// <summary>
			/// The nested class keeps its own table, bound to the $Companion class. Its nonvirtual
			/// calls therefore resolve methods on Companion rather than on Expiry.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/torvarel/core/persistence/Expiry$Companion", typeof (Companion));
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
			/// Wraps an existing Java Companion reference; transfer decides whether this object
			/// takes ownership of it.
			/// </summary>
			internal Companion (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry.Companion']/constructor[@name='Expiry.Companion' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
			[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker)
				: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// Constructor ids carry only the JNI signature: the Kotlin marker argument and a
				// void return.
				const string __id = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";

				// A non-zero handle means a Java object is already attached to this wrapper, so
				// returning here avoids creating a second one.
				if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null marker is passed as a zero handle.
					__args [0] = new JniArgumentValue ((_constructor_marker == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
					// Creation is split into two calls around SetHandle. Passing the runtime type
					// lets a managed subclass be paired with its own registered Java class.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// The wrapper takes ownership of the new local reference here, before
					// construction is finished.
					SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					// Must follow SetHandle, because it works with this wrapper's now-attached
					// handle to complete construction of the Java object.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps the marker alive until the JNI calls above have used its handle.
					global::System.GC.KeepAlive (_constructor_marker);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry.Companion']/method[@name='afterDate' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='long'] and parameter[1][@name='days'] and parameter[2][@name='hours'] and parameter[3][@name='minutes'] and parameter[4][@name='seconds'] and parameter[5][@name='fromTime']]"
			[global::Android.Runtime.Register ("afterDate", "(IIIIJ)Lcom/torvarel/core/persistence/Expiry;", "")]
			public unsafe global::Com.Torvarel.Core.Persistence.Expiry AfterDate (int days, int hours, int minutes, int seconds, long fromTime)
			{
				// Name and JNI signature: four ints, a long and an Expiry return. The argument
				// slots below must follow the order of these letters.
				const string __id = "afterDate.(IIIIJ)Lcom/torvarel/core/persistence/Expiry;";
				try {
					// Example: AfterDate(1, 2, 30, 0, t) fills slot 0 with 1, slot 1 with 2, slot
					// 2 with 30, slot 3 with 0 and slot 4 with the long t. Swapping two int
					// arguments would pass JNI checks yet deliver different values to Java.
					var __args = stackalloc JniArgumentValue [5];
					__args [0] = new JniArgumentValue (days);
					__args [1] = new JniArgumentValue (hours);
					__args [2] = new JniArgumentValue (minutes);
					__args [3] = new JniArgumentValue (seconds);
					__args [4] = new JniArgumentValue (fromTime);
					// A nonvirtual call on this Companion object runs Companion's own afterDate.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The new wrapper owns the returned local reference. Because Expiry is
					// abstract, a Java Expiry subclass with no registered managed type can only be
					// wrapped through ExpiryInvoker.
					return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry.Companion']/method[@name='afterEpochTime' and count(parameter)=1 and parameter[1][@type='long'] and parameter[1][@name='timeInSeconds']]"
			[global::Android.Runtime.Register ("afterEpochTime", "(J)Lcom/torvarel/core/persistence/Expiry;", "")]
			public unsafe global::Com.Torvarel.Core.Persistence.Expiry AfterEpochTime (long timeInSeconds)
			{
				const string __id = "afterEpochTime.(J)Lcom/torvarel/core/persistence/Expiry;";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (timeInSeconds);
					// Same call shape as AfterDate with a single slot; the long is passed
					// unchanged, with no unit conversion on this side.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry.Companion']/method[@name='afterTimeUnit' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='java.util.concurrent.TimeUnit'] and parameter[3][@type='long'] and parameter[1][@name='value'] and parameter[2][@name='unit'] and parameter[3][@name='fromTime']]"
			[global::Android.Runtime.Register ("afterTimeUnit", "(JLjava/util/concurrent/TimeUnit;J)Lcom/torvarel/core/persistence/Expiry;", "")]
			public unsafe global::Com.Torvarel.Core.Persistence.Expiry? AfterTimeUnit (long value, global::Java.Util.Concurrent.TimeUnit? unit, long fromTime)
			{
				// The TimeUnit is an object argument, so it travels as a handle between the two
				// long values.
				const string __id = "afterTimeUnit.(JLjava/util/concurrent/TimeUnit;J)Lcom/torvarel/core/persistence/Expiry;";
				try {
					var __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (value);
					// A null unit becomes a JNI null reference.
					__args [1] = new JniArgumentValue ((unit == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) unit).Handle);
					__args [2] = new JniArgumentValue (fromTime);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The signature marks this result as nullable, unlike the other factories, so
					// callers must check it.
					return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Holds the unit's peer until Java has returned, keeping its handle valid
					// through the call.
					global::System.GC.KeepAlive (unit);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry.Companion']/method[@name='fromLongValue' and count(parameter)=1 and parameter[1][@type='long'] and parameter[1][@name='long']]"
			[global::Android.Runtime.Register ("fromLongValue", "(J)Lcom/torvarel/core/persistence/Expiry;", "")]
			public unsafe global::Com.Torvarel.Core.Persistence.Expiry FromLongValue (long @long)
			{
				// The parameter carries an @ because long is a C# keyword. Its value fills the
				// single J slot.
				const string __id = "fromLongValue.(J)Lcom/torvarel/core/persistence/Expiry;";
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (@long);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry.Companion']/method[@name='isExpired' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.persistence.Expiry'] and parameter[1][@name='expiry']]"
			[global::Android.Runtime.Register ("isExpired", "(Lcom/torvarel/core/persistence/Expiry;)Z", "")]
			public unsafe bool IsExpired (global::Com.Torvarel.Core.Persistence.Expiry? expiry)
			{
				// The result is a JNI boolean (Z), returned directly with no object to wrap.
				const string __id = "isExpired.(Lcom/torvarel/core/persistence/Expiry;)Z";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null expiry is sent as a JNI null reference.
					__args [0] = new JniArgumentValue ((expiry == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) expiry).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
					return __rm;
				} finally {
					global::System.GC.KeepAlive (expiry);
				}
			}

		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of expiryTime, created on first request and
		/// reused afterwards.
		/// </summary>
		static Delegate? cb_expiryTime;
#pragma warning disable 0169
		/// <summary>
		/// Named in the connector string of the Register attribute on ExpiryTime. That is how the
		/// runtime finds this handler when a managed subclass overrides ExpiryTime.
		/// </summary>
		static Delegate GetExpiryTimeHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the entry point so that a managed exception is
			// handled at the JNI boundary instead of unwinding through native frames.
			if (cb_expiryTime is null)
				cb_expiryTime = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_ExpiryTime);
			return cb_expiryTime;
		}

		/// <summary>
		/// Entry point Java calls: the JNI environment and the object's handle come in, and the
		/// long result goes back as a J.
		/// </summary>
		static long n_ExpiryTime (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the handle belongs to the Java caller, not to this wrapper.
			// The lookup finds the managed peer, and the ! asserts that one exists. The call then
			// dispatches virtually to the managed override.
			global::Com.Torvarel.Core.Persistence.Expiry __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.ExpiryTime ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pattern for timeRemaining: one lazily cached delegate and one entry point that
		/// returns the managed override's long.
		/// </summary>
		static Delegate? cb_timeRemaining;
#pragma warning disable 0169
		static Delegate GetTimeRemainingHandler ()
		{
			if (cb_timeRemaining is null)
				cb_timeRemaining = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_TimeRemaining);
			return cb_timeRemaining;
		}

		static long n_TimeRemaining (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Persistence.Expiry __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.TimeRemaining ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Raw handle of the Java Expiry class, read through the member table.
		/// </summary>
		internal static new nint class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType come from the same member table as JniPeerMembers, so
		/// they describe the Java Expiry class and the managed Expiry type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference. Expiry is abstract, so only subclasses such as
		/// ExpiryInvoker can reach this constructor.
		/// </summary>
		protected Expiry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']/constructor[@name='Expiry' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
		[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
		public unsafe Expiry (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";

			// Same two-step creation as the Companion constructor: skip when a handle is already
			// present, otherwise create, attach the handle and finish.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((_constructor_marker == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
				// A managed subclass passes its own runtime type here, which is how its overrides
				// of ExpiryTime and TimeRemaining get a Java object to be called through.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (_constructor_marker);
			}
		}

		[global::Android.Runtime.Register ("Companion")]
		public static global::Com.Torvarel.Core.Persistence.Expiry.Companion CompanionInstance {
			get {
				// Field ids use the NAME.type-descriptor form, with no method signature.
				const string __id = "Companion.Lcom/torvarel/core/persistence/Expiry$Companion;";

				// Reads the static Companion field on every access; no wrapper is cached on this
				// side.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// The wrapper takes over the local reference from the field read, and the !
				// asserts that the Java field is set.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry.Companion> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']/method[@name='afterDate' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='long']]"
		[global::Android.Runtime.Register ("afterDate", "(IIIIJ)Lcom/torvarel/core/persistence/Expiry;", "")]
		public static unsafe global::Com.Torvarel.Core.Persistence.Expiry AfterDate (int days, int hours, int minutes, int seconds, long fromTime)
		{
			// Static counterpart of Companion.AfterDate: the same signature id, but called through
			// StaticMethods on the Expiry class with no receiver object.
			const string __id = "afterDate.(IIIIJ)Lcom/torvarel/core/persistence/Expiry;";
			try {
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (days);
				__args [1] = new JniArgumentValue (hours);
				__args [2] = new JniArgumentValue (minutes);
				__args [3] = new JniArgumentValue (seconds);
				__args [4] = new JniArgumentValue (fromTime);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']/method[@name='afterEpochTime' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("afterEpochTime", "(J)Lcom/torvarel/core/persistence/Expiry;", "")]
		public static unsafe global::Com.Torvarel.Core.Persistence.Expiry AfterEpochTime (long timeInSeconds)
		{
			const string __id = "afterEpochTime.(J)Lcom/torvarel/core/persistence/Expiry;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (timeInSeconds);
				// Same single-long call as Companion.AfterEpochTime, here static on Expiry.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']/method[@name='afterTimeUnit' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='java.util.concurrent.TimeUnit'] and parameter[3][@type='long']]"
		[global::Android.Runtime.Register ("afterTimeUnit", "(JLjava/util/concurrent/TimeUnit;J)Lcom/torvarel/core/persistence/Expiry;", "")]
		public static unsafe global::Com.Torvarel.Core.Persistence.Expiry? AfterTimeUnit (long value, global::Java.Util.Concurrent.TimeUnit? unit, long fromTime)
		{
			const string __id = "afterTimeUnit.(JLjava/util/concurrent/TimeUnit;J)Lcom/torvarel/core/persistence/Expiry;";
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (value);
				__args [1] = new JniArgumentValue ((unit == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) unit).Handle);
				__args [2] = new JniArgumentValue (fromTime);
				// Same nullable result as Companion.AfterTimeUnit; the unit handle sits in the
				// middle slot.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (unit);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']/method[@name='expiryTime' and count(parameter)=0]"
		[global::Android.Runtime.Register ("expiryTime", "()J", "GetExpiryTimeHandler")]
		public abstract long ExpiryTime ();

		/// <summary>
		/// Each get performs a fresh JNI static field read; nothing is cached in a .NET field.
		/// </summary>
		[global::Android.Runtime.Register ("FOREVER")]
		public static global::Com.Torvarel.Core.Persistence.Expiry Forever {
			get {
				const string __id = "FOREVER.Lcom/torvarel/core/persistence/Expiry;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']/method[@name='fromLongValue' and count(parameter)=1 and parameter[1][@type='long'] and parameter[1][@name='long']]"
		[global::Android.Runtime.Register ("fromLongValue", "(J)Lcom/torvarel/core/persistence/Expiry;", "")]
		public static unsafe global::Com.Torvarel.Core.Persistence.Expiry FromLongValue (long @long)
		{
			// Same shape as the Companion version; the long is forwarded unchanged.
			const string __id = "fromLongValue.(J)Lcom/torvarel/core/persistence/Expiry;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (@long);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']/method[@name='isExpired' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.persistence.Expiry'] and parameter[1][@name='expiry']]"
		[global::Android.Runtime.Register ("isExpired", "(Lcom/torvarel/core/persistence/Expiry;)Z", "")]
		public static unsafe bool IsExpired (global::Com.Torvarel.Core.Persistence.Expiry? expiry)
		{
			const string __id = "isExpired.(Lcom/torvarel/core/persistence/Expiry;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((expiry == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) expiry).Handle);
				// Static call returning Z; a null expiry arrives in Java as a JNI null.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (expiry);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']/method[@name='timeRemaining' and count(parameter)=0]"
		[global::Android.Runtime.Register ("timeRemaining", "()J", "GetTimeRemainingHandler")]
		public abstract long TimeRemaining ();

		/// <summary>
		/// SESSION is read the same way as FOREVER.
		/// </summary>
		[global::Android.Runtime.Register ("SESSION")]
		public static global::Com.Torvarel.Core.Persistence.Expiry Session {
			get {
				const string __id = "SESSION.Lcom/torvarel/core/persistence/Expiry;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// UNTIL_RESTART is read the same way; the C# name drops the underscore.
		/// </summary>
		[global::Android.Runtime.Register ("UNTIL_RESTART")]
		public static global::Com.Torvarel.Core.Persistence.Expiry UntilRestart {
			get {
				const string __id = "UNTIL_RESTART.Lcom/torvarel/core/persistence/Expiry;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.Expiry> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}

	[global::Android.Runtime.Register ("com/torvarel/core/persistence/Expiry", DoNotGenerateAcw=true)]
	internal partial class ExpiryInvoker : global::Com.Torvarel.Core.Persistence.Expiry {

		/// <summary>
		/// Concrete subclass that lets a Java Expiry reference be wrapped even though Expiry is
		/// abstract. This constructor receives that reference and its ownership mode.
		/// </summary>
		public ExpiryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']/method[@name='expiryTime' and count(parameter)=0]"
		[global::Android.Runtime.Register ("expiryTime", "()J", "GetExpiryTimeHandler")]
		public override unsafe long ExpiryTime ()
		{
			// The JNI name and signature of expiryTime, which takes no arguments.
			const string __id = "expiryTime.()J";
			// An abstract call dispatches virtually on the Java object, so the Java subclass's
			// expiryTime runs. Null stands for an empty argument list.
			var __rm = _members.InstanceMethods.InvokeAbstractInt64Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Expiry']/method[@name='timeRemaining' and count(parameter)=0]"
		[global::Android.Runtime.Register ("timeRemaining", "()J", "GetTimeRemainingHandler")]
		public override unsafe long TimeRemaining ()
		{
			const string __id = "timeRemaining.()J";
			// Same virtual dispatch for timeRemaining, returning the Java long unchanged.
			var __rm = _members.InstanceMethods.InvokeAbstractInt64Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Its own member table, bound to the same Java class but with ExpiryInvoker as the managed
		/// type, so JniPeerMembers and ThresholdType below report the invoker. ThresholdClass and
		/// class_ref are inherited from Expiry.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/torvarel/core/persistence/Expiry", typeof (global::Com.Torvarel.Core.Persistence.ExpiryInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
