/*
 * Holds one auto-matched parcel's status and dates as text, and serves as an
 * incremental-collection item identified by its parcel id.
 */
using System;
using QUAMELIN.MyParcelLive.Core.Plugins.InfiniteScroll;

namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class AutoMatchItem : IIncrementalCollectionItem
    {
        public AutoMatchItem()
        {
        }

        public AutoMatchItem(string parcelId, string status, string eventDate, string cachedOn)
        {
            ParcelId = parcelId;
            Status = status;
            EventDate = eventDate;
            CachedOn = cachedOn;
        }

        public string Id => ParcelId;
        public string ParcelId { get; set; }
        public string Status { get; set; }
        public string EventDate { get; set; }
        public string CachedOn { get; set; }

        public DateTime? EventDateTime
        {
            get
            {
                // Parses with the current culture; null, empty or unparsable text gives null
                // instead of throwing, so callers must handle a missing date.
                if (DateTime.TryParse(EventDate, out DateTime eventDateTime))
                {
                    return eventDateTime;
                }

                return null;
            }
        }
    }
}
