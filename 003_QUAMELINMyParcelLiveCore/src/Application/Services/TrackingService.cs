/*
 * Combines the tracking web service with local repositories for the token, the address, user
 * details, an auto-match cache and recent searches. Every server call first reads the stored token
 * synchronously and passes it along. Auto-match items come from a local cache that is refilled
 * from the server when it is empty or more than 24 hours old, and the server query is built from
 * the saved postcode and phone number. Recent searches stay unique by id: any earlier row is
 * deleted before a new one is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using QUAMELIN.MyParcelLive.Core.WebServices.Interfaces;

namespace QUAMELIN.MyParcelLive.Core.Application.Services
{
    public class TrackingService : ITrackingService
    {
        private readonly ITrackingDataService _trackingDataService;
        private readonly IAutoMatchRepository _autoMatchRepository;
        private readonly ILastSearchesRepository _lastSearchesRepository;
        private readonly IUserRepository _userRepo;
        private readonly IAddressRepository _addressRepo;
        private readonly IApplicationSettingsRepository _appSettingsRepo;

        public TrackingService(
            ITrackingDataService trackingDataService,
            IAutoMatchRepository autoMatchRepository,
            IUserRepository userRepo,
            IAddressRepository addressRepo,
            ILastSearchesRepository lastSearchesRepository,
            IApplicationSettingsRepository appSettingsRepo)
        {
            _trackingDataService = trackingDataService;
            _autoMatchRepository = autoMatchRepository;
            _userRepo = userRepo;
            _addressRepo = addressRepo;
            _lastSearchesRepository = lastSearchesRepository;
            _appSettingsRepo = appSettingsRepo;
        }

        /// <summary>
        /// Blocks on the stored token before forwarding, so the returned task covers only the
        /// remote call; the next two methods follow the same pattern.
        /// </summary>
        public Task<TrackingData> GetTrackingDataForAsync(string trackingNumber)
        {
            Guid token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            return _trackingDataService.GetTrackingDataForAsync(trackingNumber, token);
        }

        public Task<bool> IsMapAvailableForAsync(string trackingNumber)
        {
            Guid token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            return _trackingDataService.IsMapAvailableForAsync(trackingNumber, token);
        }

        public Task<RouteDetails> GetRouteDetailsForAsync(string trackingNumber)
        {
            Guid token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            return _trackingDataService.GetRouteDetailsForAsync(trackingNumber, token);
        }

        /// <summary>
        /// Auto-matching needs both a non-blank saved postcode and a non-blank phone that is marked
        /// validated; a missing address row or user row also yields false. The address is checked
        /// first, so the user row is not read when the postcode is absent.
        /// </summary>
        public async Task<bool> CanShowAutoMatchItemsAsync()
        {
            AddressTable addressTable = await _addressRepo.GetAsync()
                .ConfigureAwait(false);

            if (addressTable == null || string.IsNullOrWhiteSpace(addressTable.Postcode))
            {
                return false;
            }

            UserDetailsTable userDetailsTable = await _userRepo.GetAsync()
                .ConfigureAwait(false);

            if (userDetailsTable == null || string.IsNullOrWhiteSpace(userDetailsTable.Phone) || userDetailsTable.PhoneValidated == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps one row per tracking id: searching an id again removes its old row and adds a new
        /// one, instead of leaving a duplicate.
        /// </summary>
        public async Task AddLastSearchedTrackingNumberAsync(LastSearchItem item)
        {
            List<LastSearchesTable> previousSearches = await _lastSearchesRepository.GetAllAsync(string.Empty)
                .ConfigureAwait(false);

            // Deleting previous instance of search string to override date
            LastSearchesTable existingSearchItem = previousSearches.Find(x => x.Id == item.Id);
            if (existingSearchItem != null)
            {
                // The delete is awaited before the add because both target the same id; in the
                // other order the fresh row would be the one removed.
                await _lastSearchesRepository.DeleteAsync(item.Id);
            }

            var lastSearchTable = new LastSearchesTable(item.Id);

            await _lastSearchesRepository
                .AddAsync(lastSearchTable)
                .ConfigureAwait(false);
        }

        public Task DeleteAllAutomatchingData()
        {
            return _autoMatchRepository.DeleteAllAsync();
        }

        /// <summary>
        /// Serves the cache when it has rows; an empty or expired cache triggers a server fetch.
        /// </summary>
        public async Task<List<AutoMatchItem>> GetAutoMatchItemsAsync()
        {
            List<AutoMatchTable> autoMatchTables = await _autoMatchRepository.GetAllAsync()
                .ConfigureAwait(false);

            // If cache is empty then fetch from Server else fetch from cache
            List<AutoMatchItem> results;
            if (autoMatchTables == null || autoMatchTables.Count == 0)
            {
                results = await GetAutoMatchItemsFromServerAndCacheThemAsync()
                    .ConfigureAwait(false);
            }
            else
            {
                // Cached rows are mapped first so that they are returned as they are while still
                // fresh; expiry is judged from the rows, not from the mapped items.
                results = autoMatchTables.Select(item => new AutoMatchItem(
                    item.ParcelId,
                    item.Status,
                    item.EventDate,
                    item.CachedOn)).ToList();

                // On expiry the items are fetched again from the server and cached.
                if (IsAutoMatchCacheExpired(autoMatchTables))
                {
                    // If the server returns nothing, this yields an empty list and the stale rows
                    // stay cached, so the next call fetches again.
                    results = await GetAutoMatchItemsFromServerAndCacheThemAsync()
                        .ConfigureAwait(false);
                }
            }

            return results;
        }

        /// <summary>
        /// The search string is passed to the repository unchanged; a null or empty result becomes
        /// an empty list, so callers never get null.
        /// </summary>
        public async Task<List<LastSearchItem>> GetLastSearchedItemsAsync(string searchString)
        {
            List<LastSearchesTable> lastSearchesTables = await _lastSearchesRepository.GetAllAsync(searchString)
                .ConfigureAwait(false);

            if (lastSearchesTables == null || lastSearchesTables.Count == 0)
            {
                return new List<LastSearchItem>();
            }

            return lastSearchesTables.Select(
                    item => new LastSearchItem(
                        item.Id,
                        item.AddedOn))
                .ToList();
        }

        public async Task<List<AutoMatchItem>> GetAutoMatchItemsFromServerAndCacheThemAsync()
        {
            List<AutoMatchItem> results = await GetAutoMatchItemsFromServerAsync()
                .ConfigureAwait(false);

            // A null or empty server reply skips caching, so the current cache is kept rather than
            // wiped, while the caller still gets an empty list.
            if (results == null || results.Count == 0)
            {
                return new List<AutoMatchItem>();
            }

            await CacheAutoMatchItems(results)
                .ConfigureAwait(false);

            return results;
        }

        private async Task CacheAutoMatchItems(IEnumerable<AutoMatchItem> result)
        {
            // Each item becomes one cache row holding its parcel id, status and event date, and
            // all rows go to the repository in a single ReplaceAllAsync call.
            IEnumerable<AutoMatchTable> data = result.Select(
                item => new AutoMatchTable(
                    item.ParcelId,
                    item.Status,
                    item.EventDate));

            await _autoMatchRepository
                .ReplaceAllAsync(data)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the postcode and phone that CanShowAutoMatchItemsAsync checks for, so the address
        /// and user rows are expected to exist; the token is read synchronously, as in the other
        /// server calls.
        /// </summary>
        private async Task<List<AutoMatchItem>> GetAutoMatchItemsFromServerAsync()
        {
            AddressTable address = await _addressRepo.GetAsync()
                .ConfigureAwait(false);

            UserDetailsTable userDetailsTable = await _userRepo.GetAsync()
                .ConfigureAwait(false);

            Guid token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            return await _trackingDataService
                .GetAutoMatchingItemsAsync(address.Postcode, userDetailsTable.Phone, token, "")
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Judges freshness from the first row's CachedOn only, parsed with
        /// DateTimeHelper.UniversalSortable and the current culture; no rows or an unparsable value
        /// count as expired. Example: a row cached at 10:00 is still fresh at 09:59 the next day
        /// (23h59m old) and expired at 10:01 (24h01m old), measured against UtcNow.
        /// </summary>
        private static bool IsAutoMatchCacheExpired(IReadOnlyCollection<AutoMatchTable> items)
        {
            if (items == null || items.Count == 0)
            {
                return true;
            }

            // If we cant parse the cached items data, then update cache with server items.
            if (!DateTime.TryParseExact(
                items.First().CachedOn,
                DateTimeHelper.UniversalSortable,
                null,
                System.Globalization.DateTimeStyles.None, out DateTime date))
            {
                return true;
            }

            // Test if cache is older than 24 hours
            return DateTime.UtcNow - date > TimeSpan.FromHours(24);
        }
    }
}
