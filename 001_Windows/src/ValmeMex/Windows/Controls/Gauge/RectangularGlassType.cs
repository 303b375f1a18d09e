/*
 * Names rectangular glass shapes; the zero default is ClippedRectangle, not None.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum RectangularGlassType : int
    {
        ClippedRectangle = 0,
        None = 1,
        Rectangle = 2,
        RoundedRectangle = 3,
        RoundedSideRectangle = 4
    }
}
