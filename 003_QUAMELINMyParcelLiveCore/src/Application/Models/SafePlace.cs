namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// Sent to and read from the service as JSON; the single constructor's parameter names match
    /// the properties, so the deserializer can use it.
    /// </summary>
    public class SafePlace
    {
        public SafePlace(string safePlaceLocation, string driverNotes, bool permissionToDeliver)
        {
            SafePlaceLocation = safePlaceLocation;
            DriverNotes = driverNotes;
            PermissionToDeliver = permissionToDeliver;
        }

        public string SafePlaceLocation { get; set; }
        public string DriverNotes { get; set; }
        public bool PermissionToDeliver { get; set; }
    }
}
