/*
 * Supplies the server certificate check used by HttpClientWrapper's handler. A certificate passes
 * when its public key string equals either the configured pin or a second built-in one.
 */
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.Configuration;
using Plugin.Settings;
using System.Net.Security;
using Plugin.Settings.Abstractions;
using QUAMELIN.MyParcelLive.Core.Logging;
using System;
using QUAMELIN.MyParcelLive.Core.Resources.Mock;
using System.Security.Authentication;

namespace QUAMELIN.MyParcelLive.Core.WebServices
{
    public static class ServicePointConfiguration
    {
        /// <summary>
        /// Built from Strings.ReleasePart1 followed by a fixed literal, then upper-cased as a whole
        /// so it can match the upper-case hex text from GetPublicKeyString.
        /// </summary>
        public static string OldPublicPin = (Strings.ReleasePart1 + "8ef704db9277c913f8b60594eb26e54d810bb0b906efec35e9ad8cffebcc8fce60ae6f5dabcd68efcc8bf03ac0ad8a597057a92facf699768744fa6e2620dd05fd630e18545504fc920c86e679cf4f3454fe31b0c724c4ecac134de0cd5e4cd068a4c1fd5c6052872003fa1dd2289a8730767f0203010001").ToUpper();

        public static bool ValidateServerCertficate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return AppConfig.PublicPin == certificate?.GetPublicKeyString() || ServicePointConfiguration.OldPublicPin == certificate?.GetPublicKeyString(); 
        }
    }
}
