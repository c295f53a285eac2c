/*
 * Static state for the RM barcode flow, shared by the tracking view models that read and write it.
 */
using MvvmCross.ViewModels;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab
{
    public static class RMTrackingDataBroker
    {
        public static string TrackingNumber { get; set; }

        public static bool WillDismissViewModel { get; set; }

        public static IMvxViewModel RMDownloaderFlow { get; set; }
    }
}
