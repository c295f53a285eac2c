/*
 * Holds a location's name and address lines as strings, nested in PostOfficeLocation.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class AddressDetails
    {
        public string Address { get; set; }

        public string City { get; set; }

        public string LocationName { get; set; }

        public string Postcode { get; set; }
    }
}
