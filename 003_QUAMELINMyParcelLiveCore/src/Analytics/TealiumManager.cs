using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Plugin.Messenger;
using Plugin.Settings;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Enum;
using QUAMELIN.MyParcelLive.Core.Helpers;
using Tealium;

namespace QUAMELIN.MyParcelLive.Core.Analytics
{
    /// <summary>
    /// Sends views and events to the Tealium instance and keeps the user's cookie consent, one
    /// status for performance and one for marketing, in local settings. Views and events go out
    /// only while performance cookies are accepted. A consent older than ConsentLifetime is
    /// dropped, and TealiumConsentExpiredMessage asks for it again.
    /// </summary>
    public class TealiumManager : ITealiumManager
    {
        public static readonly TimeSpan ConsentLifetime = TimeSpan.FromDays(365);

        private const string PerformanceKey = "TealiumPerformanceConsent";
        private const string MarketingKey = "TealiumMarketingConsent";
        private const string ConsentDateKey = "TealiumConsentDate";

        private readonly IMvxMessenger _messenger;
        private ITealium _tealium;

        public TealiumManager(IMvxMessenger messenger)
        {
            _messenger = messenger;
        }

        private static CookieStatus PerformanceStatus
        {
            get => Read(PerformanceKey);
            set => CrossSettings.Current.AddOrUpdateValue(PerformanceKey, ((int)value).ToString());
        }

        private static CookieStatus MarketingStatus
        {
            get => Read(MarketingKey);
            set => CrossSettings.Current.AddOrUpdateValue(MarketingKey, ((int)value).ToString());
        }

        public void Initialize(ITealiumInstanceFactory instanceFactory)
        {
            _tealium = instanceFactory.CreateInstance();
            CheckConsentExpiry();
        }

        public void TrackView(string screenName, Dictionary<string, object> dict) => Send(screenName, dict, true);

        public void TrackEvent(string eventName, Dictionary<string, object> dict) => Send(eventName, dict, false);

        public void GrantFullConsent() => SavePreferences(CookieStatus.Accept, CookieStatus.Accept);

        public void DeclineConsent() => SavePreferences(CookieStatus.Reject, CookieStatus.Reject);

        public void SavePreferences(CookieStatus performanceStatus, CookieStatus marketingStatus)
        {
            PerformanceStatus = performanceStatus;
            MarketingStatus = marketingStatus;
            CrossSettings.Current.AddOrUpdateValue(ConsentDateKey, DateTime.UtcNow);
        }

        /// <summary>
        /// The performance consent, which is the one analytics depends on; Unattend until the user
        /// has answered.
        /// </summary>
        public CookieStatus GetUserConsent()
        {
            CheckConsentExpiry();
            return PerformanceStatus;
        }

        /// <summary>
        /// The accepted categories, comma separated, e.g. "performance,marketing"; empty when none
        /// is accepted.
        /// </summary>
        public string GetConsentString()
        {
            CheckConsentExpiry();
            var categories = new[] { ("performance", PerformanceStatus), ("marketing", MarketingStatus) };
            return string.Join(",", categories.Where(category => category.Item2 == CookieStatus.Accept).Select(category => category.Item1));
        }

        /// <summary>
        /// The payload is copied, because some payloads are shared and changed between calls.
        /// </summary>
        private void Send(string name, Dictionary<string, object> dict, bool isView)
        {
            CheckConsentExpiry();
            if (_tealium == null || PerformanceStatus != CookieStatus.Accept)
            {
                return;
            }

            var payload = new Dictionary<string, object>(dict);
            if (isView)
            {
                _tealium.TrackView(name, payload);
            }
            else
            {
                _tealium.TrackEvent(name, payload);
            }
        }

        private void CheckConsentExpiry()
        {
            var givenOn = CrossSettings.Current.GetValueOrDefault(ConsentDateKey, DateTime.MinValue);
            if (givenOn == DateTime.MinValue || DateTime.UtcNow - givenOn.ToUniversalTime() <= ConsentLifetime)
            {
                return;
            }

            PerformanceStatus = CookieStatus.Unattend;
            MarketingStatus = CookieStatus.Unattend;
            CrossSettings.Current.AddOrUpdateValue(ConsentDateKey, DateTime.MinValue);
            _messenger.Publish(new TealiumConsentExpiredMessage(this));
        }

        private static CookieStatus Read(string key) =>
            (CookieStatus)int.Parse(CrossSettings.Current.GetValueOrDefault(key, ((int)CookieStatus.Unattend).ToString()));
    }
}
