using System.Collections.Generic;

namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// Live delivery routes of a parcel; the live screen shows the first.
    /// </summary>
    public class RouteDetails
    {
        public List<Route> Routes { get; set; }
    }
}
