namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// Where a tracked parcel is going, as one line of text.
    /// </summary>
    public class RecipientAddress
    {
        public string DisplayAddress { get; set; }
    }
}
