namespace QUAMELIN.MyParcelLive.Core.Enum
{
    // DO NOT CHANGE THE ORDER
    public enum CookieStatus
    {
        /// <summary>
        /// Explicit numbers pin each status. Changing a number changes what any stored value means.
        /// </summary>
        Reject = 0,
        Accept = 1,
        Unattend = 2
    }
}
