/*
 * Names tick mark shapes, from Diamond through TriangleSharp, plus custom image and custom
 * geometry options. Diamond is the zero default.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum TickMarkType : int
    {
        Diamond = 0,
        Ellipse = 1,
        Rectangle = 2,
        RoundedRectangle = 3,
        SwordBlunt = 4,
        SwordSharp = 5,
        TriangleBlunt = 6,
        TriangleSharp = 7,
        CustomImage = 8,
        CustomGeometry = 9
    }
}
