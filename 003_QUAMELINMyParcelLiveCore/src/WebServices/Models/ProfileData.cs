/*
 * User profile as exchanged with the server: names, contact details, a token held as a string, and
 * whether the phone and email were validated.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class ProfileData
    {
        public ProfileData()
        {
        }

        /// <summary>
        /// Sets every property in one call; the parameterless constructor leaves the strings null
        /// and both flags false.
        /// </summary>
        public ProfileData(string firstName, string lastName, string email, string phone, string token, bool phoneValidated, bool emailValidated)
        {
            FirstName = firstName;
            LastName = lastName;
            Email = email;
            Phone = phone;
            Token = token;
            PhoneValidated = phoneValidated;
            EmailValidated = emailValidated;
        }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Token { get; set; }

        public bool PhoneValidated { get; set; }

        public bool EmailValidated { get; set; }
    }
}
