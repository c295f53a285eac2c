/*
 * Declares parcel tracking lookups keyed by tracking number, covering data, map availability and
 * route. It also covers auto-matched items and a last-searched list filtered by a search string.
 * Unlike the web data-service interfaces, no method here takes an auth token, so callers never
 * pass one.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.Application.Interfaces
{
    public interface ITrackingService
    {
        Task<TrackingData> GetTrackingDataForAsync(string trackingNumber);
        Task<bool> IsMapAvailableForAsync(string trackingNumber);
        Task<RouteDetails> GetRouteDetailsForAsync(string trackingNumber);
        Task<List<AutoMatchItem>> GetAutoMatchItemsAsync();
        Task<List<LastSearchItem>> GetLastSearchedItemsAsync(string searchString);
        Task<bool> CanShowAutoMatchItemsAsync();
        Task AddLastSearchedTrackingNumberAsync(LastSearchItem item);
        Task DeleteAllAutomatchingData();
    }
}
