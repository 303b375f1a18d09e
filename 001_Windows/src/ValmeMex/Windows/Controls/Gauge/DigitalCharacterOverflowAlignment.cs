/*
 * Names the overflow alignment side, Left (the zero default) or Right.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum DigitalCharacterOverflowAlignment : int
    {
        Left = 0,
        Right = 1
    }
}
