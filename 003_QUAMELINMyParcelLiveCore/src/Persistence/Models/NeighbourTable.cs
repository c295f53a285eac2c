/*
 * SQLite row for a neighbour delivery choice: house number, street name and whether delivery there
 * is allowed; it has no primary key.
 */
using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models
{
    [Table("NeighbourTable")]
    public class NeighbourTable
    {
        public NeighbourTable()
        {
        }

        /// <summary>
        /// The permission flag comes first here, unlike the Neighbour model's constructor.
        /// </summary>
        public NeighbourTable(bool permissionToDeliver, string houseNumber, string streetName)
        {
            PermissionToDeliver = permissionToDeliver;
            HouseNumber = houseNumber;
            StreetName = streetName;
        }


        public bool PermissionToDeliver { get; set; }
        public string HouseNumber { get; set; }
        public string StreetName { get; set; }
    }
}
