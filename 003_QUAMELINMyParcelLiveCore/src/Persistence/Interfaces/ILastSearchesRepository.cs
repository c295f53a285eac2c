/*
 * Stores last-search rows: add one, delete one by its string id, or read those matching a search
 * string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Interfaces
{
    public interface ILastSearchesRepository
    {
        Task<List<LastSearchesTable>> GetAllAsync(string searchString);
        Task AddAsync(LastSearchesTable item);
        Task DeleteAsync(string itemId);
    }
}
