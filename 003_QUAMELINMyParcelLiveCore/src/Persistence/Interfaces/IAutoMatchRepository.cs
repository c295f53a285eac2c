/*
 * Stores auto-match rows as one list: read all of them, replace the whole set, or delete all.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Interfaces
{
    public interface IAutoMatchRepository
    {
        Task<List<AutoMatchTable>> GetAllAsync();
        Task ReplaceAllAsync(IEnumerable<AutoMatchTable> items);
        Task DeleteAllAsync();
    }
}
