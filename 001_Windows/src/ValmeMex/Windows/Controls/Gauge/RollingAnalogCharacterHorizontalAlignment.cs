/*
 * Names horizontal alignment for rolling analog characters; Center is the zero default.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum RollingAnalogCharacterHorizontalAlignment : int
    {
        Center = 0,
        Left = 1,
        Right = 2
    }
}
