/*
 * Holds the AutoMatchTable rows. GetAllAsync reads them all, and ReplaceAllAsync swaps the whole
 * set by deleting every row and then inserting the new ones, each step through the retrying
 * SafeExecuteAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Repositories
{
    public class AutoMatchRepository : RepositoryBase, IAutoMatchRepository
    {
        public Task<List<AutoMatchTable>> GetAllAsync() =>
            SafeExecuteAsync(() => Db.Table<AutoMatchTable>().ToListAsync());

        public async Task ReplaceAllAsync(IEnumerable<AutoMatchTable> items)
        {
            await DeleteAllAsync().ConfigureAwait(false);
            await InsertAllAsync(items).ConfigureAwait(false);
        }

        public Task DeleteAllAsync() => SafeExecuteAsync(() => Db.DeleteAllAsync<AutoMatchTable>());

        /// <summary>
        /// Passing true runs the whole insert in one transaction, so either all items are added or
        /// none are.
        /// </summary>
        private Task InsertAllAsync(IEnumerable<AutoMatchTable> items)
            => SafeExecuteAsync(() => Db.InsertAllAsync(items, true));
    }
}
