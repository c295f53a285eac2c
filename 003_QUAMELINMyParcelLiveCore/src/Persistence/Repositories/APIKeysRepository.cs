/*
 * Keeps string values in APIKeysTable, with each database call passed through the SafeExecuteAsync
 * retry wrapper of RepositoryBase. ReplaceAllAsync clears the table and then inserts the new set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Repositories
{
    public class APIKeysRepository : RepositoryBase, IAPIKeysRepository
    {
        public Task InsertAllAsync(IEnumerable<APIKeysTable> items) =>
            SafeExecuteAsync(() => Db.InsertAllAsync(items, true));

        /// <summary>
        /// Delete and insert run as two steps, not one transaction, so a failed insert leaves the
        /// table empty.
        /// </summary>
        public async Task ReplaceAllAsync(IEnumerable<APIKeysTable> items)
        {
            await DeleteAllAsync().ConfigureAwait(false);
            await InsertAllAsync(items).ConfigureAwait(false);
        }

        public async Task<string> GetAsync(string key)
        {
            try
            {
                var serverKey = await SafeExecuteAsync(() => Db.GetAsync<APIKeysTable>(key)).ConfigureAwait(false);
                return serverKey.Value;
            }
            catch (Application.Exceptions.FatalException)
            {
                // A FatalException, raised when the database is still locked after all retries, is
                // passed on; any other failure, such as no row for the key, gives null.
                throw;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private Task DeleteAllAsync() => SafeExecuteAsync(() => Db.DeleteAllAsync<APIKeysTable>());
    }
}
