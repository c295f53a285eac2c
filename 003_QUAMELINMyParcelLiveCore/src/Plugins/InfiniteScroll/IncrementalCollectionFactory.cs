/*
 * The factory wraps the given fetch function in an IncrementalCollection, hands it back typed as a
 * plain ObservableCollection, and the collection calls that function again on every
 * LoadMoreItemsAsync.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Plugins.InfiniteScroll
{
    public class IncrementalCollectionFactory : IIncrementalCollectionFactory
    {
        public ObservableCollection<T> GetCollection<T>(Func<Task<ObservableCollection<T>>> sourceDataRetrieveFunc) where T : IIncrementalCollectionItem
        {
            return new IncrementalCollection<T>(sourceDataRetrieveFunc);
        }
    }

    /// <summary>
    ///     Starts empty; each call of LoadMoreItemsAsync fetches a batch and appends the items whose Id is not listed yet
    /// </summary>
    public class IncrementalCollection<T> : ObservableCollection<T>, ICoreSupportIncrementalLoading where T : IIncrementalCollectionItem
    {
        private readonly Func<Task<ObservableCollection<T>>> _sourceDataRetrieveFunc;

        public IncrementalCollection(Func<Task<ObservableCollection<T>>> sourceDataRetrieveFunc)
        {
            _sourceDataRetrieveFunc = sourceDataRetrieveFunc;
        }

        public async Task LoadMoreItemsAsync()
        {
            // ConfigureAwait(true) resumes on the caller's context, so Add and its change
            // notifications run there.
            var batch = await _sourceDataRetrieveFunc().ConfigureAwait(true);

            // Where is evaluated lazily, so each item is checked after the earlier ones were
            // added: with Id 2 listed and a batch with Ids 1, 2, 1, only the first 1 is added.
            foreach (var item in batch.Where(item => this.All(listed => listed.Id != item.Id)))
                Add(item);
        }
    }
}
