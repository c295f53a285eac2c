/*
 * Groups the privacy, terms and cookie policies, without the alert or config entries.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class LegalPolicyData
    {
        public LegalPolicy PrivacyPolicy { get; set; }
        public LegalPolicy TermsAndConditions { get; set; }
        public LegalPolicy CookiePolicy { get; set; }
    }
}
