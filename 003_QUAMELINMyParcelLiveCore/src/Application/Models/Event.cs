namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// One tracking event of a parcel.
    /// </summary>
    public class Event
    {
        public string EventFullDate { get; set; }
    }
}
