/*
 * Declares profile operations: name, email and phone updates, account deletion and recovery. The
 * email and phone setters each take a token and return a string. The PIN check returns a status
 * together with a profile that may be null.
 */
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.Application.Interfaces
{
    public interface IProfileService
    {
        Task<UserProfileResponseDto> GetUserInfoAsync();
        Task SetFirstNameAsync(string name);
        Task SetLastNameAsync(string name);
        Task<string> SetEmailAsync(string email, string captchaToken);
        Task<string> SetPhoneNumberAsync(string phoneNumber, string token);
        Task DeleteAccountAsync();

        Task RecoverAccountAsync(UserProfileResponseDto profileData);
        
        Task<(string status, UserProfileResponseDto? profileData)> CheckPinAndRetrieveAccountAsync(string pinCode);
    }
}
