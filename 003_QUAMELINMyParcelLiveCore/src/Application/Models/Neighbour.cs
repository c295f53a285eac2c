/*
 * Describes a neighbour's house number and street, and whether delivery to them is allowed, which
 * the full constructor assumes unless told otherwise.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class Neighbour
    {
        public Neighbour()
        {
        }

        public Neighbour(string houseNumber, string streetName, bool permissionToDeliver = true)
        {
            PermissionToDeliver = permissionToDeliver;
            HouseNumber = houseNumber;
            StreetName = streetName;
        }

        public bool PermissionToDeliver { get; set; }
        public string HouseNumber { get; set; }
        public string StreetName { get; set; }

        public string Address
        {
            get
            {
                // Without a house number the address is empty even if a street is set; otherwise
                // "5", "Main" gives "5, Main".
                if (string.IsNullOrEmpty(HouseNumber))
                {
                    return string.Empty;
                }

                return $"{HouseNumber}, {StreetName}";
            }
        }
    }
}
