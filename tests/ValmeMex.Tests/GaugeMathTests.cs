/*
 * Checks the angle and tick helpers with worked cases: angle normalising, clockwise differences,
 * tick lists for each interval origin and end visibility, minor-tick filters, log scales, and
 * value-to-fraction mapping that must invert.
 */
using System.Linq;
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using Xunit;

namespace ValmeMex.Tests
{
    public class GaugeMathTests
    {
        [Theory]
        [InlineData(-90, 270)]
        [InlineData(720, 0)]
        [InlineData(365, 5)]
        public void NormalizeAngle_BringsIntoZeroTo360(double angle, double expected)
        {
            Assert.Equal(expected, AngleMath.NormalizeAngle(angle));
        }

        /// <summary>
        /// Clockwise from start to end: 350 to 10 wraps through 0 for 20, and -30 is the same angle
        /// as 330, so the difference is 0.
        /// </summary>
        [Theory]
        [InlineData(350, 10, 20)]
        [InlineData(10, 350, 340)]
        [InlineData(-30, 330, 0)]
        public void AngleDifference_IsClockwise(double start, double end, double expected)
        {
            Assert.Equal(expected, AngleMath.AngleDifference(start, end), 9);
        }

        /// <summary>
        /// Fixes the log base at 10 and leaves start, end and skip open by default, so each
        /// assertion names only what it changes.
        /// </summary>
        static double[] Ticks(double min, double max, double interval, IntervalOrigin origin, double exclude = double.NaN,
            TickVisibility minVis = TickVisibility.Always, TickVisibility maxVis = TickVisibility.Always,
            bool log = false, double start = double.NaN, double end = double.NaN, double[] skip = null)
        {
            return TickMath.GetTickValues(min, max, interval, origin, log, 10, start, end, skip, exclude, minVis, maxVis).ToArray();
        }

        [Fact]
        public void GetTickValues_FollowIntervalOriginEndsAndSkips()
        {
            Assert.Equal(new double[] { 0, 25, 50, 75, 100 }, Ticks(0, 100, 25, IntervalOrigin.Zero));
            // Counted from the minimum; Always adds the maximum off the interval, Never drops the minimum.
            Assert.Equal(new double[] { 45, 60 }, Ticks(15, 60, 30, IntervalOrigin.Minimum, minVis: TickVisibility.Never));
            // Counted down from the maximum 27: 27, 17, 7, -3; -3 lies on the interval so
            // OnInterval keeps it, and Never drops 27.
            Assert.Equal(new double[] { -3, 7, 17 }, Ticks(-3, 27, 10, IntervalOrigin.Maximum, minVis: TickVisibility.OnInterval, maxVis: TickVisibility.Never));
            // Compared exactly, so repeated steps of 0.1 must give 0.1, 0.2 and 0.3 with no
            // floating-point drift.
            Assert.Equal(new double[] { 0.1, 0.2, 0.3 }, Ticks(0, 0.3, 0.1, IntervalOrigin.Zero, minVis: TickVisibility.Never));
            // Minor ticks leave out the major positions; start, end and skip values narrow them.
            Assert.Equal(new double[] { 2, 4, 6, 8, 12 }, Ticks(0, 20, 2, IntervalOrigin.Zero, exclude: 10, end: 15, skip: new double[] { 14 }));
            Assert.Equal(new double[] { 1, 10, 100, 1000 }, Ticks(1, 1000, 1, IntervalOrigin.Zero, log: true));
            // A zero interval yields no ticks.
            Assert.Empty(Ticks(0, 100, 0, IntervalOrigin.Zero));
        }

        /// <summary>
        /// On the log row, 10 lies one decade into the three decades from 1 to 1000, so its
        /// fraction is 1/3.
        /// </summary>
        [Theory]
        [InlineData(25, 0, 100, false, false, 0.25)]
        [InlineData(25, 0, 100, true, false, 0.75)]
        [InlineData(150, 0, 100, false, false, 1)]
        [InlineData(10, 1, 1000, false, true, 1.0 / 3)]
        [InlineData(5, 10, 10, false, false, 0)]
        public void GetFraction_PlacesValueAndGetValueInvertsIt(double value, double min, double max, bool reversed, bool log, double expected)
        {
            double fraction = TickMath.GetFraction(value, min, max, reversed, log, 10);
            Assert.Equal(expected, fraction, 9);
            // A clamped value such as 150 and an empty range such as 10 to 10 cannot be mapped
            // back, so only the other rows check the inverse.
            if (max > min && value <= max)
            {
                Assert.Equal(value, TickMath.GetValue(fraction, min, max, reversed, log, 10), 9);
            }
        }
    }
}
