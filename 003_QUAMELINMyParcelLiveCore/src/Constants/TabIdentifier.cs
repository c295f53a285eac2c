/*
 * Names the four tabs: track, send, profile and more.
 */
namespace QUAMELIN.MyParcelLive.Core.Constants
{
    public enum TabIdentifier
    {
        TrackTab,
        SendTab,
        ProfileTab,
        MoreTab
    }
}
