using System.Collections.Generic;

namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// Tracking reply for one tracking number. Error carries the service's text when the number
    /// cannot be tracked; more than one delivery item means a consignment.
    /// </summary>
    public class TrackingData
    {
        public string TrackingReference { get; set; }
        public RecipientAddress RecipientAddress { get; set; }
        public List<DeliveryItem> DeliveryItems { get; set; }
        public string Error { get; set; }
    }
}
