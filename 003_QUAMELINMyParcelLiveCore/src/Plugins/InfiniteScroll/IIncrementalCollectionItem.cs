namespace QUAMELIN.MyParcelLive.Core.Plugins.InfiniteScroll
{
    /// <summary>
    ///     Every collection item should meet this to support infinite scrolling
    /// </summary>
    public interface IIncrementalCollectionItem
    {
        /// <summary>
        /// The key each item is identified by while paging.
        /// </summary>
        string Id { get; }
    }
}
