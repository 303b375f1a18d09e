/*
 * Names when ticks show: Always (the zero default), Never or OnInterval.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum TickVisibility : int
    {
        Always = 0,
        Never = 1,
        OnInterval = 2
    }
}
