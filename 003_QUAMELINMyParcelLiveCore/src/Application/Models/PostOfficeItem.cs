namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// A post office on the map and in the list. Selection matches items by LocationName, so an
    /// item built from a name alone can stand for a list entry.
    /// </summary>
    public class PostOfficeItem
    {
        public PostOfficeItem(int id, string locationName, string address, string city, string postcode, double latitude, double longitude)
        {
            Id = id;
            LocationName = locationName;
            Address = address;
            City = city;
            Postcode = postcode;
            Latitude = latitude;
            Longitude = longitude;
        }

        public PostOfficeItem(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public PostOfficeItem(string locationName)
        {
            LocationName = locationName;
        }

        public int Id { get; set; }
        public string LocationName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public bool IsSelected { get; set; }
    }
}
