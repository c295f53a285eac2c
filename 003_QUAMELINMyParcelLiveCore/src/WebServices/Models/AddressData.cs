/*
 * Carries an address as one full-text line with driver notes, both set through its only
 * constructor.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class AddressData
    {
        public AddressData(string fullAddress, string driverNotes)
        {
            FullAddress = fullAddress;
            DriverNotes = driverNotes;
        }

        public string DriverNotes { get; set; }

        public string FullAddress { get; set; }
    }
}
