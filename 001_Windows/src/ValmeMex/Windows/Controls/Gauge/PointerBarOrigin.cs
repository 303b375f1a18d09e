/*
 * Names bar origins. Maximum is 1 and Zero is 2 here, the reverse of IntervalOrigin.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum PointerBarOrigin : int
    {
        Minimum = 0,
        Maximum = 1,
        Zero = 2
    }
}
