/*
 * Names scale placements: Inside (the zero default), Outside and Overlay.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum ScalePlacement : int
    {
        Inside = 0,
        Outside = 1,
        Overlay = 2
    }
}
