/*
 * Names the rolling methods BackAndForth (the zero default), Decrease and Increase.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum RollingAnalogCharacterRollingMethod : int
    {
        BackAndForth = 0,
        Decrease = 1,
        Increase = 2
    }
}
