using System;
using System.Globalization;
using MvvmCross.Converters;
using QUAMELIN.MyParcelLive.Core.Resources;

namespace QUAMELIN.MyParcelLive.Core.Converters
{
    /// <summary>
    /// Shows "Not set" for a profile value that is empty or only spaces, else the value itself.
    /// </summary>
    public class NotSetConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrWhiteSpace(value) ? Strings.NotSet : value;
        }
    }
}
