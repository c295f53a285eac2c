/*
 * Declares the web calls behind the address features; each method takes a Guid auth token as its
 * last argument. Saves answer with a bool. Postcode lookups return delivery address items, post
 * office lists are fetched by postcode, and a full address string becomes a GeoLocation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.WebServices.Models;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Interfaces
{
    public interface IAddressDataService
    {
        Task<List<DeliveryAddressItem>> GetAddressesByPostcodeAsync(string postcode, Guid authToken);
        Task<bool> CheckValidPostcodeAsync(string postcode, Guid authToken);
        Task<bool> SaveAddressAsync(UserProfileData userData, Guid authToken);
        Task<bool> SaveSafePlaceAsync(SafePlaceDto safePlace, Guid authToken);
        Task<bool> SaveNeighbourAsync(NeighbourDto neighbourDto, Guid authToken);
        Task<GeoLocation> GetSelectedAddressLocationAsync(string fullAddress, Guid authToken);
        Task<List<PostOfficeLocation>> GetPostOfficeListAsync(string postcode, Guid authToken);
        Task<bool> SavePostOfficeAsync(PostOfficeDto postOfficeDto, Guid authToken);
    }
}
