/*
 * Latitude and longitude pair set through its only constructor, as there is no parameterless one.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class LocationDto
    {
        public double Latitude { get; set; }
        
        public double Longitude { get; set; }
        
        public LocationDto(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }
    }
}
