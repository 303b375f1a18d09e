/*
 * Checks MathHelper.Round against one or more cases per rounding mode, including negative values
 * and a tie.
 */
using ValmeMex.Windows.Controls;
using ValmeMex.Windows.Data;
using Xunit;

namespace ValmeMex.Tests
{
    public class MathHelperTests
    {
        /// <summary>
        /// ToOdd and ToEven pick the nearest odd or even whole number in the mode's direction: 2.7
        /// floors to odd 1, -2 floors to odd -3, and 3, halfway between 2 and 4, rounds to even 4.
        /// </summary>
        [Theory]
        [InlineData(RoundMode.None, 2.4, 2.4)]
        [InlineData(RoundMode.Floor, 2.7, 2)]
        [InlineData(RoundMode.FloorToEven, 3.2, 2)]
        [InlineData(RoundMode.FloorToOdd, 2.7, 1)]
        [InlineData(RoundMode.FloorToOdd, -2, -3)]
        [InlineData(RoundMode.Ceiling, 2.2, 3)]
        [InlineData(RoundMode.CeilingToEven, 2.2, 4)]
        [InlineData(RoundMode.CeilingToEven, -3, -2)]
        [InlineData(RoundMode.CeilingToOdd, 1.2, 3)]
        [InlineData(RoundMode.Round, 2.6, 3)]
        [InlineData(RoundMode.RoundToEven, 2.6, 2)]
        [InlineData(RoundMode.RoundToEven, 3, 4)]
        [InlineData(RoundMode.RoundToOdd, 1.6, 1)]
        [InlineData(RoundMode.RoundToOdd, 3.2, 3)]
        public void Round_FollowsItsMode(RoundMode mode, double value, double expected)
        {
            Assert.Equal(expected, MathHelper.Round(mode, value));
        }
    }
}
