/*
 * Names the interval origin choices Minimum (the zero default), Zero and Maximum.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum IntervalOrigin : int
    {
        Minimum = 0,
        Zero = 1,
        Maximum = 2
    }
}
