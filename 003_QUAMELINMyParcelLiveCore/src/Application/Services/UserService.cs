/*
 * Manages the user's profile against the account web service and a local user table, using a token
 * kept in application settings. CreateTokenAsync fetches and stores that token, and the other
 * server calls read it back synchronously before calling out. Server profiles that are confirmed
 * get cached locally together with the token, and account creation and PIN resends report their
 * outcome as returned text, where blank means success.
 */
using System;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Enum;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.WebServices.Interfaces;
using QUAMELIN.MyParcelLive.Core.WebServices.Models;

namespace QUAMELIN.MyParcelLive.Core.Application.Services
{
    public class UserService : IUserService
    {
        private readonly IUserRepository _userRepo;
        private readonly IUserDataService _userDataService;
        private readonly IApplicationSettingsRepository _appSettingsRepo;

        public UserService(IUserRepository userRepo, IUserDataService userDataService,
            IApplicationSettingsRepository appSettingsRepo)
        {
            _userRepo = userRepo;
            _appSettingsRepo = appSettingsRepo;
            _userDataService = userDataService;
        }

        /// <summary>
        /// A blank result from the service is taken as success, and the submitted details are then
        /// cached with the token; any other text is returned unchanged and nothing is stored
        /// locally.
        /// </summary>
        public async Task<string> CreateBasicUserAsync(UserDetailsDto userDto, ProfileRequestType requestType, string captchaToken)
        {
            Guid token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            string creationResult = await CreateUserAsync(userDto, token, requestType, captchaToken)
                .ConfigureAwait(false);

            if (string.IsNullOrWhiteSpace(creationResult))
            {
                await CacheUserDetailsAsync(userDto, token)
                    .ConfigureAwait(false);
            }

            return creationResult;
        }

        /// <summary>
        /// Stores the token only when the server reply parses as a GUID, saving it in its default
        /// hyphenated form; any other reply, such as "abc", returns Guid.Empty and leaves the
        /// stored token as it was.
        /// </summary>
        public async Task<Guid> CreateTokenAsync()
        {
            string tokenResponse = await _userDataService.CreateTokenAsync()
                .ConfigureAwait(false);

            if (Guid.TryParse(tokenResponse, out Guid token))
            {
                await _appSettingsRepo.UpsertAsync(ApplicationSettingsKey.Token, token.ToString())
                    .ConfigureAwait(false);

                return token;
            }

            return Guid.Empty;
        }

        public async Task<UserDetailsDto> GetUserDetailsAsync()
        {
            UserDetailsTable userDetailsTable = await _userRepo.GetAsync()
                .ConfigureAwait(false);

            return UserDetailsMapper.ToModel(userDetailsTable);
        }

        /// <summary>
        /// Returns null when the reply, its profile data or the inner profile is missing. A profile
        /// is cached only when its phone or email is validated; an unvalidated profile is still
        /// returned but leaves the local table unchanged.
        /// </summary>
        public async Task<UserDetailsDto> GetUserDetailsFromServerAsync()
        {
            Guid token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            UserDetails data = await _userDataService.GetUserDetailsAsync(token)
                .ConfigureAwait(false);

            if (data?.UserProfileData?.ProfileData == null)
            {
                return null;
            }

            UserProfileData serverData = data.UserProfileData;

            UserDetailsDto userDetails = serverData?.ProfileData.ToModel();

            // Is the user's profile confirmed (checked against the server data) as correct and recognised by BE
            if (userDetails.IsPhoneValidated || userDetails.IsEmailValidated)
            {
                await CacheUserDetailsAsync(userDetails, token).ConfigureAwait(false);
            }

            return userDetails;
        }

        /// <summary>
        /// Works from the locally cached profile rather than the server, so it needs an earlier
        /// cache write; without one it returns the resend error text instead of calling out.
        /// </summary>
        public async Task<string> ResendPinAsync()
        {
            UserDetailsDto profile = await GetUserDetailsAsync().ConfigureAwait(false);

            if (profile == null)
            {
                return Strings.ResendPinServerError;
            }

            Guid token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();

            return await CreateUserAsync(profile, token, ProfileRequestType.ResendPin).ConfigureAwait(false);
        }

        private Task<string> CreateUserAsync(UserDetailsDto userDto, Guid token, ProfileRequestType requestType,
            string captchaToken = "")
        {
            UserProfileData profile =
                UserDetailsMapper.ToDataServiceProfileObject(userDto, token.ToString(), requestType, captchaToken);

            return _userDataService.CreateBasicAccountAsync(profile, token);
        }

        /// <summary>
        /// The token is set on the mapped row before the upsert, so the cached user is stored
        /// together with the token used for the request.
        /// </summary>
        private Task CacheUserDetailsAsync(UserDetailsDto userDetails, Guid token)
        {
            UserDetailsTable table = UserDetailsMapper.ToTable(userDetails);

            table.Token = token;

            return _userRepo.UpsertAsync(table);
        }
    }
}
