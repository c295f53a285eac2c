/*
 * Lets C# call a Java object known only as a Module, and lets Java call a C# IModule. Construction
 * checks that the object is a Module, then keeps a global reference to its actual class, on which
 * the Enabled and Name accessors look up and cache method IDs. The static handlers are reached by
 * name from the connectors in IModule's Register attributes. Each builds its delegate once, and
 * that delegate unwraps the Java this into the C# object and forwards the call to its property.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {

	/// <summary>
	/// Wraps Java objects that implement com/torvarel/core/Module, and carries the handlers through which Java calls a
	/// module implemented in C#.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/Module", DoNotGenerateAcw=true)]
	internal class IModuleInvoker : global::Java.Lang.Object, IModule {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/Module", typeof (IModuleInvoker));

		static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		/// <summary>
		/// Runs as the base constructor's argument, so an object that isn't a Module is rejected
		/// before the wrapper takes over the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.core.Module"));
			return handle;
		}

		/// <summary>
		/// Frees the class reference and then zeroes it, so a second Dispose does not delete it
		/// again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IModuleInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns the concrete class, not the interface. It is promoted to a
			// global reference so that it outlives this JNI frame, and then the local reference is
			// dropped.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first request and caches it in a static field for every later
		/// registration.
		/// </summary>
		static Delegate GetGetEnabledHandler ()
		{
			if (cb_getEnabled == null)
				cb_getEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetEnabled));
			return cb_getEnabled;
		}

		static bool n_GetEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this reference belongs to Java's call, so the
			// lookup must not take it over.
			global::Com.Torvarel.Core.IModule __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Enabled;
		}

		static Delegate? cb_setEnabled_Z;
		static Delegate GetSetEnabled_ZHandler ()
		{
			if (cb_setEnabled_Z == null)
				cb_setEnabled_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetEnabled_Z));
			return cb_setEnabled_Z;
		}

		static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Torvarel.Core.IModule __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Enabled = value;
		}

		static Delegate? cb_getName;
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetName));
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.IModule __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The local reference that NewString returns becomes the return value, and Java then
			// owns it.
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		IntPtr id_getEnabled;
		IntPtr id_setEnabled_Z;
		public unsafe bool Enabled {
			get {
				// Method IDs are looked up on the concrete class on first use and kept for each
				// wrapper.
				if (id_getEnabled == IntPtr.Zero)
					id_getEnabled = JNIEnv.GetMethodID (class_ref, "getEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_getEnabled);
			}
			set {
				if (id_setEnabled_Z == IntPtr.Zero)
					id_setEnabled_Z = JNIEnv.GetMethodID (class_ref, "setEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setEnabled_Z, __args);
			}
		}

		IntPtr id_getName;
		public unsafe string? Name {
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// With TransferLocalRef, GetString releases the returned reference after copying
				// the text.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
