using System;
using System.Globalization;
using MvvmCross.Converters;

namespace QUAMELIN.MyParcelLive.Core.Converters
{
    /// <summary>
    /// Bound as "Text" to put page HTML into a web view; the HTML is passed on as it is.
    /// </summary>
    public class TextValueConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
