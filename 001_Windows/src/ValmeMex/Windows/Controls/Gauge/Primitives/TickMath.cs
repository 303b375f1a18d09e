namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The value arithmetic shared by circular and linear scales; it touches no WPF type. On a
    /// logarithmic scale every step is taken on the exponent: with base 10, minimum 1, maximum 1000
    /// and interval 1 the ticks are 1, 10, 100 and 1000, and 10 lies a third of the way along.
    /// </summary>
    internal static class TickMath
    {
        /// <summary>
        /// Where a value lies along the scale, from 0 at the minimum end to 1 at the maximum end
        /// (the other way round when reversed). Values beyond the range are held at its ends; an
        /// empty range, or a non-positive value on a logarithmic scale, gives the minimum end.
        /// </summary>
        public static double GetFraction(double value, double minimum, double maximum, bool isReversed, bool isLogarithmic, double logarithmicBase)
        {
            double min = ToAxis(minimum, isLogarithmic, logarithmicBase);
            double max = ToAxis(maximum, isLogarithmic, logarithmicBase);
            double v = ToAxis(value, isLogarithmic, logarithmicBase);
            double fraction = (max > min && !double.IsNaN(v)) ? (v - min) / (max - min) : 0;
            fraction = Math.Max(0, Math.Min(1, fraction));
            return isReversed ? 1 - fraction : fraction;
        }

        /// <summary>
        /// The value lying at a fraction of the scale; the inverse of GetFraction inside the range.
        /// </summary>
        public static double GetValue(double fraction, double minimum, double maximum, bool isReversed, bool isLogarithmic, double logarithmicBase)
        {
            if (isReversed)
            {
                fraction = 1 - fraction;
            }

            double min = ToAxis(minimum, isLogarithmic, logarithmicBase);
            double max = ToAxis(maximum, isLogarithmic, logarithmicBase);
            return FromAxis(min + fraction * (max - min), isLogarithmic, logarithmicBase);
        }

        /// <summary>
        /// The tick values, in ascending order, that lie every interval from the origin between
        /// start and end (NaN meaning minimum and maximum), clipped to the range. Values in
        /// skipValues are left out, and so are values lying on excludeInterval (the major interval,
        /// when minor ticks are asked for; NaN to exclude nothing). The minimum and maximum ends are
        /// shown by their TickVisibility: Always adds them even off the interval, Never drops them,
        /// OnInterval keeps them only when they lie on the interval.
        /// </summary>
        public static List<double> GetTickValues(
            double minimum, double maximum, double interval, IntervalOrigin origin,
            bool isLogarithmic, double logarithmicBase,
            double start, double end, IList<double> skipValues, double excludeInterval,
            TickVisibility minimumTickVisibility, TickVisibility maximumTickVisibility)
        {
            List<double> values = new List<double>();
            double min = ToAxis(minimum, isLogarithmic, logarithmicBase);
            double max = ToAxis(maximum, isLogarithmic, logarithmicBase);
            if (double.IsNaN(min) || double.IsNaN(max) || max < min || !(interval > 0))
            {
                return values;
            }

            double from = double.IsNaN(start) ? min : Math.Max(min, ToAxis(start, isLogarithmic, logarithmicBase));
            double to = double.IsNaN(end) ? max : Math.Min(max, ToAxis(end, isLogarithmic, logarithmicBase));
            double o = origin == IntervalOrigin.Minimum ? min : (origin == IntervalOrigin.Maximum ? max : 0);
            double tolerance = interval * 1e-9;

            List<double> axis = new List<double>();
            for (double k = Math.Ceiling((from - o) / interval - 1e-9); o + k * interval <= to + tolerance; k++)
            {
                axis.Add(Snap(o + k * interval, tolerance));
            }

            AddOrRemoveEnd(axis, min, from, minimumTickVisibility, tolerance, true);
            AddOrRemoveEnd(axis, max, to, maximumTickVisibility, tolerance, false);

            foreach (double a in axis)
            {
                if (!double.IsNaN(excludeInterval) && excludeInterval > 0 && IsOnInterval(a, o, excludeInterval))
                {
                    continue;
                }

                double value = FromAxis(a, isLogarithmic, logarithmicBase);
                if (!Contains(skipValues, value))
                {
                    values.Add(value);
                }
            }

            return values;
        }

        private static void AddOrRemoveEnd(List<double> axis, double endValue, double limit, TickVisibility visibility, double tolerance, bool atStart)
        {
            // An end outside the asked start/end stretch is never added.
            bool inStretch = Math.Abs(endValue - limit) <= tolerance;
            int index = axis.FindIndex(a => Math.Abs(a - endValue) <= tolerance);
            if (visibility == TickVisibility.Never && index >= 0)
            {
                axis.RemoveAt(index);
            }
            else if (visibility == TickVisibility.Always && index < 0 && inStretch)
            {
                axis.Insert(atStart ? 0 : axis.Count, endValue);
            }
        }

        private static bool IsOnInterval(double a, double origin, double interval)
        {
            double steps = (a - origin) / interval;
            return Math.Abs(steps - Math.Round(steps)) < 1e-6;
        }

        private static bool Contains(IList<double> values, double value)
        {
            if (values == null)
            {
                return false;
            }

            foreach (double v in values)
            {
                if (Math.Abs(v - value) <= 1e-9 * Math.Max(1, Math.Abs(value)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the rounding noise of repeated additions, so 0.1 * 3 gives 0.3.
        /// </summary>
        private static double Snap(double value, double tolerance)
        {
            double rounded = Math.Round(value, 10);
            return Math.Abs(rounded - value) <= tolerance ? rounded : value;
        }

        private static double ToAxis(double value, bool isLogarithmic, double logarithmicBase)
        {
            if (!isLogarithmic || double.IsNaN(value))
            {
                return value;
            }

            return value > 0 ? Math.Log(value, logarithmicBase) : double.NaN;
        }

        private static double FromAxis(double axis, bool isLogarithmic, double logarithmicBase)
        {
            return isLogarithmic ? Snap(Math.Pow(logarithmicBase, axis), Math.Abs(Math.Pow(logarithmicBase, axis)) * 1e-12) : axis;
        }
    }
}
