/*
 * Names rolling directions: two diagonals, Horizontal and Vertical. DiagonalTopLeft is the
 * default.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum RollingAnalogCharacterRollingDirection : int
    {
        DiagonalTopLeft = 0,
        DiagonalTopRight = 1,
        Horizontal = 2,
        Vertical = 3
    }
}
