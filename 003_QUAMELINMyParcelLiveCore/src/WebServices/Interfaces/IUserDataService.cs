/*
 * Declares account web calls. Token creation returns a string, the PIN check takes the token as a
 * string, and the other calls take a Guid. Basic account creation comes in two forms: one returns
 * full details, the other a string.
 */
using QUAMELIN.MyParcelLive.Core.WebServices.Models;
using System;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Interfaces
{
    public interface IUserDataService
    {
        Task<string> CreateTokenAsync();
        Task<UserDetailsFullAddress> CheckPinAndExistingAccountAsync(string token, string pinCode);
        Task<UserDetails> CreateBasicAccountFullResponseAsync(UserProfileData userDto, Guid token);
        Task<string> CreateBasicAccountAsync(UserProfileData userDto, Guid token);
        Task<UserDetails> GetUserDetailsAsync(Guid token);
        Task DeleteAccountAsync(Guid token);
    }
}
