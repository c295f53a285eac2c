using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Repositories
{
    /// <summary>
    /// The same policy table read as application models: ILegalRepository's reads return
    /// LegalPolicy, and its delete and update are the ones above.
    /// </summary>
    public partial class LegalPolicyRepository : ILegalRepository
    {
        /// <summary>
        /// Null when no row exists for policyType.
        /// </summary>
        async Task<LegalPolicy> ILegalRepository.GetPolicyAsync(string policyType)
        {
            var policy = await GetPolicyAsync(policyType).ConfigureAwait(false);
            return policy?.ToModel();
        }

        Task ILegalRepository.InsertAllAsync(IEnumerable<LegalPolicyTable> items) =>
            SafeExecuteAsync(() => Db.InsertAllAsync(items, true));
    }
}
