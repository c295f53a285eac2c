/*
 * Declares access to four legal policies and their synchronisation. DownloadPoliciesAsync returns
 * a dictionary of policy groups keyed by string. SavePoliciesAsync accepts that same dictionary
 * type, so one call's result can be passed straight to the other. A single policy is fetched by a
 * string type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.Application.Interfaces
{
    public interface ILegalPolicyService
    {
        bool DownloadInProgress { get; }

        LegalPolicy CookiePolicy { get; }

        LegalPolicy PrivacyPolicy { get; }

        LegalPolicy TermsAndConditions { get; }

        LegalPolicy ServiceAlert { get; }

        Task SavePoliciesAsync(Dictionary<string, LegalPolicies> response);

        Task<Dictionary<string, LegalPolicies>> DownloadPoliciesAsync();

        Task<LegalPolicy> GetPolicyAsync(string policyType);

        Task<List<LegalPolicy>> GetAllPoliciesAsync();
    }
}
