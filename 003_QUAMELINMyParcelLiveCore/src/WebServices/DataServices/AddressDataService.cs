/*
 * Wraps the address and delivery-preference endpoints. Each method fills an ApiUrlConstants
 * template where it needs one, gets a key from AppCredentials for version 1.8 with its own route
 * and action names, and calls HttpClientWrapper with the token as text. The three lookups return
 * the server's data, and postcode addresses are mapped through ToModel. The four saves send a PUT
 * and report true only when the reply echoes back the section they saved.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.WebServices.Interfaces;
using QUAMELIN.MyParcelLive.Core.WebServices.Models;
using QUAMELIN.MyParcelLive.Core.WebServices.Models.Mappers;

namespace QUAMELIN.MyParcelLive.Core.WebServices.DataServices
{
    public class AddressDataService : IAddressDataService
    {
        public async Task<bool> CheckValidPostcodeAsync(string postcode, Guid authToken)
        {
            var resource = string.Format(ApiUrlConstants.AddressGetByPostcode, postcode);
            var apiSecret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "FullAddressObj");
            var response = await HttpClientWrapper.GetAsync<List<ParsedAddress>>(resource, apiSecret, authToken.ToString()).ConfigureAwait(false);
            // A null reply makes the lifted comparison null > 0, which is false, so false covers
            // both no reply and an empty list.
            return response?.Count > 0;
        }

        public async Task<List<DeliveryAddressItem>> GetAddressesByPostcodeAsync(string postcode, Guid authToken)
        {
            var resource = string.Format(ApiUrlConstants.AddressGetByPostcode, postcode);
            var apiSecret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "FullAddressObj");
            var response = await HttpClientWrapper.GetAsync<List<ParsedAddress>>(resource, apiSecret, authToken.ToString()).ConfigureAwait(false);
            // ConvertAll maps each ParsedAddress through ToModel, which joins house and street
            // with a comma; a null reply gives null, not an empty list.
            return response?.ConvertAll(address => address.ToModel());
        }

        public async Task<bool> SaveAddressAsync(UserProfileData userData, Guid authToken)
        {
            var apiSecret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "SaveAddress");
            var response = await HttpClientWrapper.PutAsync<UserProfileData, UserDetails>(ApiUrlConstants.AddressSave, userData, apiSecret, authToken.ToString()).ConfigureAwait(false);
            // Success means the server echoed address data in its reply; a null reply, or one
            // without that section, gives false. Failure statuses throw from HttpClientWrapper
            // instead.
            return response?.UserProfileData?.AddressData != null;
        }

        public async Task<bool> SaveSafePlaceAsync(SafePlaceDto safePlace, Guid authToken)
        {
            var apiSecret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "SaveSafePlaceData");
            var response = await HttpClientWrapper.PutAsync<SafePlaceDto, UserDetails>(ApiUrlConstants.SaveSafePlace, safePlace, apiSecret, authToken.ToString()).ConfigureAwait(false);
            return response?.UserProfileData?.SafePlaceData != null;
        }

        public async Task<bool> SaveNeighbourAsync(NeighbourDto neighbourDto, Guid authToken)
        {
            var apiSecret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "SaveNeighbourData");
            var response = await HttpClientWrapper.PutAsync<NeighbourDto, UserDetails>(ApiUrlConstants.SaveNeighbour, neighbourDto, apiSecret, authToken.ToString()).ConfigureAwait(false);
            return response?.UserProfileData?.NeighbourData != null;
        }

        /// <summary>
        /// Not async: the task from HttpClientWrapper is passed straight through, so a failure
        /// while building the url or key throws at the call, while HTTP failures throw on await.
        /// </summary>
        public Task<GeoLocation> GetSelectedAddressLocationAsync(string fullAddress, Guid authToken)
        {
            // fullAddress is escaped, so an ampersand, hash or plus stays part of the address.
            var resource = string.Format(ApiUrlConstants.AddressGetLocationByAddress, Uri.EscapeDataString(fullAddress));
            var apiSecret = AppCredentials.GetAPISecret("1.8", "PostOfficeLocation", "AddressGeoCoordinates");
            return HttpClientWrapper.GetAsync<GeoLocation>(resource, apiSecret, authToken.ToString());
        }

        public Task<List<PostOfficeLocation>> GetPostOfficeListAsync(string postcode, Guid authToken)
        {
            // Spaces are stripped first, so "SW1A 1AA" is sent as "SW1A1AA"; a null postcode
            // throws before any request is made.
            var resource = string.Format(ApiUrlConstants.AddressGetPostOffices, postcode.Replace(" ", string.Empty));
            var apiSecret = AppCredentials.GetAPISecret("1.8", "PostOfficeLocation", "NearbyPostOffices");
            // The custom-error variant is used here, so a failed reply throws with the server's
            // Message text rather than a status-based exception.
            return HttpClientWrapper.GetWithCustomErrorAsync<List<PostOfficeLocation>>(resource, apiSecret, authToken.ToString());
        }

        public async Task<bool> SavePostOfficeAsync(PostOfficeDto postOffice, Guid authToken)
        {
            var apiSecret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "SavePostOfficeData");
            var response = await HttpClientWrapper.PutAsync<PostOfficeDto, UserDetails>(ApiUrlConstants.SavePostOffice, postOffice, apiSecret, authToken.ToString()).ConfigureAwait(false);
            return response?.UserProfileData?.PostOfficeData != null;
        }
    }
}
