namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System;

    /// <summary>
    /// The digit arithmetic of the rolling AnalogPanel; it touches no WPF type.
    /// </summary>
    internal static class RollingMath
    {
        /// <summary>
        /// Splits a value over characters counted from the right, each turning through its own
        /// number of steps, like an odometer. A negative value wraps as an odometer run backwards:
        /// -1 on two wheels of 10 gives 9, 9.
        /// </summary>
        public static int[] SplitValue(int value, int[] steps)
        {
            int[] digits = new int[steps.Length];
            long rest = value;
            for (int i = steps.Length - 1; i >= 0; i--)
            {
                int radix = Math.Max(steps[i], 1);
                int digit = (int)(((rest % radix) + radix) % radix);
                digits[i] = digit;
                rest = (rest - digit) / radix;
            }

            return digits;
        }

        /// <summary>
        /// The signed number of steps a wheel of radix steps turns from one step to another:
        /// BackAndForth goes the direct way, Increase always forward and Decrease always backward,
        /// through the wrap. Example: 8 to 2 of 10 is -6, +4 and -6.
        /// </summary>
        public static int GetRollDistance(int from, int to, int radix, RollingAnalogCharacterRollingMethod method)
        {
            int forward = (((to - from) % radix) + radix) % radix;
            switch (method)
            {
                case RollingAnalogCharacterRollingMethod.Increase:
                    return forward;
                case RollingAnalogCharacterRollingMethod.Decrease:
                    return forward == 0 ? 0 : forward - radix;
                default:
                    return to - from;
            }
        }
    }
}
