using System;

namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// A recently searched tracking number. A new search carries no date; the stored row is
    /// stamped when it is saved.
    /// </summary>
    public class LastSearchItem
    {
        public LastSearchItem(string id, DateTime addedOn = default)
        {
            Id = id;
            AddedOn = addedOn;
        }

        public string Id { get; set; }
        public DateTime AddedOn { get; set; }
    }
}
