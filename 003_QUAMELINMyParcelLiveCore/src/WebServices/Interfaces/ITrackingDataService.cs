/*
 * Declares tracking web calls that take a tracking number and a Guid auth token. Auto-matching
 * takes a postcode and phone, and email defaults to an empty string when the caller leaves it out.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Interfaces
{
    public interface ITrackingDataService
    {
        Task<TrackingData> GetTrackingDataForAsync(string trackingNumber, Guid authToken);
        Task<bool> IsMapAvailableForAsync(string trackingNumber, Guid authToken);
        Task<RouteDetails> GetRouteDetailsForAsync(string trackingNumber, Guid authToken);
        Task<List<AutoMatchItem>> GetAutoMatchingItemsAsync(string postcode, string phone, Guid authToken, string email="");
    }
}
