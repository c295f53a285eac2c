namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class UserDetailsDto
    {
        /// <summary>
        /// Takes email validation before phone validation; UserDetailsTable's constructor takes
        /// them the other way round. A new registration leaves both false.
        /// </summary>
        public UserDetailsDto(string firstName, string lastName, string email, string phone, bool isEmailValidated = false, bool isPhoneValidated = false)
        {
            FirstName = firstName;
            LastName = lastName;
            Email = email;
            Phone = phone;
            IsEmailValidated = isEmailValidated;
            IsPhoneValidated = isPhoneValidated;
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public bool IsEmailValidated { get; set; }
        public bool IsPhoneValidated { get; set; }
    }
}
