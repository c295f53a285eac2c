/*
 * Reads and writes single string settings in ApplicationSettingsTable, one row per
 * ApplicationSettingsKey.Value. Every call goes through SafeExecuteAsync. The generic GetAsync
 * reads the string and converts it to the requested type, and UpsertAsync first looks for the row
 * to choose between InsertAsync and UpdateAsync.
 */
using System;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Repositories
{
    public class ApplicationSettingsRepository : RepositoryBase, IApplicationSettingsRepository
    {
        public async Task<T> GetAsync<T>(ApplicationSettingsKey key)
        {
            // For example, a stored "42" read as int gives 42, and a missing row read as Guid
            // gives Guid.Empty.
            return ConvertTo<T>(await GetAsync(key).ConfigureAwait(false));
        }

        public async Task<string> GetAsync(ApplicationSettingsKey key)
        {
            try
            {
                var applicationSettings = await SafeExecuteAsync(() => Db.GetAsync<ApplicationSettingsTable>(key.Value)).ConfigureAwait(false);
                return applicationSettings.Value;
            }
            catch (Application.Exceptions.FatalException) { throw; }
            catch (Exception)
            {
                // Any failure but FatalException, including no row for the key, gives null, which
                // ConvertTo turns into the type's default.
                return null;
            }
        }

        public Task InsertAsync(ApplicationSettingsKey key, string value)
        {
            var applicationSettings = new ApplicationSettingsTable(key.Value, value);
            return SafeExecuteAsync(() => Db.InsertAsync(applicationSettings, typeof(ApplicationSettingsTable)));
        }

        public Task UpdateAsync(ApplicationSettingsKey key, string value)
        {
            var applicationSettings = new ApplicationSettingsTable(key.Value, value);
            return SafeExecuteAsync(() => Db.UpdateAsync(applicationSettings, typeof(ApplicationSettingsTable)));
        }

        /// <summary>
        /// Looks for the row itself, so an existing row holding a null value is updated too.
        /// </summary>
        public async Task UpsertAsync(ApplicationSettingsKey key, string value)
        {
            // FindAsync returns null for a missing row where GetAsync would throw, so it can test
            // whether the row exists.
            if (await SafeExecuteAsync(() => Db.FindAsync<ApplicationSettingsTable>(key.Value)).ConfigureAwait(false) == null)
            {
                await InsertAsync(key, value).ConfigureAwait(false);
            }
            else
            {
                await UpdateAsync(key, value).ConfigureAwait(false);
            }
        }

        public Task DeleteAsync(ApplicationSettingsKey key)
        {
            return SafeExecuteAsync(() => Db.DeleteAsync<ApplicationSettingsTable>(key.Value));
        }

        private static T ConvertTo<T>(string value)
        {
            // Guid is handled on its own because Convert.ChangeType cannot make a Guid from a
            // string.
            if (typeof(T) == typeof(Guid))
            {
                return (T)ConvertToGuid(value);
            }

            // A null value gives the type's default: null for reference types, 0 or false for
            // value types such as int or bool.
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }

        private static object ConvertToGuid(string value)
        {
            // Guid.Parse throws FormatException for text that is not a Guid, and nothing here
            // catches it.
            return value != null ? Guid.Parse(value) : Guid.Empty;
        }
    }
}
