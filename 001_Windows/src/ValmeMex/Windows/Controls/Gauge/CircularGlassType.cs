/*
 * Names glass overlay shapes; the zero default is Circular, not None.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum CircularGlassType : int
    {
        Circular = 0,
        CircularGear = 1,
        Fan = 2,
        None = 3,
        Semicircular = 4
    }
}
