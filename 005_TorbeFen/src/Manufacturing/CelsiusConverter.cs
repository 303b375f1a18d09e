/*
 * Converts a bound double from Fahrenheit to Celsius for one-way bindings; converting back throws
 * NotSupportedException, and a value that is not a boxed double fails the cast.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Manufacturing
{
    public sealed class CelsiusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double val = (double)value;
            // Example: 212 gives 0.5556 × (212 − 32) = 0.5556 × 180 ≈ 100.
            return 0.55555555555555558 * (val - 32);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
