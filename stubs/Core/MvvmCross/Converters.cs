// Stand-in for MvvmCross's value converters and their registry, looked up by name from bindings.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MvvmCross.Converters
{
    /// <summary>
    /// Converters are found by exact name, with null for an unknown one. A Convert or ConvertBack
    /// that is not overridden throws NotImplementedException.
    /// </summary>
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            Convert((TFrom)value, targetType, parameter, culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConvertBack((TTo)value, targetType, parameter, culture);

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }

    public interface IMvxValueConverterRegistry
    {
        void AddOrOverwrite(string name, IMvxValueConverter converter);
    }

    public interface IMvxValueConverterLookup
    {
        IMvxValueConverter Find(string converterName);
    }

    public class MvxValueConverterRegistry : IMvxValueConverterRegistry, IMvxValueConverterLookup
    {
        private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

        public void AddOrOverwrite(string name, IMvxValueConverter converter) => _converters[name] = converter;

        public IMvxValueConverter Find(string converterName) =>
            _converters.TryGetValue(converterName, out var converter) ? converter : null;
    }
}
namespace MvvmCross.Logging
{
    /// <summary>
    /// Only two values here; MvvmCross's enum also names other logging libraries such as NLog and
    /// Serilog.
    /// </summary>
    public enum MvxLogProviderType
    {
        None,
        Console
    }
}
