/*
 * Names vertical alignment for rolling analog characters; Bottom, not Center, is the zero default.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum RollingAnalogCharacterVerticalAlignment : int
    {
        Bottom = 0,
        Center = 1,
        Top = 2
    }
}
