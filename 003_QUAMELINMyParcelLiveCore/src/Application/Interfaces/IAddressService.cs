/*
 * Declares async operations for the user's address and three delivery options: safe place,
 * neighbour and post office. Each option has a details getter, a Cache call that takes a value, a
 * parameterless SaveFromCache call, and a Save call that takes a persistence table row and reports
 * success as a bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;

namespace QUAMELIN.MyParcelLive.Core.Application.Interfaces
{
    public interface IAddressService
    {
        Task<bool> CheckValidPostcodeAsync(string postcode);
        Task<AddressDto> GetAddressDetailsAsync();
        Task<List<DeliveryAddressItem>> GetAddressesByPostcodeAsync(string postcode);
        Task<bool> CreateUserAddressAsync(AddressDto addressDto);

        Task<SafePlace> GetSafePlaceDetailsAsync();
        Task CacheSafePlaceAsync(SafePlace safePlace);
        /// <summary>
        /// It takes no argument, so anything it saves can only come from state the implementation
        /// kept, such as an earlier CacheSafePlaceAsync call.
        /// </summary>
        Task SaveSafePlaceFromCacheAsync();
        Task<bool> SaveSafePlaceAsync(SafePlaceTable safePlace);
        Task<List<NeighbourItem>> GetNeighbourListAsync();
        Task<Neighbour> GetNeighbourDetailsAsync();
        Task CacheNeighbourAsync(Neighbour neighbour);
        Task SaveNeighbourFromCacheAsync();
        Task<bool> SaveNeighbourAsync(NeighbourTable neighbour);

        Task<List<PostOfficeItem>> GetPostOfficeListAsync();
        Task<PostOfficeUi> GetPostOfficeDetailsAsync();
        Task<PostOfficeItem> GetSelectedAddressLocationAsync();
        Task CachePostOfficeAsync(PostOfficeUi postOffice);
        Task SavePostOfficeFromCacheAsync();
        Task<bool> SavePostOfficeAsync(PostOfficeTable postOffice);
        
        Task SetNullAdditionalAddressAsync();
    }
}
