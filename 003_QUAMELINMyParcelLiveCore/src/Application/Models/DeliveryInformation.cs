/*
 * Groups a delivery's address with its safe place, neighbour and post office choices.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class DeliveryInformation
    {
        public AddressDto Address { get; set; }
        public SafePlace SafePlace { get; set; }
        public Neighbour Neighbour { get; set; }
        public PostOfficeUi PostOffice { get; set; }
    }
}
