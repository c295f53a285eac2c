/*
 * Holds one day's opening, closing and nested lunch times, kept as strings rather than parsed
 * times.
 */
namespace QUAMELIN.MyParcelLive.Core.WebServices.Models
{
    public class BusinessHours
    {
        public string ClosingTime { get; set; }

        public string DayOfWeek { get; set; }

        public LunchHours LunchHours { get; set; }

        public string OpeningTime { get; set; }
    }
}
