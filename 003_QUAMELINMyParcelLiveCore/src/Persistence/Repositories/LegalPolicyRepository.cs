/*
 * Stores legal policies in LegalPolicyTable. Reads by policy type or of the whole table return
 * null on any failure, FatalException included. UpsertAllAsync merges incoming items with the
 * stored rows by Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Repositories
{
    public partial class LegalPolicyRepository : RepositoryBase, ILegalPolicyRepository
    {
        private const string SelectQuery = "SELECT * FROM LegalPolicyTable";

        public async Task<LegalPolicyTable> GetPolicyAsync(string policyType)
        {
            try
            {
                // Db.GetAsync throws when no row has this key, and the catch below turns that into
                // null.
                return await SafeExecuteAsync(() => Db.GetAsync<LegalPolicyTable>(policyType));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<List<LegalPolicyTable>> GetAllAsync()
        {
            try
            {
                return await SafeExecuteAsync(() => Db.Table<LegalPolicyTable>().ToListAsync()).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public Task DeleteAllAsync() => SafeExecuteAsync(() => Db.DeleteAllAsync<LegalPolicyTable>());

        public async Task UpsertAllAsync(IEnumerable<LegalPolicyTable> items)
        {
            try
            {
                // This read is not wrapped in SafeExecuteAsync, so a locked database is not
                // retried here and its error goes straight to the catch below.
                var policies = await Db.QueryAsync<LegalPolicyTable>(SelectQuery);
                if (policies.Any())
                {
                    foreach (var item in items)
                    {
                        // A stored row with the same name is updated; any other item is inserted.
                        if (policies.Any(policy => policy.Name == item.Name))
                            await SafeExecuteAsync(() => Db.UpdateAsync(item, typeof(LegalPolicyTable))).ConfigureAwait(true);
                        else
                            await SafeExecuteAsync(() => Db.InsertAsync(item)).ConfigureAwait(false);
                    }
                }
                else
                {
                    // With no stored rows, all items go in together in one transaction.
                    await SafeExecuteAsync(() => Db.InsertAllAsync(items, true)).ConfigureAwait(false);
                }
            }
            catch { }            
        }
               

        public async Task UpdateAsync(IEnumerable<LegalPolicyTable> items)
        {
            await SafeExecuteAsync(() => Db.UpdateAllAsync(items)).ConfigureAwait(false);
        }

    }
}
