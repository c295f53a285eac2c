/*
 * Static holder passing tracking and route data between view models; values persist until
 * overwritten.
 */
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab
{
    public static class TrackingDataBroker
    {
        public static TrackingData TrackingData { get; set; }
        public static RouteDetails RouteDetails { get; set; }
    }
}
