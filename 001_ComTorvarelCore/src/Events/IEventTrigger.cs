/*
 * Binds a Java event-trigger interface for .NET: each member's Register attribute names the Java
 * method, its JNI signature and a handler on the invoker class, which connects Java calls to .NET
 * implementations. An implementer supplies an event name and decides, for each dispatch, whether
 * the event should start or stop.
 */
using Android.Runtime;
using Com.Torvarel.Dispatcher;
using Java.Interop;

namespace Com.Torvarel.Core.Events {
    [global::Android.Runtime.Register ("com/torvarel/core/events/EventTrigger", "", "Com.Torvarel.Core.Events.IEventTriggerInvoker")]
    public interface IEventTrigger : global::Android.Runtime.IJavaObject {
        string EventName { [global::Android.Runtime.Register ("getEventName", "()Ljava/lang/String;", "GetGetEventNameHandler:Com.Torvarel.Core.Events.IEventTriggerInvoker, Torvarel.Platform.Droid")] get; }
        /// <summary>
        /// The signature takes one Java Dispatch object and returns a Java boolean (Z), which
        /// arrives in .NET as bool.
        /// </summary>
        [global::Android.Runtime.Register ("shouldStart", "(Lcom/torvarel/dispatcher/Dispatch;)Z", "GetShouldStart_Lcom_torvarel_dispatcher_Dispatch_Handler:Com.Torvarel.Core.Events.IEventTriggerInvoker, Torvarel.Platform.Droid")]
        bool ShouldStart (global::Com.Torvarel.Dispatcher.IDispatch dispatch);

        [global::Android.Runtime.Register ("shouldStop", "(Lcom/torvarel/dispatcher/Dispatch;)Z", "GetShouldStop_Lcom_torvarel_dispatcher_Dispatch_Handler:Com.Torvarel.Core.Events.IEventTriggerInvoker, Torvarel.Platform.Droid")]
        bool ShouldStop (global::Com.Torvarel.Dispatcher.IDispatch dispatch);
    }
}
