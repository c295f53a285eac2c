/*
 * Keeps the user's details as a single UserDetailsTable row. Each Update method reads that row,
 * changes one or two fields and writes it back through UpsertAsync, which empties the table and
 * inserts the row again, so these methods leave at most one row. Every database call goes through
 * SafeExecuteAsync and Db from RepositoryBase.
 */
using System;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Repositories
{
    public class UserRepository : RepositoryBase, IUserRepository
    {
        public Task DeleteAsync(Guid userToken)
        {
            // Deletes by the Token primary key; no row matches if Token was never set to the
            // stored value.
            return SafeExecuteAsync(() => Db.DeleteAsync<UserDetailsTable>(userToken));
        }

        public Task DeleteAllAsync()
        {
            return SafeExecuteAsync(() => Db.DeleteAllAsync<UserDetailsTable>());
        }

        public Task<UserDetailsTable> GetAsync()
        {
            // Yields the first row, or null when the table is empty.
            return SafeExecuteAsync(() => Db.Table<UserDetailsTable>().FirstOrDefaultAsync());
        }

        /// <summary>
        /// Clears every row instead of updating in place, so the inserted row keeps whatever Token
        /// userDetails carries; between the delete and the insert the table is empty.
        /// </summary>
        public async Task UpsertAsync(UserDetailsTable userDetails)
        {
            var existingRecord = await GetAsync().ConfigureAwait(false);
            if (existingRecord != null)
            {
                await DeleteAllAsync().ConfigureAwait(false);
            }
            await AddAsync(userDetails).ConfigureAwait(false);
        }

        public async Task UpdateFirstNameAsync(string name)
        {
            // A row must already exist: on an empty table GetAsync yields null and the next line
            // throws.
            var userDetails = await GetAsync().ConfigureAwait(false);

            userDetails.FirstName = name;

            await UpsertAsync(userDetails).ConfigureAwait(false); ;
        }
        
        public async Task UpdateLastNameAsync(string name)
        {
            var userDetails = await GetAsync().ConfigureAwait(false);

            userDetails.LastName = name;

            await UpsertAsync(userDetails).ConfigureAwait(false);
        }

        public async Task UpdateEmailAsync(string email, bool isValidated)
        {
            var userDetails = await GetAsync().ConfigureAwait(false);

            userDetails.Email = email;
            userDetails.EmailValidated = isValidated;

            await UpsertAsync(userDetails).ConfigureAwait(false);
        }

        public async Task UpdatePhoneAsync(string phone, bool isValidated)
        {
            var userDetails = await GetAsync().ConfigureAwait(false);

            userDetails.Phone = phone;
            userDetails.PhoneValidated = isValidated;

            await UpsertAsync(userDetails).ConfigureAwait(false);
        }

        /// <summary>
        /// True when sqlite-net reports at least one row inserted; UpsertAsync does not check this
        /// result.
        /// </summary>
        private async Task<bool> AddAsync(UserDetailsTable userDetails)
        {
            return await SafeExecuteAsync(() => Db.InsertAsync(userDetails)).ConfigureAwait(false) > 0;
        }
    }
}
