/*
 * Builds an observable collection of items that have an Id, from a function that fetches further
 * items asynchronously.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Plugins.InfiniteScroll
{
    public interface IIncrementalCollectionFactory
    {
        ObservableCollection<T> GetCollection<T>(Func<Task<ObservableCollection<T>>> sourceDataRetrieveFunc) where T : IIncrementalCollectionItem;
    }
}
