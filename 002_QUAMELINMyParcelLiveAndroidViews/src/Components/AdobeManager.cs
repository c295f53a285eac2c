/*
 * Starts the Adobe mobile core SDK with its Identity extension and keeps the latest visitor string
 * in the static AdobeID field. Initialize configures and starts the core. Its start callback then
 * asks Identity for URL variables, and ACPIdentityCallback writes the reply into AdobeID, or empty
 * on failure. GetVisitorID and GetUrl go through the same callback, so whichever reply arrives
 * last decides the value.
 */
using System;
using Com.Adobe.Marketing.Mobile;
using QUAMELIN.MyParcelLive.Core.Extensions;

namespace QUAMELIN.MyParcelLive.Android.Views.Components
{
    public class AdobeManager
    {
        /// <summary>
        /// Shared by every ACPIdentityCallback; it stays empty until the first asynchronous reply
        /// and is overwritten by each later one.
        /// </summary>
        public static string AdobeID = string.Empty;

        public static void Initialize(global::Android.App.Application app)
        {
            try
            {
                ACPCore.Application = app;
                ACPCore.ConfigureWithAppID("YOUR_ADOBE_LAUNCH_APP_ID");
                // Identity is registered before Start, so it is part of the started core when the
                // completion callback queries it.
                ACPIdentity.RegisterExtension();
                ACPCore.Start(new ACPCoreStartCompletionCallback());
            }
            catch
            {
                AdobeID = string.Empty;
            }
        }

        public static void GetVisitorID()
        {
            // Returns at once; AdobeID changes only when the callback runs.
            ACPIdentity.GetUrlVariables(new ACPIdentityCallback());
        }

        public static void GetUrl(string urlString)
        {
            ACPIdentity.AppendVisitorInfoForURL(urlString, new ACPIdentityCallback());
        }
    }
    public class ACPIdentityCallback : Java.Lang.Object, IAdobeCallback
    {
        public void Call(Java.Lang.Object stringContent)
        {
            // A null reply leaves the previous AdobeID unchanged.
            if (stringContent != null)
            {
                AdobeManager.AdobeID = stringContent.ToString();
            }
        }

        public void Fail(AdobeError error)
        {
            AdobeManager.AdobeID = string.Empty;
        }
    }

    public class ACPCoreStartCompletionCallback : Java.Lang.Object, IAdobeCallback
    {
        public void Call(Java.Lang.Object callback)
        {
            ACPIdentity.GetUrlVariables(new ACPIdentityCallback());
            ACPIdentity.ExtensionVersion();
        }
    }
}
