/*
 * Same reply wrapper as UserDetails, but holding the profile with its address split into parts.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class UserDetailsFullAddress
    {
        public UserDetailsFullAddress(UserProfileDataFullAddress userProfileData)
        {
            UserProfileData = userProfileData;
        }

        public UserProfileDataFullAddress UserProfileData { get; set; }

        public string ValidationError { get; set; }
    }
}
