/*
 * Reply wrapper for profile saves: the returned profile and a validation error text.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class UserDetails
    {
        public UserDetails(UserProfileData userProfileData)
        {
            UserProfileData = userProfileData;
        }

        public UserProfileData UserProfileData { get; set; }

        public string ValidationError { get; set; }
    }
}
