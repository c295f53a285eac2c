/*
 * Holds a delivery address and driver notes, and joins street, city and postcode into one
 * comma-separated line.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class AddressDto
    {
        public AddressDto(string streetAddress, string city, string postcode, string driverNotes)
        {
            StreetAddress = streetAddress;
            City = city;
            Postcode = postcode;
            DriverNotes = driverNotes;
        }

        public string DriverNotes { get; set; }

        /// <summary>
        /// Example: "A", "B", "C" gives "A, B, C"; a null part becomes empty text in the joined
        /// line.
        /// </summary>
        public string FullAddress => StreetAddress + ", " + City + ", " + Postcode;
        public string Postcode { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
    }
}
