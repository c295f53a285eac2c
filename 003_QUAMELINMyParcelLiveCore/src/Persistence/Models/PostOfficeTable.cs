using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models
{
    /// <summary>
    /// SQLite row for a chosen post office: street, location name, postcode and whether delivery
    /// there is allowed; it has no primary key.
    /// </summary>
    [Table("PostOfficeTable")]
    public class PostOfficeTable
    {
        public PostOfficeTable()
        {
        }

        /// <summary>
        /// The permission flag comes first, then the three strings in street, location, postcode
        /// order.
        /// </summary>
        public PostOfficeTable(bool permissionToDeliver, string streetName, string locationName, string postcode)
        {
            PermissionToDeliver = permissionToDeliver;
            StreetName = streetName;
            LocationName = locationName;
            Postcode = postcode;
        }

        public bool PermissionToDeliver { get; set; }
        public string StreetName { get; set; }
        public string LocationName { get; set; }
        public string Postcode { get; set; }
    }
}
