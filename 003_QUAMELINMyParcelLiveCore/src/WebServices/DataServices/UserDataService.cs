/*
 * Wraps the user-profile web API. Each method gets a secret from AppCredentials, using the same
 * first two arguments and an operation name, builds the URL from ApiUrlConstants, and passes the
 * call to HttpClientWrapper, with the user token as the last argument where there is one. The
 * class holds no state, so each call stands alone.
 */
using System;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.WebServices.Interfaces;
using QUAMELIN.MyParcelLive.Core.WebServices.Models;

namespace QUAMELIN.MyParcelLive.Core.WebServices.DataServices
{
    public class UserDataService : IUserDataService
    {
        public Task<string> CreateTokenAsync()
        {
            var secret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "CreateToken");

            // Sends neither a body nor a token; both arguments are null.
            return HttpClientWrapper.PostAsync<string, string>(ApiUrlConstants.UserProfileCreateToken, null, secret, null);
        }

        public Task<UserDetailsFullAddress> CheckPinAndExistingAccountAsync(string token, string pinCode)
        {
            // The format placeholders are filled in this order: {0} is the token, {1} is the
            // current local time in the UrlFriendly format, and {2} is the PIN.
            var url = string.Format(ApiUrlConstants.UserProfileCheckPin, token, DateTime.Now.ToString(DateTimeHelper.UrlFriendly), pinCode);

            var secret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "CheckPin");

            return HttpClientWrapper.GetAsync<UserDetailsFullAddress>(url, secret, token);
        }

        public async Task<string> CreateBasicAccountAsync(UserProfileData userDto, Guid authToken)
        {
            // Returns only the ValidationError of the full response, or null when the response
            // itself is null.
            var result = await CreateBasicAccountFullResponseAsync(userDto, authToken).ConfigureAwait(false);

            return result?.ValidationError;
        }

        public Task<UserDetails> CreateBasicAccountFullResponseAsync(UserProfileData userDto, Guid authToken)
        {
            var secret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "CreateProfile");

            return HttpClientWrapper.PostAsync<UserProfileData, UserDetails>(ApiUrlConstants.UserProfileCreateBasicUser, userDto, secret, authToken.ToString());
        }

        public Task<UserDetails> GetUserDetailsAsync(Guid token)
        {
            var url = string.Format(ApiUrlConstants.UserProfileGetUserData, token);

            var secret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "GetProfile");

            // The token goes both into the URL and into the auth argument, as a string.
            return HttpClientWrapper.GetAsync<UserDetails>(url, secret, token.ToString());
        }

        public Task DeleteAccountAsync(Guid token)
        {
            var secret = AppCredentials.GetAPISecret("1.8", "UserProfiles", "Delete");

            // The token is sent both inside the request body and as the auth argument.
            return HttpClientWrapper.DeleteAsync<DeleteAccountRequest>(ApiUrlConstants.DeleteAccount, new DeleteAccountRequest(token), secret, token.ToString());
        }
    }
}
