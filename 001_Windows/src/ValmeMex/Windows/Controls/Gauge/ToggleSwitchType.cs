/*
 * Names toggle switch styles: Circular (the zero default) or Flat.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum ToggleSwitchType : int
    {
        Circular = 0,
        Flat = 1
    }
}
