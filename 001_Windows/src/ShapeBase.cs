/*
 * Lets shapes stand wherever a Geometry is expected, building a new one per conversion; null
 * converts to null.
 */
using System.Windows.Media;

internal abstract class ShapeBase
{
    public abstract Geometry GenerateGeometry();

    public static implicit operator Geometry(ShapeBase geo)
    {
        if (null == geo)
        {
            return null;
        }

        return geo.GenerateGeometry();
    }
}
