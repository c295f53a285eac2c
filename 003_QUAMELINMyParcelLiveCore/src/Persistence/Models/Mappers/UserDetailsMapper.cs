/*
 * Converts user details between the UserDetailsDto model, its UserDetailsTable row and the
 * ProfileData and UserProfileData objects sent to the data service. The token is never held in the
 * DTO, so callers building a service object pass it in.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Enum;
using QUAMELIN.MyParcelLive.Core.WebServices.Models;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers
{
    public static class UserDetailsMapper
    {
        /// <summary>
        /// UserDetailsTable's constructor does not set Token, so the row built here keeps its
        /// default Token until the caller assigns one.
        /// </summary>
        public static UserDetailsTable ToTable(this UserDetailsDto model)
        {
            return new UserDetailsTable(model.FirstName, model.LastName, model.Email, model.Phone, model.IsPhoneValidated, model.IsEmailValidated);
        }

        /// <summary>
        /// The defaults let a plain profile update leave out requestType and captchaToken; the
        /// token is placed inside ProfileData, not on the outer object.
        /// </summary>
        public static UserProfileData ToDataServiceProfileObject(this UserDetailsDto model, string token, ProfileRequestType requestType = ProfileRequestType.Default, string captchaToken = "")
        {
            return new UserProfileData(new ProfileData(model.FirstName, model.LastName, model.Email, model.Phone, token, model.IsPhoneValidated, model.IsEmailValidated), captchaToken, requestType);
        }


        public static UserProfileData ToDataServiceFullObject(this UserDetailsDto userDetails, AddressDto addressData, string token)
        {
            // Sends the address as AddressDto.FullAddress, one joined string, with its driver
            // notes; no captcha token or request type is passed in this form.
            return new UserProfileData(new ProfileData(userDetails.FirstName, userDetails.LastName, userDetails.Email, userDetails.Phone, token, userDetails.IsPhoneValidated, userDetails.IsEmailValidated), new AddressData(addressData.FullAddress, addressData.DriverNotes));
        }

        /// <summary>
        /// The row's Token is dropped, since the DTO has no field for it.
        /// </summary>
        public static UserDetailsDto ToModel(this UserDetailsTable table)
        {
            return new UserDetailsDto(table.FirstName, table.LastName, table.Email, table.Phone, table.EmailValidated, table.PhoneValidated);
        }

        /// <summary>
        /// Builds a DTO from a profile received from the service; the ProfileData token is not
        /// copied.
        /// </summary>
        public static UserDetailsDto ToModel(this ProfileData dataObject)
        {
            return new UserDetailsDto(dataObject.FirstName, dataObject.LastName, dataObject.Email, dataObject.Phone, dataObject.EmailValidated, dataObject.PhoneValidated);
        } 
    }
}
