using System;
using System.Windows;

namespace ValmeMex.Windows.Data
{
    /// <summary>
    /// Value checks for ValidateValueCallback. A value of the wrong type is never valid; "positive"
    /// takes in zero, as the zero defaults of the properties that use these checks show.
    /// </summary>
    internal static class ValidationHelper
    {
        public static bool ValidateInt32IsPositive(object value)
        {
            return value is int && (int)value >= 0;
        }

        public static bool ValidateDoubleIsPositive(object value)
        {
            return value is double && (double)value >= 0;
        }

        public static bool ValidateDoubleIsPositiveOrNaN(object value)
        {
            return value is double && (double.IsNaN((double)value) || (double)value >= 0);
        }

        public static bool ValidateDoubleIsBetweenInclusive(object value, double minimum, double maximum)
        {
            return value is double && (double)value >= minimum && (double)value <= maximum;
        }

        /// <summary>
        /// A Duration holding a time span of zero or more; Automatic and Forever are refused.
        /// </summary>
        public static bool ValidateDurationIsPositiveTimeSpan(object value)
        {
            return value is Duration && ((Duration)value).HasTimeSpan && ((Duration)value).TimeSpan >= TimeSpan.Zero;
        }
    }
}
