using QUAMELIN.MyParcelLive.Core.WebServices.Models;

namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// A map point, with the latitude and longitude of LocationDto.
    /// </summary>
    public class Location : LocationDto
    {
        public Location(double latitude, double longitude) : base(latitude, longitude)
        {
        }
    }
}
