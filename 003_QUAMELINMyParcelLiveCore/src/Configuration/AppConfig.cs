namespace QUAMELIN.MyParcelLive.Core.Configuration
{
    /// <summary>
    /// App-wide settings. The platform is set by the platform's setup before anything else runs.
    /// The two addresses default to the live ones and can be pointed at another server.
    /// </summary>
    public static class AppConfig
    {
        public static PlatformOS Platform { get; set; }

        /// <summary>
        /// Upper-case hex public key of the current API certificate. It is a hidden part, kept
        /// empty.
        /// </summary>
        public static string PublicPin { get; } = string.Empty;

        /// <summary>
        /// Ends with a slash, because request paths are appended without a leading one.
        /// </summary>
        public static string ApiBaseUrl { get; set; } = "https://app.delivery-service.example/api/";

        /// <summary>
        /// Probed to tell whether the device can reach the internet.
        /// </summary>
        public static string ReachabilityProbeUrl { get; set; } = "https://www.google.com";
    }
}
