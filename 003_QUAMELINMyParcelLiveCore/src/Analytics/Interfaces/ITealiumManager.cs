/*
 * Declares the analytics contract: an initialize step that takes an instance factory, page-view
 * and event tracking with key/value payloads, and consent calls that grant, decline, save or
 * report cookie status.
 */
using System.Collections.Generic;
using Tealium;
using QUAMELIN.MyParcelLive.Core.Enum;

namespace QUAMELIN.MyParcelLive.Core.Analytics.Interfaces
{
    public interface ITealiumManager
    {
        void Initialize(ITealiumInstanceFactory instanceFactory);
        void TrackView(string screenName, Dictionary<string, object> dict);
        void TrackEvent(string eventName, Dictionary<string, object> dict);
        void GrantFullConsent();
        void DeclineConsent();
        CookieStatus GetUserConsent();
        string GetConsentString();
        void SavePreferences(CookieStatus performanceStatus, CookieStatus marketingStatus);
    }
}
