using System.Collections.Generic;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.Resources.Mock
{
    /// <summary>
    /// Local data used in place of the service while mocking is on. It is off unless set.
    /// </summary>
    public static class MockDataProvider
    {
        public static bool IsMockingEnabled { get; set; }

        /// <summary>
        /// The legal policies in the shape of the service reply, under the "LegalPolicies" key.
        /// </summary>
        public static Dictionary<string, LegalPolicies> GetLegalPolicyJson()
        {
            return new Dictionary<string, LegalPolicies>
            {
                ["LegalPolicies"] = new LegalPolicies
                {
                    PrivacyPolicy = new LegalPolicy("<p>Privacy policy</p>", "PrivacyPolicy", "2024-01-01"),
                    TermsAndConditions = new LegalPolicy("<p>Terms and conditions</p>", "TermsAndConditions", "2024-01-01"),
                    CookiePolicy = new LegalPolicy("<p>Cookie policy</p>", "CookiePolicy", "2024-01-01")
                }
            };
        }
    }
}
