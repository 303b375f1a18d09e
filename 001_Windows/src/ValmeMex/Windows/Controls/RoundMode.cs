/*
 * Names rounding modes: None, then Floor, Ceiling and Round, each either plain or to even or odd.
 */
namespace ValmeMex.Windows.Controls
{
    public enum RoundMode : int
    {
        None = 0,
        Floor = 1,
        FloorToEven = 2,
        FloorToOdd = 3,
        Ceiling = 4,
        CeilingToEven = 5,
        CeilingToOdd = 6,
        Round = 7,
        RoundToEven = 8,
        RoundToOdd = 9
    }
}
