/*
 * Stores the user's details row, with field-level updates for each name. Email and phone updates
 * also store a validated flag. Rows are deleted either by Guid token or all at once.
 */
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using System;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Interfaces
{
    public interface IUserRepository
    {
        Task<UserDetailsTable> GetAsync();
        Task DeleteAsync(Guid userToken);
        Task DeleteAllAsync();
        Task UpsertAsync(UserDetailsTable userDetails);
        Task UpdateFirstNameAsync(string name);
        Task UpdateLastNameAsync(string name);
        Task UpdateEmailAsync(string email, bool isValidated);
        Task UpdatePhoneAsync(string phone, bool isValidated);
    }
}
