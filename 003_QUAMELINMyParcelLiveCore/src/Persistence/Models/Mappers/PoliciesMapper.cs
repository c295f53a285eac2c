/*
 * Extension methods that convert a legal policy between the LegalPolicy model and its
 * LegalPolicyTable row.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers
{
    public static class PoliciesMapper
    {
        public static LegalPolicy ToModel(this LegalPolicyTable policy)
        {
            // LegalPolicy takes Html before Name while LegalPolicyTable takes Name first; both are
            // strings, so a swapped order would compile.
            return new LegalPolicy(policy.Html, policy.Name, policy.LastModifiedDate);
        }

        public static LegalPolicyTable ToTable(this LegalPolicy policy)
        {
            return new LegalPolicyTable(policy.Name, policy.Html, policy.LastModifiedDate);
        }
    }
}
