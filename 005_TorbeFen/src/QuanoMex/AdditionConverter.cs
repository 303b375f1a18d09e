/*
 * A one-way WPF value converter that adds the number given as the binding's converter parameter to
 * a Double source value.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuanoMex
{
    [ValueConversion(typeof(Double), typeof(Double))]
    public class AdditionConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Double))
                throw new ArgumentException("The value passed to this converter must be a Double.");
            
            double number = 0;
            
            String s = parameter as String;
            
            // A parameter that is not a string or fails to parse leaves the addend at 0, so the
            // value passes through unchanged.
            if (s != null)
                Double.TryParse(s, out number);

            return (double)value + number;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
