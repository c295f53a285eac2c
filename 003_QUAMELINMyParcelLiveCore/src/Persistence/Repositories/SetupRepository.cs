/*
 * Builds the schema for each persisted table and, when an older database exists, copies its rows
 * into the current one and then deletes the old file. Db, OldDb, IsOldDbExists, SafeExecuteAsync
 * and DeleteOldDataBase come from RepositoryBase. InitializeAsync should run before
 * CheckForMigrationAsync, because the copy inserts into tables that CreateTablesAsync makes. When
 * the user is logged in, the user-specific tables and the application settings are copied;
 * otherwise the settings alone are copied. DeleteAllTablesAsync clears the rows of the same ten
 * tables and keeps the schema.
 */
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Repositories
{
    public class SetupRepository : RepositoryBase, ISetupRepository
    {
        public async Task InitializeAsync()
        {
            // ConfigureAwait(false) lets the rest run off the caller's context, so callers may
            // await this from the UI thread.
            await CreateTablesAsync(Db).ConfigureAwait(false);
        }

        public async Task CheckForMigrationAsync(bool isUserLoggedIn)
        {
            // With no old database there is nothing to copy, so this returns at once.
            if (!IsOldDbExists)
            {
                return;
            }

            await MigrateTablesAsync(isUserLoggedIn).ConfigureAwait(false);
        }

        public Task CreateTablesAsync(SQLiteAsyncConnection db)
        {
            // sqlite-net creates each missing table and adds missing columns to existing ones, so
            // this is safe to repeat on each start; a new table type must be listed here and in
            // DeleteAllTablesAsync.
            return db.CreateTablesAsync(CreateFlags.None, typeof(ApplicationSettingsTable), typeof(UserDetailsTable), typeof(AddressTable), typeof(SafePlaceTable), typeof(NeighbourTable), typeof(PostOfficeTable), typeof(AutoMatchTable), typeof(LastSearchesTable), typeof(APIKeysTable), typeof(LegalPolicyTable));
        }

        public async Task DeleteAllTablesAsync()
        {
            // Each table is cleared in its own awaited call, one after another, in the same order
            // as the creation list.
            await SafeExecuteAsync(() => Db.DeleteAllAsync<ApplicationSettingsTable>()).ConfigureAwait(false);
            await SafeExecuteAsync(() => Db.DeleteAllAsync<UserDetailsTable>()).ConfigureAwait(false);
            await SafeExecuteAsync(() => Db.DeleteAllAsync<AddressTable>()).ConfigureAwait(false);
            await SafeExecuteAsync(() => Db.DeleteAllAsync<SafePlaceTable>()).ConfigureAwait(false);
            await SafeExecuteAsync(() => Db.DeleteAllAsync<NeighbourTable>()).ConfigureAwait(false);
            await SafeExecuteAsync(() => Db.DeleteAllAsync<PostOfficeTable>()).ConfigureAwait(false);
            await SafeExecuteAsync(() => Db.DeleteAllAsync<AutoMatchTable>()).ConfigureAwait(false);
            await SafeExecuteAsync(() => Db.DeleteAllAsync<LastSearchesTable>()).ConfigureAwait(false);
            await SafeExecuteAsync(() => Db.DeleteAllAsync<APIKeysTable>()).ConfigureAwait(false);
            await SafeExecuteAsync(() => Db.DeleteAllAsync<LegalPolicyTable>()).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads all old data first, then inserts it, then removes the old file, so the old data
        /// stays on disk until every copy step has been awaited.
        /// </summary>
        private async Task MigrateTablesAsync(bool isUserLoggedIn)
        {
            // Runs the same schema step on the old file so each Table<T>() query below finds its
            // table, even one the old schema lacked.
            await InitializeOldDbAsync().ConfigureAwait(false);

            // Settings are read here for both branches but inserted last, after any user data.
            var applicationSettings = await SafeExecuteAsync(() => OldDb.Table<ApplicationSettingsTable>().ToListAsync()).ConfigureAwait(false);

            // Only a logged-in user's details, addresses, delivery choices, caches, searches and
            // policies are carried over; for others those old rows are discarded with the file.
            if (isUserLoggedIn)
            {
                var userDetails = await SafeExecuteAsync(() => OldDb.Table<UserDetailsTable>().ToListAsync()).ConfigureAwait(false);

                var addressDetails = await SafeExecuteAsync(() => OldDb.Table<AddressTable>().ToListAsync()).ConfigureAwait(false);

                var safePlaceDetails = await SafeExecuteAsync(() => OldDb.Table<SafePlaceTable>().ToListAsync()).ConfigureAwait(false);

                var neighbourDetails = await SafeExecuteAsync(() => OldDb.Table<NeighbourTable>().ToListAsync()).ConfigureAwait(false);

                var postOfficeDetails = await SafeExecuteAsync(() => OldDb.Table<PostOfficeTable>().ToListAsync()).ConfigureAwait(false);

                var autoMatchDetails = await SafeExecuteAsync(() => OldDb.Table<AutoMatchTable>().ToListAsync()).ConfigureAwait(false);

                var lastSearchDetails = await SafeExecuteAsync(() => OldDb.Table<LastSearchesTable>().ToListAsync()).ConfigureAwait(false);

                var policyDetails = await SafeExecuteAsync(() => OldDb.Table<LegalPolicyTable>().ToListAsync()).ConfigureAwait(false);
                
                // With runInTransaction set to true, sqlite-net inserts each list in one
                // transaction that is rolled back on error, so a list is copied whole or not at
                // all. For keyed tables such as UserDetailsTable, a key that already exists in Db
                // makes that list's insert fail.
                await SafeExecuteAsync(() => Db.InsertAllAsync(userDetails, true)).ConfigureAwait(false);
                await SafeExecuteAsync(() => Db.InsertAllAsync(addressDetails, true)).ConfigureAwait(false);
                await SafeExecuteAsync(() => Db.InsertAllAsync(safePlaceDetails, true)).ConfigureAwait(false);
                await SafeExecuteAsync(() => Db.InsertAllAsync(neighbourDetails, true)).ConfigureAwait(false);
                await SafeExecuteAsync(() => Db.InsertAllAsync(postOfficeDetails, true)).ConfigureAwait(false);
                await SafeExecuteAsync(() => Db.InsertAllAsync(autoMatchDetails, true)).ConfigureAwait(false);
                await SafeExecuteAsync(() => Db.InsertAllAsync(lastSearchDetails, true)).ConfigureAwait(false);
                await SafeExecuteAsync(() => Db.InsertAllAsync(policyDetails, true)).ConfigureAwait(false);
            }

            // Application settings are copied whether or not a user is logged in.
            await SafeExecuteAsync(() => Db.InsertAllAsync(applicationSettings, true)).ConfigureAwait(false);
            
            // Runs only after all reads and inserts have been awaited.
            DeleteOldDataBase();
        }

        private async Task InitializeOldDbAsync()
        {
            // Uses the same table list as the current database, so both files share one schema
            // before copying.
            await CreateTablesAsync(OldDb).ConfigureAwait(false);
        }
    }
}
