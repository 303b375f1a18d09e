/*
 * Reduces a stream of doubles passed through a binding to their minimum. When ValueCount is -1 it
 * covers every value seen; otherwise it covers a sliding window of the last ValueCount values.
 * Each Convert call records its input, so a result depends on earlier calls. Changing ValueCount
 * resets the state that the new mode does not use.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    [ValueConversion(typeof(double), typeof(double))]
    public class DoubleMinimumConverter : DependencyObject, IValueConverter
    {
        /// <summary>
        /// Window of recent inputs for the windowed mode; it is created on first use and discarded
        /// when ValueCount becomes -1.
        /// </summary>
        private Queue<double> values;

        /// <summary>
        /// Starts at double.MaxValue so the first input always replaces it.
        /// </summary>
        private double minValue = double.MaxValue;

        public DoubleMinimumConverter()
        {
        }

        public static readonly DependencyProperty ValueCountProperty =
            DoubleAverageConverter.ValueCountProperty.AddOwner(typeof(DoubleMinimumConverter),
            new FrameworkPropertyMetadata(new PropertyChangedCallback(OnValueCountChanged)));

        private static void OnValueCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DoubleMinimumConverter converter = (DoubleMinimumConverter)d;
            // Resizing from one window size to another keeps the queue, and the next Convert trims
            // its oldest entries.
            if (-1 == converter.ValueCount)
            {
                converter.values = null;
            }
            else
            {
                converter.minValue = double.MaxValue;
            }
        }

        public int ValueCount
        {
            get { return (int)GetValue(ValueCountProperty); }
            set { SetValue(ValueCountProperty, value); }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is double))
            {
                throw new ArgumentException(ResourceUtil.GetString("ValueMustBeOfTypeDouble"));
            }

            if (-1 == this.ValueCount)
            {
                minValue = Math.Min((double)value, minValue);
                return minValue;
            }
            else
            {
                if (values == null)
                {
                    values = new Queue<double>(ValueCount);
                }

                values.Enqueue((double)value);

                // Example: with ValueCount 3, inputs 5, 1, 7, 8 leave [1, 7, 8] and return 1; a
                // further 9 leaves [7, 8, 9] and returns 7.
                while (values.Count > this.ValueCount)
                {
                    values.Dequeue();
                }

                if (values.Count > 0)
                {
                    double min = double.MaxValue;

                    foreach (double d in values)
                    {
                        min = Math.Min(d, min);
                    }

                    return min;
                }
                else
                {
                    // Reached when ValueCount is 0, because the value just added is removed again.
                    return 0.0;
                }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
