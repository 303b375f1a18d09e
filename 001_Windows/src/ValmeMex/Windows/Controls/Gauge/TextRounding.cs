/*
 * Names text rounding modes Ceiling, Floor and NoRounding; Ceiling is the zero default.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum TextRounding : int
    {
        Ceiling = 0,
        Floor = 1,
        NoRounding = 2
    }
}
