/*
 * Names frame styles for rectangular gauges. None is the last value, 7, so the zero default is
 * RoundedRectangleDarkerGradient.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum RectangularFrameType : int
    {
        RoundedRectangleDarkerGradient = 0,
        RoundedRectangleLightGradient = 1,
        RoundedRectangleThinRim = 2,
        ClippedRectangle = 3,
        RectangleGradient = 4,
        RoundedSideThinRim = 5,
        RoundedSideThickRim = 6,
        None = 7
    }
}
