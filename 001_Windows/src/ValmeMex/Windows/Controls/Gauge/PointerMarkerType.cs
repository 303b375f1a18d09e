/*
 * Names pointer marker shapes, from single figures such as Circle and SwordSharp to custom image
 * or geometry. Three double-bar forms are appended at 11 to 13.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum PointerMarkerType : int
    {
        Circle = 0,
        Diamond = 1,
        Ellipse = 2,
        Rectangle = 3,
        RoundedRectangle = 4,
        SwordBlunt = 5,
        SwordSharp = 6,
        TriangleBlunt = 7,
        TriangleSharp = 8,
        CustomImage = 9,
        CustomGeometry = 10,
        DoubleCircleBar = 11,
        DoubleRectangleBar = 12,
        DoubleTriangleBar = 13
    }
}
