/*
 * Rounds a double by a RoundMode, with variants that force the result to an even or odd integer.
 * An unhandled mode returns the value unchanged.
 */
using System;
using ValmeMex.Windows.Controls;

namespace ValmeMex.Windows.Data
{
	public static class MathHelper
	{
		public static double Round(RoundMode mode, double value)
		{
			switch (mode)
			{
			// Ceiling 2.3 gives 3; CeilingToEven then gives 4. Ceiling 1.5 gives 2; CeilingToOdd
			// then gives 3. The Abs call handles negative odd values, because -3 % 2 is -1.
			case RoundMode.Ceiling:
			case RoundMode.CeilingToEven:
			case RoundMode.CeilingToOdd:
				value = Math.Ceiling(value);
				if (mode == RoundMode.CeilingToEven && Math.Abs(value % 2.0) == 1.0)
				{
					value += 1.0;
				}
				if (mode == RoundMode.CeilingToOdd && value % 2.0 == 0.0)
				{
					value += 1.0;
				}
				break;
			// Floor 2.7 gives 2; FloorToOdd then gives 1, and FloorToEven leaves 2.
			case RoundMode.Floor:
			case RoundMode.FloorToEven:
			case RoundMode.FloorToOdd:
				value = Math.Floor(value);
				if (mode == RoundMode.FloorToEven && Math.Abs(value % 2.0) == 1.0)
				{
					value -= 1.0;
				}
				if (mode == RoundMode.FloorToOdd && value % 2.0 == 0.0)
				{
					value -= 1.0;
				}
				break;
			case RoundMode.Round:
				value = Math.Round(value);
				break;
			// Math.Round rounds halves to even. A value of 3.4 rounds to odd 3, then moves up to 4
			// since 3 < 3.4. For 2.6 the result is 2. An exact odd integer such as 3 becomes 4.
			case RoundMode.RoundToEven:
			{
				double roundedValue = Math.Round(value);
				if (roundedValue % 2.0 == 0.0)
				{
					value = roundedValue;
				}
				else
				{
					value = ((value == roundedValue) ? (value + 1.0) : (roundedValue + ((roundedValue < value) ? 1.0 : -1.0)));
				}
				break;
			}
			// Works like RoundToEven with parity reversed: 2.4 rounds to 2, then moves down to 1.
			// Abs keeps negative odd results, such as -3, from being treated as even.
			case RoundMode.RoundToOdd:
			{
				double roundedValue = Math.Round(value);
				if (Math.Abs(roundedValue % 2.0) == 1.0)
				{
					value = roundedValue;
				}
				else
				{
					value = ((value == roundedValue) ? (value + 1.0) : (roundedValue + ((roundedValue < value) ? 1.0 : -1.0)));
				}
				break;
			}
			}
			return value;
		}
	}
}
