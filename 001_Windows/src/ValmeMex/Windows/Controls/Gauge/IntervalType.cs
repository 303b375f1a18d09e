/*
 * Names the interval types Auto, Linear and Logarithmic; Auto is the zero default.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum IntervalType : int
    {
        Auto = 0,
        Linear = 1,
        Logarithmic = 2
    }
}
