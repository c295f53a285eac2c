/*
 * Holds address parts, driver notes and a full address that is stored on its own, not built from
 * the parts.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class DeliveryAddressItem
    {
        public string City { get; set; }
        public string DriverNotes { get; set; }

        public string Postcode { get; set; }
        public string StreetAddress { get; set; }
        public string FullAddress { get; set; }
    }
}
