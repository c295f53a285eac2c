/*
 * Four-part address from the postcode lookup; ParsedAddressMapper converts it to and from
 * DeliveryAddressItem.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class ParsedAddress
    {
        public string HouseNumber { get; set; }

        public string StreetName { get; set; }

        public string TownCity { get; set; }

        public string Postcode { get; set; }
    }
}
