/*
 * Checks splitting a value over counter wheels, most significant first, and the distance a wheel
 * rolls under each rolling method.
 */
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using Xunit;

namespace ValmeMex.Tests
{
    public class RollingMathTests
    {
        [Fact]
        public void SplitValueAndRollDistance_FollowWheelsAndMethod()
        {
            // A wheel of 6 carries every 6 (1359 = ((2 * 10 + 2) * 6 + 3) * 10 + 9); below zero wraps.
            Assert.Equal(new[] { 2, 2, 3, 9 }, RollingMath.SplitValue(1359, new[] { 10, 10, 6, 10 }));
            Assert.Equal(new[] { 9, 9 }, RollingMath.SplitValue(-1, new[] { 10, 10 }));
            // From 8 to 2 on a ten-position wheel, BackAndForth moves straight down 6 and Increase
            // goes up through 9 and 0 for 4; Decrease from 2 to 4 goes down through 0 for 8.
            Assert.Equal(-6, RollingMath.GetRollDistance(8, 2, 10, RollingAnalogCharacterRollingMethod.BackAndForth));
            Assert.Equal(4, RollingMath.GetRollDistance(8, 2, 10, RollingAnalogCharacterRollingMethod.Increase));
            Assert.Equal(-8, RollingMath.GetRollDistance(2, 4, 10, RollingAnalogCharacterRollingMethod.Decrease));
            Assert.Equal(0, RollingMath.GetRollDistance(3, 3, 10, RollingAnalogCharacterRollingMethod.Decrease));
        }
    }
}
