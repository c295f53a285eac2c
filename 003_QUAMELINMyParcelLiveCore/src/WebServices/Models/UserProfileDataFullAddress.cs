/*
 * Profile payload whose address is a SplitAddress; ProfileDataMapper reads it to build the UI
 * response. The constructors set the profile alone or together with the address.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class UserProfileDataFullAddress : CommonUserProfileData
    {
        public UserProfileDataFullAddress()
        {
        }

        public UserProfileDataFullAddress(ProfileData profileData)
        {
            ProfileData = profileData;
        }

        public UserProfileDataFullAddress(ProfileData profileData, SplitAddress addressData)
        {
            ProfileData = profileData;
            AddressData = addressData;
        }

        public SplitAddress AddressData { get; set; }
    }
}
