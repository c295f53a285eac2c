namespace QUAMELIN.MyParcelLive.Core.Constants
{
    /// <summary>
    /// Links inside the policy pages. Policy HTML is loaded against BaseUrl, so its relative links
    /// to the other policies resolve to the local policy addresses below, which the app opens
    /// itself; https links open in the browser.
    /// </summary>
    public static class StringConstants
    {
        public const string HttpsScheme = "https";
        public const string LocalScheme = "file";
        public const string BaseUrl = LocalScheme + ":///android_asset/";
        public const string PrivacyPolicyUrl = BaseUrl + "privacy-policy";
        public const string TermsAndConditionsUrl = BaseUrl + "terms-and-conditions";
        public const string CookiePolicyUrl = BaseUrl + "cookie-policy";
    }
}
