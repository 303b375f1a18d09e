/*
 * Names text orientations: Normal (the zero default), Rotated and RotatedAdjusted.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum TextOrientation : int
    {
        Normal = 0,
        Rotated = 1,
        RotatedAdjusted = 2
    }
}
