/*
 * Stores legal policy rows as persistence tables. It offers bulk upsert and update, delete-all, a
 * full read, and a single lookup by policy type string.
 */
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Interfaces
{
    public interface ILegalPolicyRepository
    {
        Task DeleteAllAsync();

        Task UpsertAllAsync(IEnumerable<LegalPolicyTable> items);

        Task UpdateAsync(IEnumerable<LegalPolicyTable> items);

        Task<List<LegalPolicyTable>> GetAllAsync();

        Task<LegalPolicyTable> GetPolicyAsync(string policyType);
    }
}
