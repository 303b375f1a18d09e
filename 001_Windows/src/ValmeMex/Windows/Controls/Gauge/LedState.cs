/*
 * Names LED states; Blink is an alias of Blinking, and both equal 0.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum LedState : int
    {
        Blinking = 0,
        Blink = Blinking,
        Off = 1,
        On = 2
    }
}
