/*
 * Names pointer direction choices for circular gauges; the zero default is CounterClockwise.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum CircularPointerDirection : int
    {
        CounterClockwise = 0,
        Clockwise = 1,
        Normal = 2,
        ShortestDistance = 3
    }
}
