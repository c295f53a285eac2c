using System.Text.RegularExpressions;

namespace QUAMELIN.MyParcelLive.Core.Helpers
{
    public static class StringExtensions
    {
        /// <summary>
        /// True when the text holds a match for the pattern. An anchored pattern (^...$) must match
        /// the whole text.
        /// </summary>
        public static bool CompliesWith(this string value, string regexPattern) => Regex.IsMatch(value, regexPattern);
    }
}
