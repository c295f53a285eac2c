/*
 * One entry of the nearby post office list: numeric id, address, hours, coordinates and an open
 * flag.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class PostOfficeLocation
    {
        public int Id { get; set; }

        public AddressDetails AddressDetails { get; set; }

        public BusinessHours BusinessHours { get; set; }

        public GeoLocation GeoLocation { get; set; }

        public bool IsOpen { get; set; }
    }
}
