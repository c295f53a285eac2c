/*
 * Lets managed code use Java event-trigger and timed-event objects through JNI.
 * EventTrigger.Companion reads the Java companion object from a static field.
 * EventTriggerCompanion.ForEventName passes three strings to that companion and wraps the Java
 * object it returns as IEventTrigger. The two invoker classes wrap existing Java instances: each
 * managed call turns its arguments into JNI references, calls the Java method through a cached
 * method ID, converts the result back and deletes the local references it created. Their static n_
 * methods work in the other direction, turning incoming JNI handles into managed objects and
 * forwarding to a managed implementation. Each invoker keeps a global reference to its instance's
 * Java class from construction until Dispose, and looks up its method IDs on that class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Events {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core.events']/class[@name='EventTrigger.Companion']"
	[global::Android.Runtime.Register ("com/torvarel/core/events/EventTrigger$Companion", DoNotGenerateAcw=true)]
	public sealed partial class EventTriggerCompanion : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle that _members resolved for the Companion Java class, the
		/// same handle ThresholdClass returns.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands back the static _members, so ForEventName resolves its method ID against the
			// Companion class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Both threshold members come from _members, so they name the Companion Java class and
			// EventTriggerCompanion, the same pair registered in _members.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether it takes over
		/// that reference or leaves it with the caller.
		/// </summary>
		internal EventTriggerCompanion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.events']/class[@name='EventTrigger.Companion']/method[@name='forEventName' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("forEventName", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/torvarel/core/events/EventTrigger;", "")]
		public unsafe global::Com.Torvarel.Core.Events.IEventTrigger ForEventName (string startEvent, string stopEvent, string eventName)
		{
			// Method name plus JNI signature (three String parameters, EventTrigger result); it
			// has to match the Java declaration exactly or the method lookup fails when the call
			// is made.
			const string __id = "forEventName.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/torvarel/core/events/EventTrigger;";
			// Each string becomes a new JNI local reference. The finally block deletes all three,
			// even when the Java call throws, so repeated calls don't fill the local reference
			// table.
			IntPtr native_startEvent = global::Android.Runtime.JNIEnv.NewString (startEvent);
			IntPtr native_stopEvent = global::Android.Runtime.JNIEnv.NewString (stopEvent);
			IntPtr native_eventName = global::Android.Runtime.JNIEnv.NewString (eventName);
			try {
				// The argument block lives on the stack for this call only; its order must follow
				// the signature: startEvent, stopEvent, eventName.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_startEvent);
				__args [1] = new JniArgumentValue (native_stopEvent);
				__args [2] = new JniArgumentValue (native_eventName);
				// Calls the Companion's method on this instance without virtual dispatch; the
				// result comes back as a local reference.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// TransferLocalRef gives the returned local reference to GetObject, which is why
				// __result is not deleted in the finally block.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.IEventTrigger> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_startEvent);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_stopEvent);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_eventName);
			}
		}

		/// <summary>
		/// Ties the nested Java class name (with $Companion) to this managed type; it is shared by
		/// every instance and used for all lookups in this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/events/EventTrigger$Companion", typeof (global::Com.Torvarel.Core.Events.EventTriggerCompanion));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core.events']/class[@name='EventTrigger']"
	[global::Android.Runtime.Register ("com/torvarel/core/events/EventTrigger", DoNotGenerateAcw=true)]
	public abstract partial class EventTrigger : global::Java.Lang.Object {
		/// <summary>
		/// Being internal, the constructor lets only types in this assembly derive from
		/// EventTrigger.
		/// </summary>
		internal EventTrigger ()
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.core.events']/class[@name='EventTrigger']/field[@name='Companion']"
		[global::Android.Runtime.Register ("Companion")]
		public static global::Com.Torvarel.Core.Events.EventTriggerCompanion Companion {
			// Each read goes back to Java for the static field; nothing is cached on the managed
			// side.
			get {
				// The id is the field name followed by its JNI type descriptor, which names the
				// nested Companion class.
				const string __id = "Companion.Lcom/torvarel/core/events/EventTrigger$Companion;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// The local reference from GetObjectValue is handed to the wrapper with
				// TransferLocalRef, so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.EventTriggerCompanion> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Names the outer EventTrigger Java class, whose static Companion field is read above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/events/EventTrigger", typeof (global::Com.Torvarel.Core.Events.EventTrigger));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core.events']/class[@name='EventTrigger']"
	[global::Android.Runtime.Register ("com/torvarel/core/events/EventTrigger", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'EventTrigger' type. This type will be removed in a future release.", true)]
	public abstract partial class EventTriggerConsts : global::Com.Torvarel.Core.Events.EventTrigger {
		/// <summary>
		/// A private constructor means nothing can derive from or create this type, and the
		/// Obsolete attribute with true makes any use of it a compile error.
		/// </summary>
		private EventTriggerConsts ()
		{
		}
	}

	[global::Android.Runtime.Register ("com/torvarel/core/events/EventTrigger", DoNotGenerateAcw=true)]
	internal partial class IEventTriggerInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.Events.IEventTrigger {
		/// <summary>
		/// Global reference to the runtime Java class of the wrapped object, which may be a
		/// subclass of EventTrigger; method IDs are looked up on it. Each instance owns its own and
		/// releases it in Dispose.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// Stays null until the first call to GetGetEventNameHandler, then holds the one delegate
		/// reused for every later registration.
		/// </summary>
		static Delegate cb_getEventName;
#pragma warning disable 0169
		/// <summary>
		/// Builds the native-callable delegate for n_GetEventName once and returns the cached one
		/// on later calls.
		/// </summary>
		static Delegate GetGetEventNameHandler ()
		{
			if (cb_getEventName == null)
				cb_getEventName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEventName);
			return cb_getEventName;
		}

		/// <summary>
		/// Entry point for calls from Java. DoNotTransfer leaves native__this with the JVM, and the
		/// EventName string goes back as a new local Java string that the Java side then owns.
		/// </summary>
		static IntPtr n_GetEventName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Events.IEventTrigger __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.IEventTrigger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.EventName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per instance, because it belongs to this instance's class_ref; IntPtr.Zero means it has
		/// not been looked up yet.
		/// </summary>
		IntPtr id_getEventName;
		public unsafe string EventName {
			get {
				if (id_getEventName == IntPtr.Zero)
					id_getEventName = JNIEnv.GetMethodID (class_ref, "getEventName", "()Ljava/lang/String;");
				// CallObjectMethod returns a local reference to a Java string; GetString with
				// TransferLocalRef converts it and releases the reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getEventName), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cached delegate for n_ShouldStart_…, filled in on the first handler request.
		/// </summary>
		static Delegate cb_shouldStart_Lcom_torvarel_dispatcher_Dispatch_;
#pragma warning disable 0169
		static Delegate GetShouldStart_Lcom_torvarel_dispatcher_Dispatch_Handler ()
		{
			if (cb_shouldStart_Lcom_torvarel_dispatcher_Dispatch_ == null)
				cb_shouldStart_Lcom_torvarel_dispatcher_Dispatch_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ShouldStart_Lcom_torvarel_dispatcher_Dispatch_);
			return cb_shouldStart_Lcom_torvarel_dispatcher_Dispatch_;
		}

		/// <summary>
		/// Both handles belong to the Java caller, hence DoNotTransfer; dispatch can be null and is
		/// forwarded unchanged to the managed ShouldStart.
		/// </summary>
		static bool n_ShouldStart_Lcom_torvarel_dispatcher_Dispatch_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dispatch)
		{
			global::Com.Torvarel.Core.Events.IEventTrigger __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.IEventTrigger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Torvarel.Dispatcher.IDispatch? dispatch = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatch> (native_dispatch, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldStart (dispatch);
		}
#pragma warning restore 0169

		IntPtr id_shouldStart_Lcom_torvarel_dispatcher_Dispatch_;
		/// <summary>
		/// The method ID is resolved on first use. dispatch is passed as its existing handle, so no
		/// local reference is created and none has to be deleted, unlike the string-taking methods.
		/// </summary>
		public unsafe bool ShouldStart (global::Com.Torvarel.Dispatcher.IDispatch? dispatch)
		{
			if (id_shouldStart_Lcom_torvarel_dispatcher_Dispatch_ == IntPtr.Zero)
				id_shouldStart_Lcom_torvarel_dispatcher_Dispatch_ = JNIEnv.GetMethodID (class_ref, "shouldStart", "(Lcom/torvarel/dispatcher/Dispatch;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (dispatch);
			return JNIEnv.CallBooleanMethod (Handle, id_shouldStart_Lcom_torvarel_dispatcher_Dispatch_, __args);
		}

		/// <summary>
		/// Cached delegate for n_ShouldStop_…, set up the same way as the shouldStart one.
		/// </summary>
		static Delegate cb_shouldStop_Lcom_torvarel_dispatcher_Dispatch_;
#pragma warning disable 0169
		static Delegate GetShouldStop_Lcom_torvarel_dispatcher_Dispatch_Handler ()
		{
			if (cb_shouldStop_Lcom_torvarel_dispatcher_Dispatch_ == null)
				cb_shouldStop_Lcom_torvarel_dispatcher_Dispatch_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ShouldStop_Lcom_torvarel_dispatcher_Dispatch_);
			return cb_shouldStop_Lcom_torvarel_dispatcher_Dispatch_;
		}

		/// <summary>
		/// Mirrors n_ShouldStart_… but forwards to ShouldStop.
		/// </summary>
		static bool n_ShouldStop_Lcom_torvarel_dispatcher_Dispatch_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dispatch)
		{
			global::Com.Torvarel.Core.Events.IEventTrigger __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.IEventTrigger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Torvarel.Dispatcher.IDispatch? dispatch = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatch> (native_dispatch, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldStop (dispatch);
		}
#pragma warning restore 0169

		IntPtr id_shouldStop_Lcom_torvarel_dispatcher_Dispatch_;
		/// <summary>
		/// Same path as ShouldStart, only resolving and calling shouldStop.
		/// </summary>
		public unsafe bool ShouldStop (global::Com.Torvarel.Dispatcher.IDispatch? dispatch)
		{
			if (id_shouldStop_Lcom_torvarel_dispatcher_Dispatch_ == IntPtr.Zero)
				id_shouldStop_Lcom_torvarel_dispatcher_Dispatch_ = JNIEnv.GetMethodID (class_ref, "shouldStop", "(Lcom/torvarel/dispatcher/Dispatch;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (dispatch);
			return JNIEnv.CallBooleanMethod (Handle, id_shouldStop_Lcom_torvarel_dispatcher_Dispatch_, __args);
		}

		/// <summary>
		/// Static members for the invoker; java_class_ref below resolves from it to the
		/// EventTrigger class itself, not to the instance's runtime class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/events/EventTrigger", typeof (global::Com.Torvarel.Core.Events.IEventTriggerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Returns the per-instance class_ref rather than the static class, so checks go
			// against the wrapped object's actual Java class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Converts a raw handle to IEventTrigger and passes the ownership mode through unchanged.
		/// </summary>
		public static global::Com.Torvarel.Core.Events.IEventTrigger? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.IEventTrigger> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor receives the handle. A Java object that is not an
		/// EventTrigger instance causes an InvalidCastException naming its real Java class, and no
		/// wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.core.events.EventTrigger"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference once; setting the field back to zero makes a second
		/// Dispose skip the delete. The base call then releases the instance handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that is only valid for the current JNI frame,
		/// so it is turned into a global reference for later calls and the local one is deleted at
		/// once.
		/// </summary>
		public IEventTriggerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}

	[global::Android.Runtime.Register ("com/torvarel/core/events/TimedEvents", DoNotGenerateAcw=true)]
	internal partial class ITimedEventsInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.Events.ITimedEvents {
		/// <summary>
		/// Global reference to the wrapped object's runtime class, created in the constructor and
		/// released in Dispose, just as in IEventTriggerInvoker.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Static members for this invoker; java_class_ref resolves through it to the TimedEvents
		/// Java type used by Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/events/TimedEvents", typeof (global::Com.Torvarel.Core.Events.ITimedEventsInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Torvarel.Core.Events.ITimedEvents? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.ITimedEvents> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException before the base constructor runs when the handle is not a
		/// TimedEvents instance.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.core.events.TimedEvents"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference at most once, then lets the base release the instance
		/// handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Turns the instance's class reference into a global one so the method IDs cached below
		/// stay usable after this JNI frame ends.
		/// </summary>
		public ITimedEventsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_addEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_;
#pragma warning disable 0169
		static Delegate GetAddEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_Handler ()
		{
			if (cb_addEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_ == null)
				cb_addEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_);
			return cb_addEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_;
		}

		/// <summary>
		/// The Java array is copied into a managed IEventTrigger array. After the managed call,
		/// CopyArray writes its slots back into the Java array, so an element the implementation
		/// replaced becomes visible to the Java caller.
		/// </summary>
		static void n_AddEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_trigger)
		{
			global::Com.Torvarel.Core.Events.ITimedEvents __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.ITimedEvents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Torvarel.Core.Events.IEventTrigger[]? trigger = (global::Com.Torvarel.Core.Events.IEventTrigger[]?) JNIEnv.GetArray (native_trigger, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Torvarel.Core.Events.IEventTrigger));
			__this.AddEventTrigger (trigger!);
			if (trigger != null)
				JNIEnv.CopyArray (trigger, native_trigger);
		}
#pragma warning restore 0169

		IntPtr id_addEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_;
		/// <summary>
		/// params allows AddEventTrigger(a, b), which builds a two-element array. NewArray copies
		/// it into a Java array local reference; after the call its contents are copied back into
		/// trigger, so element changes made on the Java side appear in the caller's array.
		/// </summary>
		public unsafe void AddEventTrigger (params global::Com.Torvarel.Core.Events.IEventTrigger[] trigger)
		{
			if (id_addEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_ == IntPtr.Zero)
				id_addEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_ = JNIEnv.GetMethodID (class_ref, "addEventTrigger", "([Lcom/torvarel/core/events/EventTrigger;)V");
			IntPtr native_trigger = JNIEnv.NewArray (trigger);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_trigger);
			JNIEnv.CallVoidMethod  (Handle, id_addEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_, __args);
			if (trigger != null) {
				JNIEnv.CopyArray (native_trigger, trigger);
				JNIEnv.DeleteLocalRef (native_trigger);
			}
		}

		static Delegate cb_cancelTimedEvent_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCancelTimedEvent_Ljava_lang_String_Handler ()
		{
			if (cb_cancelTimedEvent_Ljava_lang_String_ == null)
				cb_cancelTimedEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CancelTimedEvent_Ljava_lang_String_);
			return cb_cancelTimedEvent_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java string is converted without being released, because the reference belongs to
		/// the caller.
		/// </summary>
		static void n_CancelTimedEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			global::Com.Torvarel.Core.Events.ITimedEvents __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.ITimedEvents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer)!;
			__this.CancelTimedEvent (name!);
		}
#pragma warning restore 0169

		IntPtr id_cancelTimedEvent_Ljava_lang_String_;
		/// <summary>
		/// Creates a local Java string for name, calls cancelTimedEvent and deletes that string
		/// right after the call.
		/// </summary>
		public unsafe void CancelTimedEvent (string name)
		{
			if (id_cancelTimedEvent_Ljava_lang_String_ == IntPtr.Zero)
				id_cancelTimedEvent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "cancelTimedEvent", "(Ljava/lang/String;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_name);
			JNIEnv.CallVoidMethod  (Handle, id_cancelTimedEvent_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		static Delegate cb_removeEventTrigger_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemoveEventTrigger_Ljava_lang_String_Handler ()
		{
			if (cb_removeEventTrigger_Ljava_lang_String_ == null)
				cb_removeEventTrigger_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveEventTrigger_Ljava_lang_String_);
			return cb_removeEventTrigger_Ljava_lang_String_;
		}

		/// <summary>
		/// Same conversion as n_CancelTimedEvent_…, forwarding the name to the managed
		/// RemoveEventTrigger.
		/// </summary>
		static void n_RemoveEventTrigger_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			global::Com.Torvarel.Core.Events.ITimedEvents __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.ITimedEvents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer)!;
			__this.RemoveEventTrigger (name!);
		}
#pragma warning restore 0169

		IntPtr id_removeEventTrigger_Ljava_lang_String_;
		/// <summary>
		/// Same pattern as CancelTimedEvent: one local string is created for the call and deleted
		/// after it.
		/// </summary>
		public unsafe void RemoveEventTrigger (string name)
		{
			if (id_removeEventTrigger_Ljava_lang_String_ == IntPtr.Zero)
				id_removeEventTrigger_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeEventTrigger", "(Ljava/lang/String;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_name);
			JNIEnv.CallVoidMethod  (Handle, id_removeEventTrigger_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		static Delegate cb_startTimedEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetStartTimedEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_startTimedEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_startTimedEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_StartTimedEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_startTimedEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// data becomes a managed dictionary view of the Java Map without taking ownership, and the
		/// returned Long goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_StartTimedEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_data)
		{
			global::Com.Torvarel.Core.Events.ITimedEvents __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.ITimedEvents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?>? data = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object?>.FromJniHandle (native_data, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.StartTimedEvent (name!, data!));
		}
#pragma warning restore 0169

		IntPtr id_startTimedEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Both arguments become local references, with the dictionary turned into a Java Map. The
		/// returned Long reference goes to GetObject with TransferLocalRef, and the two argument
		/// references are deleted after the call. The result type is nullable.
		/// </summary>
		public unsafe global::Java.Lang.Long? StartTimedEvent (string name, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?>? data)
		{
			if (id_startTimedEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_startTimedEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "startTimedEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/lang/Long;");
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object?>.ToLocalJniHandle (data);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_name);
			__args [1] = new JValue (native_data);
			global::Java.Lang.Long? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (JNIEnv.CallObjectMethod  (Handle, id_startTimedEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_name);
			JNIEnv.DeleteLocalRef (native_data);
			return __ret;
		}

		static Delegate cb_stopTimedEvent_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetStopTimedEvent_Ljava_lang_String_Handler ()
		{
			if (cb_stopTimedEvent_Ljava_lang_String_ == null)
				cb_stopTimedEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_StopTimedEvent_Ljava_lang_String_);
			return cb_stopTimedEvent_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the name as above and hands the managed Long result back to Java as a local
		/// reference.
		/// </summary>
		static IntPtr n_StopTimedEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			global::Com.Torvarel.Core.Events.ITimedEvents __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.ITimedEvents> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.StopTimedEvent (name!));
		}
#pragma warning restore 0169

		IntPtr id_stopTimedEvent_Ljava_lang_String_;
		/// <summary>
		/// Same return path as StartTimedEvent, with one string argument deleted after the call.
		/// </summary>
		public unsafe global::Java.Lang.Long? StopTimedEvent (string name)
		{
			if (id_stopTimedEvent_Ljava_lang_String_ == IntPtr.Zero)
				id_stopTimedEvent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "stopTimedEvent", "(Ljava/lang/String;)Ljava/lang/Long;");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_name);
			global::Java.Lang.Long? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (JNIEnv.CallObjectMethod  (Handle, id_stopTimedEvent_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_name);
			return __ret;
		}

	}
}
