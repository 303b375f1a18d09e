/*
 * Names needle shapes. The seven basic shapes at 0 to 6 each have a Pivot counterpart at 7 to 13,
 * in the same order, followed by Knob and custom image or geometry.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum PointerNeedleType : int
    {
        Rectangle = 0,
        RoundedRectangle = 1,
        SwordBlunt = 2,
        SwordSharp = 3,
        Teardrop = 4,
        TriangleBlunt = 5,
        TriangleSharp = 6,
        PivotRectangle = 7,
        PivotRoundedRectangle = 8,
        PivotSwordBlunt = 9,
        PivotSwordSharp = 10,
        PivotTeardrop = 11,
        PivotTriangleBlunt = 12,
        PivotTriangleSharp = 13,
        Knob = 14,
        CustomImage = 15,
        CustomGeometry = 16
    }
}
