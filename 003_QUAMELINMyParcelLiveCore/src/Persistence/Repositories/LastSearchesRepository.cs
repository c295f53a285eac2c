/*
 * Keeps past search entries in LastSearchesTable. GetAllAsync lists them newest first by AddedOn,
 * filtered by a prefix of their Id, while AddAsync and DeleteAsync add or remove single rows.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Repositories
{
    public class LastSearchesRepository : RepositoryBase, ILastSearchesRepository
    {
        public Task<List<LastSearchesTable>> GetAllAsync(string searchString)
        {
            // An empty search string matches every row; otherwise the prefix match ignores case,
            // so "ab" finds an Id of "ABC".
            Expression<Func<LastSearchesTable, bool>> startsWithSearchString = item => searchString == string.Empty || item.Id.StartsWith(searchString, StringComparison.CurrentCultureIgnoreCase);

            return SafeExecuteAsync(() => Db.Table<LastSearchesTable>()
            .OrderByDescending(x => x.AddedOn)
            .Where(startsWithSearchString)
            .ToListAsync());
        }

        public Task AddAsync(LastSearchesTable item) =>
            SafeExecuteAsync(() => Db.InsertAsync(item));

        public Task DeleteAsync(string itemId) => SafeExecuteAsync(() => Db.DeleteAsync<LastSearchesTable>(itemId));
    }
}
