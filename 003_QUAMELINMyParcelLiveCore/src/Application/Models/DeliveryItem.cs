using System.Collections.Generic;

namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// One parcel of a tracked consignment. Signature is Base64 image data, or the service's
    /// "Unable to retrieve signature data" text.
    /// </summary>
    public class DeliveryItem
    {
        public string ItemId { get; set; }
        public string Status { get; set; }
        public string SummaryMessage { get; set; }
        public string Signature { get; set; }
        public List<Event> Events { get; set; }
    }
}
