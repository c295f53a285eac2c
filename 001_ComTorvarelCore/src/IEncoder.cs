/*
 * Declares a managed binding for the Java interface com/torvarel/core/Encoder, whose two Encode
 * overloads each turn one argument, a TorvarelConfig or an IDispatch, into a nullable string. The
 * Register attributes tie each overload to its JNI signature and to a handler in IEncoderInvoker.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {
	/// <summary>
	/// Every use of this interface draws a compiler warning. Both overloads share the Java name
	/// encode, so only the JNI signatures tell them apart.
	/// </summary>
	[Obsolete ("This class is obsoleted in this android platform")]
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core']/interface[@name='Encoder']"
	[Register ("com/torvarel/core/Encoder", "", "Com.Torvarel.Core.IEncoderInvoker")]
	public interface IEncoder : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/interface[@name='Encoder']/method[@name='encode' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.TorvarelConfig']]"
		[Register ("encode", "(Lcom/torvarel/core/TorvarelConfig;)Ljava/lang/String;", "GetEncode_Lcom_torvarel_core_TorvarelConfig_Handler:Com.Torvarel.Core.IEncoderInvoker, Torvarel.Platform.Droid")]
		string? Encode (global::Com.Torvarel.Core.TorvarelConfig? config);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/interface[@name='Encoder']/method[@name='encode' and count(parameter)=1 and parameter[1][@type='com.torvarel.dispatcher.Dispatch']]"
		[Register ("encode", "(Lcom/torvarel/dispatcher/Dispatch;)Ljava/lang/String;", "GetEncode_Lcom_torvarel_dispatcher_Dispatch_Handler:Com.Torvarel.Core.IEncoderInvoker, Torvarel.Platform.Droid")]
		string? Encode (global::Com.Torvarel.Dispatcher.IDispatch? dispatch);
	}
}
