/*
 * Names nine reference points of a box: its center, four corners and four edge midpoints. The zero
 * default is Center.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum CoordinateOrigin : int
    {
        Center = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 3,
        BottomRight = 4,
        CenterTop = 5,
        CenterBottom = 6,
        MiddleLeft = 7,
        MiddleRight = 8
    }
}
