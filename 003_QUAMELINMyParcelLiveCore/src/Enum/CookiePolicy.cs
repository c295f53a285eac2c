/*
 * Names the two cookie categories: marketing and performance.
 */
namespace QUAMELIN.MyParcelLive.Core.Enum
{
    public enum CookiePolicy
    {
        MarketingCookie,
        PerformanceCookie
    }
}
