/*
 * Stores at most one address, one safe place, one neighbour and one post office row, each table
 * with its own get, delete and upsert, plus one call that clears all four. Every database call
 * goes through SafeExecuteAsync on Db. Gets take the first row with no ordering, so a table
 * holding more than one row yields only one of them. All four upserts share ReplaceAsync.
 */
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Repositories
{
    /// <summary>
    /// Keeps at most one row in each of the address, safe place, neighbour and post office tables.
    /// The tables have no key, so an upsert clears the table before inserting, as UserRepository
    /// does.
    /// </summary>
    public class AddressRepository : RepositoryBase, IAddressRepository
    {
        /// <summary>
        /// Clears the four tables one after another, each awaited before the next starts.
        /// </summary>
        public async Task DeleteAllAsync()
        {
            await DeleteAsync().ConfigureAwait(false);
            await DeleteSafePlaceAsync().ConfigureAwait(false);
            await DeleteNeighbourAsync().ConfigureAwait(false);
            await DeletePostOfficeAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null when no address is stored.
        /// </summary>
        public Task<AddressTable> GetAsync() => SafeExecuteAsync(() => Db.Table<AddressTable>().FirstOrDefaultAsync());

        public Task DeleteAsync() => SafeExecuteAsync(() => Db.DeleteAllAsync<AddressTable>());

        public Task UpsertAsync(AddressTable address) => ReplaceAsync(address);

        /// <summary>
        /// FirstOrDefaultAsync gives null on an empty table, as for the address.
        /// </summary>
        public Task<SafePlaceTable> GetSafePlaceAsync() => SafeExecuteAsync(() => Db.Table<SafePlaceTable>().FirstOrDefaultAsync());

        public Task DeleteSafePlaceAsync() => SafeExecuteAsync(() => Db.DeleteAllAsync<SafePlaceTable>());

        public Task UpsertSafePlaceAsync(SafePlaceTable safePlace) => ReplaceAsync(safePlace);

        public Task<NeighbourTable> GetNeighbourAsync() => SafeExecuteAsync(() => Db.Table<NeighbourTable>().FirstOrDefaultAsync());

        public Task DeleteNeighbourAsync() => SafeExecuteAsync(() => Db.DeleteAllAsync<NeighbourTable>());

        public Task UpsertNeighbourAsync(NeighbourTable neighbour) => ReplaceAsync(neighbour);

        public Task<PostOfficeTable> GetPostOfficeAsync() => SafeExecuteAsync(() => Db.Table<PostOfficeTable>().FirstOrDefaultAsync());

        public Task DeletePostOfficeAsync() => SafeExecuteAsync(() => Db.DeleteAllAsync<PostOfficeTable>());

        public Task UpsertPostOfficeAsync(PostOfficeTable postOffice) => ReplaceAsync(postOffice);

        /// <summary>
        /// Delete must come first, since the other order would also wipe the row just inserted;
        /// after both calls succeed the table holds only this row.
        /// </summary>
        private async Task ReplaceAsync<T>(T row) where T : new()
        {
            await SafeExecuteAsync(() => Db.DeleteAllAsync<T>()).ConfigureAwait(false);
            await SafeExecuteAsync(() => Db.InsertAsync(row)).ConfigureAwait(false);
        }
    }
}
