/*
 * Lunch break start and end, kept as strings, nested in BusinessHours.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class LunchHours
    {
        public string LunchClosing { get; set; }

        public string LunchOpening { get; set; }
    }
}
