/*
 * Names background styles for rectangular gauges, including custom geometry, custom image and
 * None. The zero default is ClippedRectangle.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum RectangularBackgroundType : int
    {
        ClippedRectangle = 0,
        CustomBackgroundGeometry = 1,
        CustomBackgroundImage = 2,
        None = 3,
        RoundedRectangleDarkGradient = 4,
        RoundedRectangleLightGradient = 5,
        RoundedSide = 6
    }
}
