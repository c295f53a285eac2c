using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Plugins.InfiniteScroll
{
    /// <summary>
    ///     Define how the endless scroll will work on the ViewModel
    /// </summary>
    public interface ICoreSupportIncrementalLoading
    {
        /// <summary>
        /// Called by the view model to fetch and append the next batch.
        /// </summary>
        Task LoadMoreItemsAsync();
    }
}
