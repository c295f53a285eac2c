using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers;
using QUAMELIN.MyParcelLive.Core.WebServices.Interfaces;
using QUAMELIN.MyParcelLive.Core.WebServices.Models;

namespace QUAMELIN.MyParcelLive.Core.Application.Services
{
    /// <summary>
    /// Coordinates the recipient's delivery address and the safe place, neighbour and post office
    /// alternatives between the local store and the backend. Remote calls carry the session token
    /// held in application settings.
    /// </summary>
    public class AddressService : IAddressService
    {
        private readonly IAddressDataService _addressDataService;
        private readonly IAddressRepository _addressRepository;
        private readonly IApplicationSettingsRepository _appSettingsRepo;
        private readonly IUserRepository _userRepo;

        public AddressService(
            IAddressDataService addressDataService,
            IApplicationSettingsRepository appSettingsRepo,
            IUserRepository userRepo,
            IAddressRepository addressRepository)
        {
            _addressDataService = addressDataService;
            _appSettingsRepo = appSettingsRepo;
            _userRepo = userRepo;
            _addressRepository = addressRepository;
        }

        /// <summary>
        /// Checks the validity of the Postal Code
        /// </summary>
        /// <param name="postcode">Postal Code</param>
        /// <returns>Boolean</returns>
        public Task<bool> CheckValidPostcodeAsync(string postcode)
        {
            // The token is read from settings on every call and waited on synchronously, so a
            // change in settings takes effect on the next request.
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            return _addressDataService.CheckValidPostcodeAsync(postcode, token);
        }

        /// <summary>
        /// Retrieves Delivery Address from the local database
        /// </summary>
        /// <returns>DeliveryAddress</returns>
        public async Task<AddressDto?> GetAddressDetailsAsync()
        {
            var result = await _addressRepository.GetAsync().ConfigureAwait(false);
            // When no address is stored, the result is null rather than an empty DTO.
            return result == null ? null : AddressMapper.ToModel(result);
        }

        /// <summary>
        /// Fetches addresses by postcode from the API.
        /// </summary>
        /// <param name="postcode">Postal Code</param>
        /// <returns>List of Delivery Addresses</returns>
        public async Task<List<DeliveryAddressItem>> GetAddressesByPostcodeAsync(string postcode)
        {
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            return await _addressDataService.GetAddressesByPostcodeAsync(postcode, token);
        }

        /// <summary>
        /// Sends Delivery Address Or Recipient to the API 
        /// </summary>
        /// <param name="addressDto">Delivery Address Or Recipient Object</param>
        /// <returns>Boolean</returns>
        public async Task<bool> CreateUserAddressAsync(AddressDto addressDto)
        {
            // The request body merges the stored user profile with the new address, so the user
            // record must already exist locally.
            var userProfileData = await CreateUserDtoAsync(addressDto).ConfigureAwait(false);
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            var isSuccessfullyUpdated = await _addressDataService.SaveAddressAsync(userProfileData, token).ConfigureAwait(false);
            // The address is cached locally only when the backend reports success, so the local
            // store never holds an address the server rejected.
            if (isSuccessfullyUpdated)
                await CacheUserAddressAsync(addressDto).ConfigureAwait(false);

            return isSuccessfullyUpdated;
        }

        // Asynchronously creates a user DTO object by merging data from the saved user details and the provided address DTO.
        // Passes the user's authentication token along when constructing the user DTO.
        private async Task<UserProfileData> CreateUserDtoAsync(AddressDto addressDto)
        {
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            // The token is passed as a string here because the user profile payload carries it as
            // text, while the other DTOs take the Guid.
            return UserDetailsMapper.ToDataServiceFullObject(
                UserDetailsMapper
                    .ToModel(await _userRepo.GetAsync().ConfigureAwait(false)),
                addressDto,
                token.ToString());
        }

        private Task CacheUserAddressAsync(AddressDto addressDto)
        {
            var table = AddressMapper.ToTable(addressDto);
            // Upsert replaces any cached address, so only the latest saved address is kept.
            return _addressRepository.UpsertAsync(table);
        }

        // Delegates to _addressRepository to fetch and return the details of a safe place.
        // Returns a SafePlace object containing the details of the safe place.
        public async Task<SafePlace?> GetSafePlaceDetailsAsync()
        {
            var result = await _addressRepository.GetSafePlaceAsync().ConfigureAwait(false);
            // When no safe place is stored, the result is null.
            return result == null ? null : SafePlaceMapper.ToModel(result);
        }

        // Asynchronously caches the provided safe place details in the repository.
        // Delegates the task of storing the safe place details to _addressRepository.
        // Returns a Task that represents the asynchronous operation.
        public Task CacheSafePlaceAsync(SafePlace safePlace)
        {
            var safePlaceTable = SafePlaceMapper.ToTable(safePlace);
            // Caching is local only. SaveSafePlaceFromCacheAsync sends it to the backend later.
            return _addressRepository.UpsertSafePlaceAsync(safePlaceTable);
        }

        // Asynchronously saves the safe place details from the cache to the API.
        // If there are no safe place details in the cache, no action is taken.
        // Otherwise, saves the safe place details.
        public async Task SaveSafePlaceFromCacheAsync()
        {
            var safePlace = await _addressRepository.GetSafePlaceAsync().ConfigureAwait(false);

            // With no cached safe place nothing is sent, and the caller gets no indication of
            // whether a save happened.
            if (safePlace == null)
                return;

            await SaveSafePlaceAsync(safePlace).ConfigureAwait(false);
        }

        // Asynchronously saves the safe place details provided in the SafePlaceTable object.
        // Retrieves the authentication token from _appSettingsRepo.
        // Transforms the SafePlaceTable to a SafePlace object.
        // Delegates the task of saving the safe place details to _addressDataService.
        // Returns a Task that represents the asynchronous operation.
        public async Task<bool> SaveSafePlaceAsync(SafePlaceTable safePlace)
        {
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            // The token goes both inside the DTO and as a separate argument to the data service.
            var safePlaceDto = new SafePlaceDto(token, SafePlaceMapper.ToModel(safePlace));

            return await _addressDataService.SaveSafePlaceAsync(safePlaceDto, token).ConfigureAwait(false);
        }

        // Asynchronously gets details of the saved address from the local database
        // And retrieves the user's authentication token from _appSettingsRepo.
        // Fetches new list of Addresses by postcode 
        // Map the Address objects to NeighbourItem objects.
        public async Task<List<NeighbourItem>> GetNeighbourListAsync()
        {
            var savedAddress = await GetAddressDetailsAsync().ConfigureAwait(false);

            // With no locally saved address there is no postcode to search by, so null is returned
            // without calling the API.
            if (savedAddress == null)
                return null;

            // The postcode is taken as the text after the last comma of the saved full address,
            // with no trimming. For example, "1 High St, Town, AB1 2CD" gives " AB1 2CD",
            // including the leading space. An address with no comma yields the whole string.
            var postcode = savedAddress.FullAddress.Split(',').LastOrDefault();

            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            var deliveryAddressItems = await _addressDataService.GetAddressesByPostcodeAsync(postcode, token).ConfigureAwait(false);
            // A null or empty API result gives null rather than an empty list, the same as when no
            // address is saved, so callers must check for null.
            if (deliveryAddressItems == null || deliveryAddressItems.Count == 0) return null;

            return GetAddressListWithoutSavedAddress(savedAddress, deliveryAddressItems)
                .Select(x => new NeighbourItem(x.StreetAddress)).ToList();
        }

        /// <summary>
        /// Retrieves Neighbour details from the local database
        /// </summary>
        /// <returns>Neighbour</returns>
        public async Task<Neighbour?> GetNeighbourDetailsAsync()
        {
            var result = await _addressRepository.GetNeighbourAsync().ConfigureAwait(false);
            // When no neighbour is stored, the result is null.
            return result == null ? null : NeighbourMapper.ToModel(result);
        }

        // Asynchronously caches the provided neighbour details in the local database.
        // Transforms the Neighbour object to a NeighbourTable object.
        // Delegates the task of storing the neighbour details to _addressRepository.
        // Returns a Task that represents the asynchronous operation.
        public Task CacheNeighbourAsync(Neighbour neighbour)
        {
            var table = NeighbourMapper.ToTable(neighbour);
            // Caching is local only. SaveNeighbourFromCacheAsync sends it to the backend later.
            return _addressRepository.UpsertNeighbourAsync(table);
        }

        // Asynchronously saves the neighbour details from the cache to the API.
        // Retrieves the neighbour details from the cache.
        // If no neighbour details found in the cache, no action is taken.
        // Otherwise, saves the neighbour details.
        public async Task SaveNeighbourFromCacheAsync()
        {
            var neighbour = await _addressRepository.GetNeighbourAsync().ConfigureAwait(false);

            // With no cached neighbour nothing is sent to the backend.
            if (neighbour == null)
                return;

            await SaveNeighbourAsync(neighbour).ConfigureAwait(false);
        }

        /// <summary>
        /// Saves Neighbour details to the API
        /// </summary>
        /// <returns> Boolean </returns>
        public async Task<bool> SaveNeighbourAsync(NeighbourTable neighbour)
        {
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            var neighbourDto = new NeighbourDto(token, NeighbourMapper.ToModel(neighbour));

            return await _addressDataService.SaveNeighbourAsync(neighbourDto, token).ConfigureAwait(false);
        }

        private static IEnumerable<DeliveryAddressItem> GetAddressListWithoutSavedAddress(AddressDto savedAddress,
            IEnumerable<DeliveryAddressItem> allAddresses)
        {
            // Only commas are removed before comparing, so "1 High St, Town" matches "1 High St
            // Town". Differences in spacing or letter case still count as different addresses.
            var fullAddress = savedAddress.FullAddress.Replace(",", string.Empty);

            // Every returned address whose comma-stripped text equals the saved address is left
            // out, so the recipient never appears in their own neighbour list.
            return
                 allAddresses.Where(x => x.FullAddress.Replace(",", string.Empty) != fullAddress);
        }

        /// <summary>
        /// Fetches all Post Offices for the postcode of the saved address.
        /// </summary>
        /// <returns>List of Post Offices Objects</returns>
        public async Task<List<PostOfficeItem>> GetPostOfficeListAsync()
        {
            var address = await GetAddressDetailsAsync().ConfigureAwait(false);

            if (address == null)
                return null;

            // The postcode comes from the last comma-separated part of the saved address, as in
            // the neighbour lookup.
            var postcode = address.FullAddress.Split(',').LastOrDefault();

            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            // The nearby post offices are looked up by that postcode only, not by coordinates.
            var locationList = await _addressDataService.GetPostOfficeListAsync(postcode, token).ConfigureAwait(false);

            return CreatePostOfficeListDto(locationList);
        }

        /// <summary>
        /// Retrieves selected Post Office details from the database
        /// </summary>
        /// <returns>Post Office Object</returns>
        public async Task<PostOfficeUi?> GetPostOfficeDetailsAsync()
        {
            var result = await _addressRepository.GetPostOfficeAsync().ConfigureAwait(false);
            // When no post office is stored, the result is null.
            return result == null ? null : PostOfficeMapper.ToModel(result);
        }

        /// <summary>
        /// Gets the latitude and longitude of the selected recipient address.
        /// </summary>
        /// <returns>Returns PostOfficeItem with only Latitude and Longitude populated.</returns>
        public async Task<PostOfficeItem?> GetSelectedAddressLocationAsync()
        {
            var recipientAddress = await _addressRepository.GetAsync().ConfigureAwait(false);

            // With no recipient address stored there is nothing to look up.
            if (recipientAddress == null)
                return null;

            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            // The full address text of the locally saved recipient is sent as the lookup key.
            var location = await _addressDataService.GetSelectedAddressLocationAsync(recipientAddress.FullAddress, token).ConfigureAwait(false);

            // Only latitude and longitude are filled in the returned item. A null location from
            // the API gives null.
            return location == null ? null : new PostOfficeItem(location.Latitude, location.Longitude);
        }

        public Task CachePostOfficeAsync(PostOfficeUi postOffice)
        {
            var postOfficeTable = PostOfficeMapper.ToTable(postOffice);
            // Caching is local only. SavePostOfficeFromCacheAsync sends it to the backend later.
            return _addressRepository.UpsertPostOfficeAsync(postOfficeTable);
        }

        /// <summary>
        /// Saves a post office from local storage to the API.
        /// </summary>
        public async Task SavePostOfficeFromCacheAsync()
        {
            var postOfficeTable = await _addressRepository.GetPostOfficeAsync().ConfigureAwait(false);

            // With no cached post office nothing is sent to the backend.
            if (postOfficeTable == null)
                return;

            await SavePostOfficeAsync(postOfficeTable).ConfigureAwait(false);
        }

        /// <summary>
        /// Saves a Post Office to the API
        /// </summary>
        /// <param name="postOffice">Post Office Object</param>
        /// <returns>Boolean</returns>
        public async Task<bool> SavePostOfficeAsync(PostOfficeTable postOffice)
        {
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            var postOfficeDto = new PostOfficeDto(token, PostOfficeMapper.ToModel(postOffice));

            return await _addressDataService.SavePostOfficeAsync(postOfficeDto, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates Post Office List Dto from the Location response from the API 
        /// </summary>
        /// <param name="locationList">List of Post Locations from the API</param>
        /// <returns>List of Post Office Items</returns>
        private static List<PostOfficeItem> CreatePostOfficeListDto(IEnumerable<PostOfficeLocation> locationList)
        {
            // Every location must carry AddressDetails and GeoLocation, because each field is read
            // from them directly.
            return locationList.Select(x => new PostOfficeItem(x.Id, x.AddressDetails.LocationName,
                    x.AddressDetails.Address, x.AddressDetails.City, x.AddressDetails.Postcode,
                    x.GeoLocation.Latitude, x.GeoLocation.Longitude))
                .ToList();
        }

        /// <summary>
        /// Method to reset Safe Place/Neighbour/Post Office related data in local and remote storage when
        /// user changed to only door delivery
        /// </summary>
        public async Task SetNullAdditionalAddressAsync()
        {
            // One token is read once and used for all three clearing calls.
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            // Need to empty remote Safe Place/Neighbour/Post Office data
            var isSuccessfullySavedSafePlace = await _addressDataService.SaveSafePlaceAsync(CreateEmptySafePlaceDto(token), token).ConfigureAwait(false);
            // The local safe place is deleted only after the backend accepts the cleared value. If
            // the call fails, the cached choice stays so local and remote do not disagree.
            if (isSuccessfullySavedSafePlace)
                await _addressRepository.DeleteSafePlaceAsync().ConfigureAwait(false);

            // Each alternative is cleared on its own. A failure for the safe place does not stop
            // the neighbour or post office from being cleared.
            var isSuccessfullySavedNeighbour = await _addressDataService.SaveNeighbourAsync(CreateEmptyNeighbourDto(token), token).ConfigureAwait(false);
            if (isSuccessfullySavedNeighbour)
                await _addressRepository.DeleteNeighbourAsync().ConfigureAwait(false);

            var isSuccessfullySavedPostOffice = await _addressDataService.SavePostOfficeAsync(CreateEmptyPostOfficeDto(token), token).ConfigureAwait(false);
            if (isSuccessfullySavedPostOffice)
                await _addressRepository.DeletePostOfficeAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Empty strings with false form the value sent to the backend to clear a safe place
        /// choice. The neighbour and post office builders below follow the same rule.
        /// </summary>
        private static SafePlaceDto CreateEmptySafePlaceDto(Guid token)
        {
            return new SafePlaceDto(token,
                new SafePlace(string.Empty, string.Empty, false));
        }

        private static NeighbourDto CreateEmptyNeighbourDto(Guid token)
        {
            return new NeighbourDto(token, new Neighbour(string.Empty, string.Empty, false));
        }

        private static PostOfficeDto CreateEmptyPostOfficeDto(Guid token)
        {
            return new PostOfficeDto(token,
                new PostOffice(string.Empty, string.Empty, false));
        }
    }
}
