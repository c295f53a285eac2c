/*
 * Overlaps the policy repository above, but its lookup returns the application-level LegalPolicy
 * model. Its writes still take persistence table rows.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Interfaces
{
    public interface ILegalRepository
    {
        Task<LegalPolicy> GetPolicyAsync(string policyType);
        Task DeleteAllAsync();
        Task InsertAllAsync(IEnumerable<LegalPolicyTable> items);

        Task UpdateAsync(IEnumerable<LegalPolicyTable> items);
    }
}
