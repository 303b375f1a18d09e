namespace ValmeMex.Windows.Controls.Gauge
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Reports the average of the recent double readings, or of every reading so far when
    /// ValueCount is -1 (the default).
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class DoubleAverageConverter : DependencyObject, IValueConverter
    {
        private Queue<double> values;

        /// <summary>
        /// Running sum and count for the -1 mode.
        /// </summary>
        private double sum;
        private long count;

        public DoubleAverageConverter()
        {
        }

        /// <summary>
        /// The number of newest readings averaged; -1 averages every reading. The Maximum and
        /// Minimum converters share this property.
        /// </summary>
        public static readonly DependencyProperty ValueCountProperty =
            DependencyProperty.Register("ValueCount", typeof(int), typeof(DoubleAverageConverter),
            new FrameworkPropertyMetadata(-1, new PropertyChangedCallback(OnValueCountChanged)),
            new ValidateValueCallback(IsValueCountValid));

        private static bool IsValueCountValid(object value)
        {
            return (int)value >= -1;
        }

        private static void OnValueCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DoubleAverageConverter converter = d as DoubleAverageConverter;
            if (converter == null)
            {
                return;
            }

            // As in the Maximum and Minimum converters, the mode switched to starts afresh.
            if (-1 == converter.ValueCount)
            {
                converter.values = null;
            }
            else
            {
                converter.sum = 0;
                converter.count = 0;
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
                sum += (double)value;
                count++;
                return sum / count;
            }

            if (values == null)
            {
                values = new Queue<double>(ValueCount);
            }

            values.Enqueue((double)value);
            while (values.Count > this.ValueCount)
            {
                values.Dequeue();
            }

            if (values.Count == 0)
            {
                // Only when ValueCount is zero.
                return 0.0;
            }

            double total = 0;
            foreach (double d in values)
            {
                total += d;
            }

            return total / values.Count;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
