/*
 * Profile payload whose address is one text line. One constructor prepares a profile request with
 * a confirmation token and a request type; the other pairs the profile with an address.
 */
using QUAMELIN.MyParcelLive.Core.Enum;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class UserProfileData : CommonUserProfileData
    {
        public UserProfileData()
        {
        }

        public UserProfileData(ProfileData profileData, string captchaToken, ProfileRequestType requestType)
        {
            ProfileData = profileData;
            ConfirmationToken = captchaToken;
            RequestType = requestType;
        }

        public UserProfileData(ProfileData profileData, AddressData addressData)
        {
            ProfileData = profileData;
            AddressData = addressData;
        }

        public AddressData AddressData { get; set; }
    }
}
