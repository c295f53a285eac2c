namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// The driver's delivery slot and the two map points of a live delivery.
    /// </summary>
    public class Route
    {
        public string SlotStartTime { get; set; }
        public string SlotEndTime { get; set; }
        public string DriverName { get; set; }
        public Location LastStopLocation { get; set; }
        public Location CustomerLocation { get; set; }
    }
}
