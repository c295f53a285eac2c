/*
 * Declares the C# side of a Java and Kotlin library's types so that the bound classes can call it
 * through JNI. Each Register attribute pairs a C# member with a Java name and a JNI signature.
 * Where a third string is given, it names the static handler on an invoker type that gives Java a
 * delegate for calling a C# implementation. Interfaces with members reach Java objects through
 * their invokers, while the memberless interfaces only give Java types a typed C# name.
 * Environment and LogLevel wrap existing Java instances, which are obtained by name through a
 * static valueOf call.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

// The library's own types that the bound classes use: interfaces with the members their invokers and implementers
// expect, and the enum-like classes passed by reference.
namespace Com.Torvarel.Core {

	/// <summary>
	/// The third argument names IModuleInvoker as the type that wraps a Java object seen only as a
	/// Module. In each accessor's connector, the part before the colon is the handler method on
	/// that invoker, and the part after it is the handler's type and assembly.
	/// </summary>
	[Register ("com/torvarel/core/Module", "", "Com.Torvarel.Core.IModuleInvoker")]
	public interface IModule : IJavaObject {
		/// <summary>
		/// The getter maps to getEnabled with signature ()Z, which takes no arguments and returns a
		/// boolean. The setter maps to setEnabled with signature (Z)V, which takes a boolean and
		/// returns void.
		/// </summary>
		bool Enabled {
			[Register ("getEnabled", "()Z", "GetGetEnabledHandler:Com.Torvarel.Core.IModuleInvoker, Torvarel.Platform.Droid")] get;
			[Register ("setEnabled", "(Z)V", "GetSetEnabled_ZHandler:Com.Torvarel.Core.IModuleInvoker, Torvarel.Platform.Droid")] set;
		}
		/// <summary>
		/// Only getName is registered, so a C# implementer offers Java no setter. The string? type
		/// marks that Java may return null, but nullability annotations are not checked at run
		/// time.
		/// </summary>
		string? Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Torvarel.Core.IModuleInvoker, Torvarel.Platform.Droid")] get;
		}
	}

	/// <summary>
	/// The factory, persistence, validation and dispatch interfaces are registered by Java name
	/// alone, with no members and no invoker. C# code can hold them and pass them on by type, but
	/// it has nothing to call on them.
	/// </summary>
	[Register ("com/torvarel/core/CollectorFactory")]
	public interface ICollectorFactory : IJavaObject {
	}

	[Register ("com/torvarel/core/DispatcherFactory")]
	public interface IDispatcherFactory : IJavaObject {
	}

	[Register ("com/torvarel/core/ModuleFactory")]
	public interface IModuleFactory : IJavaObject {
	}

	/// <summary>
	/// DoNotGenerateAcw tells the Android build that the Java class already exists and needs no
	/// Java-side wrapper. Instances therefore only come from Java, through the internal
	/// constructor.
	/// </summary>
	[Register ("com/torvarel/core/Environment", DoNotGenerateAcw=true)]
	public sealed class Environment : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class name and the managed type, and resolves the class and method
		/// lookups that ValueOf needs. Because it is static, all Environment wrappers share one
		/// table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/Environment", typeof (Environment));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java.Lang.Object base the Java class and the
		/// C# type of this binding, both read from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Takes over a JNI reference to an existing Java object; transfer says whether the wrapper
		/// owns that reference. Because the constructor is internal, other assemblies can't create
		/// an Environment with new, and wrappers come from the runtime, as in ValueOf.
		/// </summary>
		internal Environment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// The constant of this name, as the Java enum's valueOf gives it.
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/torvarel/core/Environment;", "")]
		public static unsafe global::Com.Torvarel.Core.Environment ValueOf (string name)
		{
			// NewString makes a JNI local reference to a Java copy of name. The finally block
			// deletes it whether or not the call throws, so repeated calls don't fill the local
			// reference table.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
				// The lookup key is the Java method name and its JNI signature joined by a dot;
				// this method takes a String and returns an Environment.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/torvarel/core/Environment;", __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which
				// releases it, so the reference isn't deleted here. The ! only silences the
				// nullable warning and adds no check.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Environment> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}
	}

	[Register ("com/torvarel/core/LogLevel", DoNotGenerateAcw=true)]
	public sealed class LogLevel : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/LogLevel", typeof (LogLevel));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal LogLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// The constant of this name, as the Java enum's valueOf gives it.
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/torvarel/core/LogLevel;", "")]
		public static unsafe global::Com.Torvarel.Core.LogLevel ValueOf (string name)
		{
			// Follows the same steps as Environment.ValueOf: the string reference is made here and
			// freed in the finally block, and the reference to the result passes to the wrapper.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/torvarel/core/LogLevel;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}
	}
}

namespace Com.Torvarel.Core.Collection {

	/// <summary>
	/// Extends IModule, so an AppData object also carries Enabled and Name. The connectors point at
	/// IAppDataInvoker for Java objects known only as AppData.
	/// </summary>
	[Register ("com/torvarel/core/collection/AppData", "", "Com.Torvarel.Core.Collection.IAppDataInvoker")]
	public interface IAppData : global::Com.Torvarel.Core.IModule {
		string? AppBuild {
			[Register ("getAppBuild", "()Ljava/lang/String;", "GetGetAppBuildHandler:Com.Torvarel.Core.Collection.IAppDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string? AppName {
			[Register ("getAppName", "()Ljava/lang/String;", "GetGetAppNameHandler:Com.Torvarel.Core.Collection.IAppDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string? AppRdns {
			[Register ("getAppRdns", "()Ljava/lang/String;", "GetGetAppRdnsHandler:Com.Torvarel.Core.Collection.IAppDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string? AppUuid {
			[Register ("getAppUuid", "()Ljava/lang/String;", "GetGetAppUuidHandler:Com.Torvarel.Core.Collection.IAppDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string? AppVersion {
			[Register ("getAppVersion", "()Ljava/lang/String;", "GetGetAppVersionHandler:Com.Torvarel.Core.Collection.IAppDataInvoker, Torvarel.Platform.Droid")] get;
		}
		long AppMemoryUsage {
			[Register ("getAppMemoryUsage", "()J", "GetGetAppMemoryUsageHandler:Com.Torvarel.Core.Collection.IAppDataInvoker, Torvarel.Platform.Droid")] get;
		}
		/// <summary>
		/// Has the shape of a Kotlin suspend function seen through JNI. The caller passes a
		/// Continuation that receives the result, and the returned object is either the result
		/// itself or Kotlin's marker that the work suspended and will resume through that
		/// continuation.
		/// </summary>
		[Register ("collect", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetCollect_Lkotlin_coroutines_Continuation_Handler:Com.Torvarel.Core.Collection.IAppDataInvoker, Torvarel.Platform.Droid")]
		global::Java.Lang.Object? Collect (global::Kotlin.Coroutines.IContinuation? continuation);
	}

	/// <summary>
	/// Also an IModule, so it shares Enabled and Name with IAppData, and its Collect has the same
	/// suspend shape.
	/// </summary>
	[Register ("com/torvarel/core/collection/ConnectivityData", "", "Com.Torvarel.Core.Collection.IConnectivityDataInvoker")]
	public interface IConnectivityData : global::Com.Torvarel.Core.IModule {
		string? Carrier {
			[Register ("getCarrier", "()Ljava/lang/String;", "GetGetCarrierHandler:Com.Torvarel.Core.Collection.IConnectivityDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string? CarrierIso {
			[Register ("getCarrierIso", "()Ljava/lang/String;", "GetGetCarrierIsoHandler:Com.Torvarel.Core.Collection.IConnectivityDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string? CarrierMcc {
			[Register ("getCarrierMcc", "()Ljava/lang/String;", "GetGetCarrierMccHandler:Com.Torvarel.Core.Collection.IConnectivityDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string? CarrierMnc {
			[Register ("getCarrierMnc", "()Ljava/lang/String;", "GetGetCarrierMncHandler:Com.Torvarel.Core.Collection.IConnectivityDataInvoker, Torvarel.Platform.Droid")] get;
		}
		[Register ("collect", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetCollect_Lkotlin_coroutines_Continuation_Handler:Com.Torvarel.Core.Collection.IConnectivityDataInvoker, Torvarel.Platform.Droid")]
		global::Java.Lang.Object? Collect (global::Kotlin.Coroutines.IContinuation? continuation);
	}

	/// <summary>
	/// Unlike the two types above, it derives directly from IJavaObject rather than IModule, so it
	/// has no Enabled or Name. Its strings are declared non-nullable, but that is only a
	/// compile-time annotation.
	/// </summary>
	[Register ("com/torvarel/core/collection/DeviceData", "", "Com.Torvarel.Core.Collection.IDeviceDataInvoker")]
	public interface IDeviceData : IJavaObject {
		string Device {
			[Register ("getDevice", "()Ljava/lang/String;", "GetGetDeviceHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceArchitecture {
			[Register ("getDeviceArchitecture", "()Ljava/lang/String;", "GetGetDeviceArchitectureHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		long DeviceAvailableExternalStorage {
			[Register ("getDeviceAvailableExternalStorage", "()J", "GetGetDeviceAvailableExternalStorageHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		long DeviceAvailableSystemStorage {
			[Register ("getDeviceAvailableSystemStorage", "()J", "GetGetDeviceAvailableSystemStorageHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		int DeviceBatteryPercent {
			[Register ("getDeviceBatteryPercent", "()I", "GetGetDeviceBatteryPercentHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceCpuType {
			[Register ("getDeviceCpuType", "()Ljava/lang/String;", "GetGetDeviceCpuTypeHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		bool DeviceIsCharging {
			[Register ("getDeviceIsCharging", "()Z", "GetGetDeviceIsChargingHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceLanguage {
			[Register ("getDeviceLanguage", "()Ljava/lang/String;", "GetGetDeviceLanguageHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceLogicalResolution {
			[Register ("getDeviceLogicalResolution", "()Ljava/lang/String;", "GetGetDeviceLogicalResolutionHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceManufacturer {
			[Register ("getDeviceManufacturer", "()Ljava/lang/String;", "GetGetDeviceManufacturerHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceModel {
			[Register ("getDeviceModel", "()Ljava/lang/String;", "GetGetDeviceModelHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceOrientation {
			[Register ("getDeviceOrientation", "()Ljava/lang/String;", "GetGetDeviceOrientationHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceOrigin {
			[Register ("getDeviceOrigin", "()Ljava/lang/String;", "GetGetDeviceOriginHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceOsBuild {
			[Register ("getDeviceOsBuild", "()Ljava/lang/String;", "GetGetDeviceOsBuildHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceOsName {
			[Register ("getDeviceOsName", "()Ljava/lang/String;", "GetGetDeviceOsNameHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceOsVersion {
			[Register ("getDeviceOsVersion", "()Ljava/lang/String;", "GetGetDeviceOsVersionHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DevicePlatform {
			[Register ("getDevicePlatform", "()Ljava/lang/String;", "GetGetDevicePlatformHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceResolution {
			[Register ("getDeviceResolution", "()Ljava/lang/String;", "GetGetDeviceResolutionHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
		string DeviceRuntime {
			[Register ("getDeviceRuntime", "()Ljava/lang/String;", "GetGetDeviceRuntimeHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
	}
}

namespace Com.Torvarel.Core.Events {

	[Register ("com/torvarel/core/events/TimedEvents", "", "Com.Torvarel.Core.Events.ITimedEventsInvoker")]
	public interface ITimedEvents : IJavaObject {
		/// <summary>
		/// The JNI signature takes a single Java array of triggers. Because of params, C# callers
		/// can list the triggers one by one, and they reach Java as that one array.
		/// </summary>
		[Register ("addEventTrigger", "([Lcom/torvarel/core/events/EventTrigger;)V", "GetAddEventTrigger_arrayLcom_torvarel_core_events_EventTrigger_Handler:Com.Torvarel.Core.Events.ITimedEventsInvoker, Torvarel.Platform.Droid")]
		void AddEventTrigger (params global::Com.Torvarel.Core.Events.IEventTrigger[] trigger);

		[Register ("cancelTimedEvent", "(Ljava/lang/String;)V", "GetCancelTimedEvent_Ljava_lang_String_Handler:Com.Torvarel.Core.Events.ITimedEventsInvoker, Torvarel.Platform.Droid")]
		void CancelTimedEvent (string name);

		[Register ("removeEventTrigger", "(Ljava/lang/String;)V", "GetRemoveEventTrigger_Ljava_lang_String_Handler:Com.Torvarel.Core.Events.ITimedEventsInvoker, Torvarel.Platform.Droid")]
		void RemoveEventTrigger (string name);

		/// <summary>
		/// Takes a name and a java.util.Map of extra data, marshalled from a C# dictionary that may
		/// itself be null. It returns a boxed java.lang.Long, which can also be null.
		/// </summary>
		[Register ("startTimedEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/lang/Long;", "GetStartTimedEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.Torvarel.Core.Events.ITimedEventsInvoker, Torvarel.Platform.Droid")]
		global::Java.Lang.Long? StartTimedEvent (string name, IDictionary<string, global::Java.Lang.Object?>? data);

		[Register ("stopTimedEvent", "(Ljava/lang/String;)Ljava/lang/Long;", "GetStopTimedEvent_Ljava_lang_String_Handler:Com.Torvarel.Core.Events.ITimedEventsInvoker, Torvarel.Platform.Droid")]
		global::Java.Lang.Long? StopTimedEvent (string name);
	}
}

namespace Com.Torvarel.Core.Messaging {

	/// <summary>
	/// Has no members of its own and serves as the parameter type of Subscribe and Unsubscribe, so
	/// an ILibrarySettingsUpdatedListener can be passed to either.
	/// </summary>
	[Register ("com/torvarel/core/messaging/Listener")]
	public interface IListener : IJavaObject {
	}

	[Register ("com/torvarel/core/messaging/Subscribable")]
	public interface ISubscribable : IJavaObject {
		/// <summary>
		/// Unlike IModule's members, the empty third argument names no handler. MessengerService
		/// implements both methods by calling the Java methods.
		/// </summary>
		[Register ("subscribe", "(Lcom/torvarel/core/messaging/Listener;)V", "")]
		void Subscribe (global::Com.Torvarel.Core.Messaging.IListener listener);

		[Register ("unsubscribe", "(Lcom/torvarel/core/messaging/Listener;)V", "")]
		void Unsubscribe (global::Com.Torvarel.Core.Messaging.IListener listener);
	}

	[Register ("com/torvarel/core/messaging/LibrarySettingsUpdatedListener")]
	public interface ILibrarySettingsUpdatedListener : global::Com.Torvarel.Core.Messaging.IListener {
		[Register ("onLibrarySettingsUpdated", "(Lcom/torvarel/core/settings/LibrarySettings;)V", "")]
		void OnLibrarySettingsUpdated (global::Com.Torvarel.Core.Settings.LibrarySettings? settings);
	}
}

namespace Com.Torvarel.Core.Persistence {

	[Register ("com/torvarel/core/persistence/DataLayer")]
	public interface IDataLayer : IJavaObject {
	}
}

namespace Com.Torvarel.Core.Settings {

	/// <summary>
	/// Has no members, so instances can only be received from Java and passed back.
	/// </summary>
	[Register ("com/torvarel/core/settings/Batching", DoNotGenerateAcw=true)]
	public sealed class Batching : global::Java.Lang.Object {
		internal Batching (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Com.Torvarel.Core.Validation {

	[Register ("com/torvarel/core/validation/DispatchValidator")]
	public interface IDispatchValidator : IJavaObject {
	}
}

namespace Com.Torvarel.Dispatcher {

	[Register ("com/torvarel/dispatcher/Dispatch")]
	public interface IDispatch : IJavaObject {
	}
}
