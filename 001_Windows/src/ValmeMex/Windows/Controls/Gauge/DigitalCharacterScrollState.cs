/*
 * Names digital character scroll states; the zero default is Left, not None.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum DigitalCharacterScrollState : int
    {
        Left = 0,
        None = 1,
        Right = 2
    }
}
