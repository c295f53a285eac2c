/*
 * Declares user token creation and basic-profile creation for a given request type with a captcha
 * token. It also declares PIN resend and two separate user-details getters.
 */
using System;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Enum;

namespace QUAMELIN.MyParcelLive.Core.Application.Interfaces
{
    public interface IUserService
    {
        Task<Guid> CreateTokenAsync();
        Task<string> CreateBasicUserAsync(UserDetailsDto userDto, ProfileRequestType requestType, string captchaToken);
        Task<string> ResendPinAsync();
        Task<UserDetailsDto> GetUserDetailsAsync();
        Task<UserDetailsDto> GetUserDetailsFromServerAsync();
    }
}
