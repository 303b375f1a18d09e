/*
 * Names pointer cap styles: circle and gear caps in concave, convex, flat or shiny finishes, plus
 * a custom image or geometry.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum PointerCapType : int
    {
        CircleConcave = 0,
        CircleConvex = 1,
        CircleFlat = 2,
        CircleShiny = 3,
        GearConcave = 4,
        GearConvex = 5,
        GearFlat = 6,
        GearShiny = 7,
        CustomImage = 8,
        CustomGeometry = 9
    }
}
