/*
 * Adds a number, given as a string converter parameter, to a bound double for one-way WPF
 * bindings.
 */
using System;
using System.Windows.Data;

namespace NewFeatures
{
  [ValueConversion(typeof(double), typeof(double))]
  public class AdditionConverter : IValueConverter
  {
    public object Convert(object value, Type targetType,
      object parameter, System.Globalization.CultureInfo culture)
    {
      // Only a boxed double passes this check; an int or a null value throws.
      if (!(value is double))
        throw new ArgumentException(
          "The value passed to this converter must be a Double.");
      double fixedValue = 0;
      string convertStr = parameter as string;

      // A missing, non-string or unparsable parameter leaves the addend at 0; "2.5" with a value
      // of 10 gives 12.5.
      if (convertStr != null)
        double.TryParse(convertStr, out fixedValue);
      return (double)value + fixedValue;
    }

    public object ConvertBack(object value, Type targetType, 
      object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
