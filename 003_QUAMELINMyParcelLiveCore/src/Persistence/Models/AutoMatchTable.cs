/*
 * SQLite row caching one parcel status event, with text for the event date and the UTC time the
 * row was made; it has no primary key.
 */
using System;
using QUAMELIN.MyParcelLive.Core.Helpers;
using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models
{
    [Table("AutoMatchTable")]
    public class AutoMatchTable
    {
        public AutoMatchTable()
        { }

        public AutoMatchTable(string trackingNumber, string status, string eventDate)
        {
            ParcelId = trackingNumber;
            Status = status;
            EventDate = eventDate;
            // Stored as text in the "u" universal sortable pattern so string order matches time
            // order; rows built with the parameterless constructor leave it null.
            CachedOn = DateTime.UtcNow.ToString(DateTimeHelper.UniversalSortable);
        }

        public string ParcelId { get; set; }
        public string Status { get; set; }
        public string EventDate { get; set; }
        public string CachedOn { get; set; }
    }
}
