/*
 * Groups the legal policy documents, plus a service alert and a config id held in the same policy
 * shape.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class LegalPolicies
    {
        public LegalPolicy PrivacyPolicy { get; set; }
        public LegalPolicy TermsAndConditions { get; set; }
        public LegalPolicy CookiePolicy { get; set; }
        public LegalPolicy ServiceAlert { get; set; }
        public LegalPolicy ConfigID { get; set; }
    }
}
