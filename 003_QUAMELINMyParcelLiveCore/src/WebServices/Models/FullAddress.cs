/*
 * Address split into house number, street, town and postcode; nested in SplitAddress.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class FullAddress
    {
        public string HouseNumber { get; set; }

        public string Postcode { get; set; }

        public string StreetName { get; set; }

        public string TownCity { get; set; }
    }
}
