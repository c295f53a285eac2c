/*
 * Latitude and longitude as doubles; also nested in each PostOfficeLocation.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class GeoLocation
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
