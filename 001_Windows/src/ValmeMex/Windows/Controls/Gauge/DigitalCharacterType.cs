/*
 * Names digital character styles: 14- and 7-segment forms, and 5-by-7 dot matrices with ellipse or
 * rectangle dots.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum DigitalCharacterType : int
    {
        Segment14Normal = 0,
        Segment7Normal = 1,
        Segment7Trapezoid = 2,
        DotMatrix5By7Ellipse = 3,
        DotMatrix5By7Rectangle = 4
    }
}
