using QUAMELIN.MyParcelLive.Core.Constants;

namespace QUAMELIN.MyParcelLive.Core.Helpers
{
    /// <summary>
    /// Tabs the track home screen can switch to, by what they lead to. Each value is the tab's
    /// index, which ChangeTabMessage carries.
    /// </summary>
    public enum Tab
    {
        MyInfo = (int)TabIdentifier.MoreTab,
        Future = (int)TabIdentifier.ProfileTab
    }
}
