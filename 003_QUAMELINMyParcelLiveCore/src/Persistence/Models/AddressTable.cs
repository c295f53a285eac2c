/*
 * SQLite row for a delivery address plus driver notes; it declares no primary key, so nothing
 * stops duplicate rows.
 */
using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models
{
    [Table("AddressTable")]
    public class AddressTable
    {
        public AddressTable()
        {
        }

        public AddressTable(string streetAddress, string city, string postcode, string driverNotes)
        {
            StreetAddress = streetAddress;
            City = city;
            Postcode = postcode;
            DriverNotes = driverNotes;
        }

        public string DriverNotes { get; set; }
        /// <summary>
        /// Joined with comma and space, e.g. StreetAddress "S", City "C", Postcode "P" give "S, C,
        /// P"; a null part leaves an empty slot between the commas.
        /// </summary>
        public string FullAddress => $"{StreetAddress}, {City}, {Postcode}";
        public string Postcode { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
    }
}
