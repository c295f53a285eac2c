/*
 * Stores settings under an ApplicationSettingsKey. Values are always written as strings, while
 * GetAsync<T> returns them as the type the caller names. There are separate insert, update and
 * upsert calls.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Interfaces
{
    public interface IApplicationSettingsRepository
    {
        Task<T> GetAsync<T>(ApplicationSettingsKey key);
        Task<string> GetAsync(ApplicationSettingsKey key);
        Task InsertAsync(ApplicationSettingsKey key, string value);
        Task UpdateAsync(ApplicationSettingsKey key, string value);
        Task UpsertAsync(ApplicationSettingsKey key, string value);
        Task DeleteAsync(ApplicationSettingsKey key);
    }
}
