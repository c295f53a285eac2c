/*
 * Names the keys that application settings are stored under. The private constructor limits keys
 * to the static properties, and each property returns a new instance on every access.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class ApplicationSettingsKey
    {
        private ApplicationSettingsKey(string value)
        {
            Value = value;
        }

        public static ApplicationSettingsKey IsUserLoggedIn => new ApplicationSettingsKey("IsUserLoggedIn");
        public static ApplicationSettingsKey Token => new ApplicationSettingsKey("Token");

        public string Value { get; }
    }
}
