/*
 * Names unit kinds. With no zero member, a zeroed UnitType marks an empty Unit.
 */
namespace ValmeMex.Windows
{
    public enum UnitType
    {
        Pixel = 1,
        Percentage = 2
    }
}
