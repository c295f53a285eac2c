/*
 * Driver notes with a four-part FullAddress; the split counterpart of AddressData.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class SplitAddress
    {
        public string DriverNotes { get; set; }

        public FullAddress FullAddress { get; set; }
    }
}
