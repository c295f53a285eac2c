/*
 * Keeps the user's profile and delivery details in line between local repositories and remote data
 * services, using the token held in application settings for every remote call. Edits to name,
 * email or phone rebuild the full profile object from local data, change one field, send it to a
 * remote service, and write the new value locally only when the service confirms it. Account
 * deletion removes the remote account first, then wipes local data and the token, logs out and
 * creates a fresh token. Recovery and PIN checking read a profile from a remote service and write
 * it back into the local repositories.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Enum;
using IAddressRepository = QUAMELIN.MyParcelLive.Core.Persistence.Interfaces.IAddressRepository;
using IApplicationSettingsRepository = QUAMELIN.MyParcelLive.Core.Persistence.Interfaces.IApplicationSettingsRepository;
using IUserRepository = QUAMELIN.MyParcelLive.Core.Persistence.Interfaces.IUserRepository;
using QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers;
using QUAMELIN.MyParcelLive.Core.WebServices.Interfaces;
using IAddressDataService = QUAMELIN.MyParcelLive.Core.WebServices.Interfaces.IAddressDataService;
using IUserDataService = QUAMELIN.MyParcelLive.Core.WebServices.Interfaces.IUserDataService;
using QUAMELIN.MyParcelLive.Core.WebServices.Models;
using QUAMELIN.MyParcelLive.Core.WebServices.Models.Mappers;

using IApplicationService = QUAMELIN.MyParcelLive.Core.Application.Interfaces.IApplicationService;
using IUserService = QUAMELIN.MyParcelLive.Core.Application.Interfaces.IUserService;

namespace QUAMELIN.MyParcelLive.Core.Application.Services
{
    /// <summary>
    /// Every public method reads the token fresh from settings, so a token replaced elsewhere is
    /// picked up on the next call.
    /// </summary>
    public class ProfileService : IProfileService
    {
        /// <summary>
        /// Dependency reference for data service
        /// </summary>
        private readonly IAddressDataService _addressDataService;

        /// <summary>
        /// Dependency reference for database repository
        /// </summary>
        private readonly IAddressRepository _addressRepo;

        /// <summary>
        /// Dependency reference for database repository
        /// </summary>
        private readonly IApplicationSettingsRepository _appSettingsRepo;

        /// <summary>
        /// Dependency object reference for user data service
        /// </summary>
        private readonly IUserDataService _userDataService;

        /// <summary>
        /// Dependency reference for database repository
        /// </summary>
        private readonly IUserRepository _userRepo;
        /// <summary>
        /// Used only by DeleteAccountAsync, to log the user out after local data is wiped.
        /// </summary>
        private readonly IApplicationService _applicationService;

        /// <summary>
        /// Used only by DeleteAccountAsync, to create a new token once the old one is deleted.
        /// </summary>
        private readonly IUserService _userService;

        public ProfileService(IApplicationSettingsRepository appSettingsRepo,
                              IUserRepository userRepo,
                              IAddressRepository addressRepo,
                              IAddressDataService addressDataService,
                              IUserDataService userDataService,
                              IApplicationService applicationService,
                              IUserService userService)
        {
            _appSettingsRepo = appSettingsRepo;
            _userRepo = userRepo;
            _addressRepo = addressRepo;
            _addressDataService = addressDataService;
            _userDataService = userDataService;
            _applicationService = applicationService;
            _userService = userService;
        }

        /// <inheritdoc />
        public async Task<UserProfileResponseDto> GetUserInfoAsync()
        {
            // The five reads run one after another, and any of them may come back null when
            // nothing is stored locally.
            var userData = await _userRepo.GetAsync().ConfigureAwait(false);
            var addressData = await _addressRepo.GetAsync().ConfigureAwait(false);
            var safePlaceData = await _addressRepo.GetSafePlaceAsync().ConfigureAwait(false);
            var neighbourData = await _addressRepo.GetNeighbourAsync().ConfigureAwait(false);
            var postOffice = await _addressRepo.GetPostOfficeAsync().ConfigureAwait(false);

            // Each missing row becomes a null property instead of an error, so a profile with no
            // saved safe place or neighbour still produces a DeliveryInformation.
            DeliveryInformation deliveryInfo = new DeliveryInformation
            {
                Address = addressData?.ToModel(),
                SafePlace = safePlaceData?.ToModel(),
                Neighbour = neighbourData?.ToModel(),
                PostOffice = postOffice != null ? PostOfficeMapper.ToModel(postOffice) : null
            };
            // When no user row exists, the DTO is still returned, with null user details.
            return new UserProfileResponseDto(userData?.ToModel(), deliveryInfo);
        }

        /// <inheritdoc />
        public async Task SetFirstNameAsync(string name)
        {
            // The whole profile is rebuilt from local data, so the service receives every field,
            // with only the first name changed.
            var userObject = await GetUserFullObjectAsync().ConfigureAwait(false);

            userObject.ProfileData.FirstName = name;

            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            // The local store is updated only when the service returns true; on false the old name
            // stays, so local data matches what the server accepted.
            if (await _addressDataService.SaveAddressAsync(userObject, token).ConfigureAwait(false))
            {
                await _userRepo.UpdateFirstNameAsync(name).ConfigureAwait(false);
            }
        }

        /// <inheritdoc />
        public async Task SetLastNameAsync(string name)
        {
            var userObject = await GetUserFullObjectAsync().ConfigureAwait(false);
            userObject.ProfileData.LastName = name;

            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            if (await _addressDataService.SaveAddressAsync(userObject, token).ConfigureAwait(false))
            {
                await _userRepo.UpdateLastNameAsync(name).ConfigureAwait(false);
            }
        }

        /// <inheritdoc />
        public async Task<string> SetEmailAsync(string email, string captchaToken)
        {
            var userObject = await GetUserFullObjectAsync().ConfigureAwait(false);
            userObject.ProfileData.Email = email;
            // The email is sent as unvalidated, and the request type tells the service this is an
            // email update; the captcha token travels as the confirmation token.
            userObject.ProfileData.EmailValidated = false;
            userObject.RequestType = ProfileRequestType.EmailUpdate;
            userObject.ConfirmationToken = captchaToken;

            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            var basicAccountFullResponse = await _userDataService.CreateBasicAccountFullResponseAsync(userObject, token).ConfigureAwait(false);

            // The local email is written only when the response carries profile data, and its
            // validated flag is taken from the server's reply, not from the false sent above.
            if (basicAccountFullResponse?.UserProfileData?.ProfileData != null)
            {
                var validated = basicAccountFullResponse.UserProfileData.ProfileData.EmailValidated;
                await _userRepo.UpdateEmailAsync(email, validated).ConfigureAwait(false);
            }

            // The result is null when the service returned nothing; otherwise it is whatever
            // validation error the response holds.
            return basicAccountFullResponse?.ValidationError;
        }

        /// <inheritdoc />
        public async Task<string> SetPhoneNumberAsync(string phone, string captchaToken)
        {
            // Works the same way as SetEmailAsync, but for the phone number, its validated flag
            // and the phone update request type.
            var userObject = await GetUserFullObjectAsync().ConfigureAwait(false);
            userObject.ProfileData.Phone = phone;
            userObject.ProfileData.PhoneValidated = false;
            userObject.RequestType = ProfileRequestType.PhoneNumberUpdate;
            userObject.ConfirmationToken = captchaToken;

            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            var basicAccountFullResponse = await _userDataService.CreateBasicAccountFullResponseAsync(userObject, token).ConfigureAwait(false);

            if (basicAccountFullResponse?.UserProfileData?.ProfileData != null)
            {
                var validated = basicAccountFullResponse.UserProfileData.ProfileData.PhoneValidated;
                await _userRepo.UpdatePhoneAsync(phone, validated).ConfigureAwait(false);
            }

            return basicAccountFullResponse?.ValidationError;
        }

        public async Task DeleteAccountAsync()
        {
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            await _userDataService.DeleteAccountAsync(token).ConfigureAwait(false);

            // Addresses are wiped before user rows; both are cleared only after the remote call
            // has finished.
            await _addressRepo.DeleteAllAsync().ConfigureAwait(false);
            await _userRepo.DeleteAllAsync().ConfigureAwait(false);
                        
            await _appSettingsRepo.DeleteAsync(ApplicationSettingsKey.Token).ConfigureAwait(false);
            _applicationService.LogOut();
            // A new token is created after logout so later calls still find a token in settings.
            await _userService.CreateTokenAsync().ConfigureAwait(true);
        }

        /// <inheritdoc />
        public async Task RecoverAccountAsync(UserProfileResponseDto profileData)
        {
            // User details are always upserted; profileData and its DeliveryInformation are read
            // without null checks.
            await _userRepo.UpsertAsync(UserDetailsMapper.ToTable(profileData.UserDetails)).ConfigureAwait(false);

            // Each delivery section is written only when present; an absent section leaves any row
            // already stored untouched, because nothing is deleted here.
            if (profileData.DeliveryInformation.Address != null)
            {
                await _addressRepo.UpsertAsync(AddressMapper.ToTable(profileData.DeliveryInformation.Address)).ConfigureAwait(false);
            }

            if (profileData.DeliveryInformation.SafePlace != null)
            {
                await _addressRepo.UpsertSafePlaceAsync(SafePlaceMapper.ToTable(profileData.DeliveryInformation.SafePlace)).ConfigureAwait(false);
            }

            if (profileData.DeliveryInformation.Neighbour != null)
            {
                await _addressRepo.UpsertNeighbourAsync(NeighbourMapper.ToTable(profileData.DeliveryInformation.Neighbour)).ConfigureAwait(false);
            }

            if (profileData.DeliveryInformation.PostOffice != null)
            {
                await _addressRepo.UpsertPostOfficeAsync(PostOfficeMapper.ToTable(profileData.DeliveryInformation.PostOffice)).ConfigureAwait(false);
            }
        }

        /// <inheritdoc />
        public async Task<(string status, UserProfileResponseDto? profileData)> CheckPinAndRetrieveAccountAsync(string pinCode)
        {
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            // The token is sent as its string form together with the PIN.
            var checkForKnownAccount = await _userDataService.CheckPinAndExistingAccountAsync(token.ToString(), pinCode).ConfigureAwait(false);

            // Any non-blank validation error wins and is returned in the status slot with no
            // account details.
            if (!String.IsNullOrWhiteSpace(checkForKnownAccount.ValidationError))
            {
                return (checkForKnownAccount.ValidationError, null);
            }
            else if (checkForKnownAccount.UserProfileData.AddressData != null)
            {
                // An address is present, but BuildAccountAsync can still return null when the
                // house number is blank, so the caller may get an empty status with no profile.
                var accountDetails = await BuildAccountAsync(checkForKnownAccount).ConfigureAwait(false);
                return (String.Empty, accountDetails);
            }
            else
            {
                // Without an address, the caller gets the same empty status and null profile as in
                // the blank house number case.
                return (String.Empty, null);
            }
        }

        /// <summary>
        /// Build the account information.
        /// </summary>
        /// <param name="account">The account information gathered from the data service.</param>
        /// <returns>Returns the account profile data.</returns>
        private async Task<UserProfileResponseDto> BuildAccountAsync(UserDetailsFullAddress account)
        {
            // A blank house number is treated as no usable account, and no remote lookup is made.
            if (String.IsNullOrWhiteSpace(account.UserProfileData.AddressData.FullAddress.HouseNumber))
            {
                return null;
            }
            if (account.UserProfileData.PostOfficeData != null)
            {
                var postCode = account.UserProfileData.AddressData.FullAddress.Postcode;
                var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
                // Post offices are looked up by the home postcode, not by the saved post office's
                // postcode.
                var postOfficeList = await _addressDataService.GetPostOfficeListAsync(postCode, token).ConfigureAwait(false);
                // The match ignores spaces and letter case, so "AB1 2CD" matches "ab12cd". With no
                // match, the name is null, and ToDto receives null.
                var postOfficeName = postOfficeList.FirstOrDefault(p => String.Equals(p.AddressDetails.Postcode.Replace(" ", String.Empty), account.UserProfileData.PostOfficeData.Postcode.Replace(" ", String.Empty), StringComparison.CurrentCultureIgnoreCase))?.AddressDetails.LocationName;

                return account.UserProfileData.ToDto(postOfficeName);
            }
            else
            {
                // With no saved post office, an empty name is passed instead of null.
                return account.UserProfileData.ToDto(String.Empty);
            }
        }

        private async Task<UserProfileData> GetUserFullObjectAsync()
        {
            var token = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            var userData = await _userRepo.GetAsync().ConfigureAwait(false);
            var addressData = await _addressRepo.GetAsync().ConfigureAwait(false);

            // When an address row exists, the full object including the address is built;
            // otherwise a profile-only object is built, with the Default request type and an empty
            // confirmation token.
            return addressData != null
                ? userData
                    .ToModel()
                    .ToDataServiceFullObject(addressData.ToModel(), token.ToString())
                : userData
                    .ToModel()
                    .ToDataServiceProfileObject(token.ToString(), ProfileRequestType.Default, string.Empty);
        }
    }
}
