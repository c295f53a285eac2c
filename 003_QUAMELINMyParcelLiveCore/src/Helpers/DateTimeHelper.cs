namespace QUAMELIN.MyParcelLive.Core.Helpers
{
    public static class DateTimeHelper
    {
        public const string UniversalSortable = "u";
        public const string UkCustomFormat = "dd/MM/yy HH:mm";
        public const string UrlFriendly = "yyyyMMddHHmmss";

        /// <summary>
        /// Joins the date and time and reformats them as day/month/two-digit year with a 24-hour
        /// clock, e.g. "05/01/24 09:30".
        /// </summary>
        public static string ToUk(string date, string time)
        {
            // Returns an empty string when either part is missing rather than trying to parse half
            // a value.
            if (string.IsNullOrEmpty(date) || string.IsNullOrEmpty(time))
            {
                return string.Empty;
            }

            // Parsing and formatting use the en-GB culture whatever the device region, and text
            // that cannot be parsed throws FormatException.
            var ukCulture = new System.Globalization.CultureInfo("en-GB", false);
            return System.Convert.ToDateTime($"{date} {time}", ukCulture).ToString(UkCustomFormat, ukCulture);
        }
    }
}
