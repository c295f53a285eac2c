/*
 * SQLite row for the user's name, email, phone and whether each contact detail has been validated,
 * keyed by a Guid Token.
 */
using System;
using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models
{
    [Table("UserDetailsTable")]
    public class UserDetailsTable
    {
        public UserDetailsTable()
        {
        }

        /// <summary>
        /// Token is not set here, so it stays at its default until assigned; phoneValidated comes
        /// before emailValidated.
        /// </summary>
        public UserDetailsTable(string firstName, string lastName, string email, string phone, bool phoneValidated, bool emailValidated)
        {
            FirstName = firstName;
            LastName = lastName;
            Email = email;
            Phone = phone;
            PhoneValidated = phoneValidated;
            EmailValidated = emailValidated;
        }

        /// <summary>
        /// UserRepository.DeleteAsync finds the row by this value.
        /// </summary>
        [PrimaryKey]
        public Guid Token { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public bool PhoneValidated { get; set; }
        public bool EmailValidated { get; set; }
    }
}
