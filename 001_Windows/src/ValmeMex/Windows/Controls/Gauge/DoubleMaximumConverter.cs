/*
 * Reduces a stream of doubles passed through a binding to their maximum. When ValueCount is -1 it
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
    public class DoubleMaximumConverter : DependencyObject, IValueConverter
    {
        /// <summary>
        /// Window of recent inputs for the windowed mode; it is created on first use and discarded
        /// when ValueCount becomes -1.
        /// </summary>
        private Queue<double> values;

        /// <summary>
        /// Starts at double.MinValue so the first input always replaces it.
        /// </summary>
        private double maxValue = double.MinValue;

        public DoubleMaximumConverter()
        {
        }

        public static readonly DependencyProperty ValueCountProperty =
            DoubleAverageConverter.ValueCountProperty.AddOwner(typeof(DoubleMaximumConverter),
            new FrameworkPropertyMetadata(new PropertyChangedCallback(OnValueCountChanged)));

        private static void OnValueCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DoubleMaximumConverter converter = (DoubleMaximumConverter)d;
            // Resizing from one window size to another keeps the queue, and the next Convert trims
            // its oldest entries.
            if (-1 == converter.ValueCount)
            {
                converter.values = null;
            }
            else
            {
                converter.maxValue = double.MinValue;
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
                maxValue = Math.Max((double)value, maxValue);
                return maxValue;
            }
            else
            {
                if (values == null)
                {
                    values = new Queue<double>(ValueCount);
                }

                values.Enqueue((double)value);

                // Example: with ValueCount 3, inputs 5, 9, 2, 1 leave [9, 2, 1] and return 9; a
                // further 0 leaves [2, 1, 0] and returns 2.
                while (values.Count > this.ValueCount)
                {
                    values.Dequeue();
                }

                if (values.Count > 0)
                {
                    double max = double.MinValue;

                    foreach(double d in values)
                    {
                        max = Math.Max(d, max);
                    }

                    return max;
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
