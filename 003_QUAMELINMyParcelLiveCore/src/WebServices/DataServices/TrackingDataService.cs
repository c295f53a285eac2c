/*
 * Queries parcel tracking endpoints by tracking number, and finds auto-matched items by postcode
 * and phone with an optional email. Each method fills a template from ApiUrlConstants, gets a
 * version 1.8 key for its route and action, and returns HttpClientWrapper's task directly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.WebServices.Interfaces;

namespace QUAMELIN.MyParcelLive.Core.WebServices.DataServices
{
    public class TrackingDataService : ITrackingDataService
    {
        public Task<TrackingData> GetTrackingDataForAsync(string trackingNumber, Guid authToken)
        {
            var resource = string.Format(ApiUrlConstants.GeTrackingDataFor, trackingNumber);
            var apiSecret = AppCredentials.GetAPISecret("1.8", "ParcelTracking", "GetTrackingData");
            return HttpClientWrapper.GetAsync<TrackingData>(resource, apiSecret, authToken.ToString());
        }


        public Task<bool> IsMapAvailableForAsync(string trackingNumber, Guid authToken)
        {
            var resource = string.Format(ApiUrlConstants.IsMapAvailableFor, trackingNumber);
            var apiSecret = AppCredentials.GetAPISecret("1.8", "IsMapAvailable", "DisplayMap");
            // The body is read as JSON, so a reply of true or false becomes the bool; any failure
            // status throws inside the returned task.
            return HttpClientWrapper.GetAsync<bool>(resource, apiSecret, authToken.ToString());
        }

        public Task<RouteDetails> GetRouteDetailsForAsync(string trackingNumber, Guid authToken)
        {
            var resource = string.Format(ApiUrlConstants.GetRouteDetailsFor, trackingNumber);
            var apiSecret = AppCredentials.GetAPISecret("1.8", "GetTrackData", "DisplayTracks");
            return HttpClientWrapper.GetAsync<RouteDetails>(resource, apiSecret, authToken.ToString());
        }

        /// <summary>
        /// Email is added only when it is not blank. Phone and email are escaped, so a plus in either
        /// reaches the server as a plus and not as a space.
        /// </summary>
        public Task<List<AutoMatchItem>> GetAutoMatchingItemsAsync(string postcode, string phone, Guid authToken, string email = "")
        {
            // For email " " the blank test picks the two-argument template, and phone "+44 7700"
            // is sent as "%2B44%207700". A null phone makes EscapeDataString throw before any task
            // exists, since this method is not async.
            var resource = string.IsNullOrWhiteSpace(email) ? string.Format(ApiUrlConstants.GetAutoMatchingItems, postcode, Uri.EscapeDataString(phone)) : string.Format(ApiUrlConstants.GetAutoMatchingItemsWithEmail, postcode, Uri.EscapeDataString(phone), Uri.EscapeDataString(email));
            var apiSecret = AppCredentials.GetAPISecret("1.8", "ParcelTracking", "Automatching");
            return HttpClientWrapper.GetAsync<List<AutoMatchItem>>(resource, apiSecret, authToken.ToString());
        }
    }
}
