/*
 * Stores key rows, with bulk insert, bulk replace, and lookup of one string value by its string
 * key.
 */
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Interfaces
{
    public interface IAPIKeysRepository
    {
        Task InsertAllAsync(IEnumerable<APIKeysTable> items);
        Task<string> GetAsync(string key);
        Task ReplaceAllAsync(IEnumerable<APIKeysTable> items);
    }
}
