// Stand-in for Adobe's ACP Core and Identity SDK (Com.Adobe.Marketing.Mobile): analytics are not rebuilt.
// The core records its configuration; identity calls answer through the callback with no visitor
// variables, as an SDK that has none yet would.
using System.Collections.Generic;

namespace Com.Adobe.Marketing.Mobile
{
    public interface IAdobeCallback
    {
        void Call(Java.Lang.Object stringContent);
    }

    public class AdobeError : Java.Lang.Object
    {
    }

    public static class ACPCore
    {
        public static global::Android.App.Application Application { get; set; }
        public static string AppId { get; private set; }
        public static bool Started { get; private set; }

        public static void ConfigureWithAppID(string appId) => AppId = appId;

        public static void Start(IAdobeCallback completionCallback)
        {
            Started = true;
            completionCallback?.Call(null);
        }
    }

    public static class ACPIdentity
    {
        public static bool Registered { get; private set; }
        public static List<string> Calls { get; } = new List<string>();

        public static void RegisterExtension() => Registered = true;

        public static string ExtensionVersion() => "stand-in";

        public static void GetUrlVariables(IAdobeCallback callback)
        {
            Calls.Add("GetUrlVariables");
            callback.Call(null);
        }

        public static void AppendVisitorInfoForURL(string baseURL, IAdobeCallback callback)
        {
            Calls.Add("AppendVisitorInfoForURL " + baseURL);
            callback.Call(null);
        }
    }
}
