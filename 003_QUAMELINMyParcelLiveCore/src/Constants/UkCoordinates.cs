/*
 * A fixed latitude and longitude pair, in decimal degrees, for the UK.
 */
namespace QUAMELIN.MyParcelLive.Core.Constants
{
    public static class UkCoordinates
    {
        public const double Latitude = 55.3781;
        public const double Longitude = -3.436;
    }
}
