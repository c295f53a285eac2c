/*
 * Turns a full-address profile from the server into the UI's UserProfileResponseDto: the profile
 * details plus a DeliveryInformation of four delivery options.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers;

namespace QUAMELIN.MyParcelLive.Core.WebServices.Models.Mappers
{
    public static class ProfileDataMapper
    {
        public static UserProfileResponseDto ToDto(this UserProfileDataFullAddress profile, string locationName)
        {
            var postOffice = profile.PostOfficeData;

            var deliveryInformation = new DeliveryInformation
            {
                Address = profile.AddressData?.ToTable()?.ToModel(),
                SafePlace = profile.SafePlaceData?.ToTable()?.ToModel(),
                Neighbour = profile.NeighbourData?.ToTable()?.ToModel(),
                PostOffice = postOffice != null ? new PostOfficeUi(postOffice.StreetName, locationName, postOffice.Postcode, postOffice.PermissionToDeliver) : null,
            };

            return new UserProfileResponseDto(profile.ProfileData.ToModel(), deliveryInformation);
        }
    }
}
