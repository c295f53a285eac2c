namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// A user's account details together with their delivery choices.
    /// </summary>
    public class UserProfileResponseDto
    {
        public UserProfileResponseDto(UserDetailsDto userDetails, DeliveryInformation deliveryInformation)
        {
            UserDetails = userDetails;
            DeliveryInformation = deliveryInformation;
        }

        public UserDetailsDto UserDetails { get; set; }
        public DeliveryInformation DeliveryInformation { get; set; }
    }
}
