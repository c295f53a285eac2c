/*
 * The two mobile operating systems the code can target.
 */
namespace QUAMELIN.MyParcelLive.Core.Configuration
{
    public enum PlatformOS
    {
        Android,
        iOS
    }
}
