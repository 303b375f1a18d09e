/*
 * Names LED shapes, from basic figures such as Circle and Diamond to arrows, swords, teardrops and
 * triangles in four directions, plus a custom geometry option.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    public enum LedType : int
    {
        /// <summary>
        /// Values follow alphabetical name order, so directional shapes come in groups of four:
        /// Down, Left, Right, Up.
        /// </summary>
        ArrowDown = 0,
        ArrowLeft = 1,
        ArrowRight = 2,
        ArrowUp = 3,
        Circle = 4,
        ClippedRectangle = 5,
        CustomGeometry = 6,
        Diamond = 7,
        Fan = 8,
        Rectangle = 9,
        RoundedRectangle = 10,
        Semicircular = 11,
        SwordBluntDown = 12,
        SwordBluntLeft = 13,
        SwordBluntRight = 14,
        SwordBluntUp = 15,
        SwordSharpDown = 16,
        SwordSharpLeft = 17,
        SwordSharpRight = 18,
        SwordSharpUp = 19,
        TeardropDown = 20,
        TeardropLeft = 21,
        TeardropRight = 22,
        TeardropUp = 23,
        TriangleBluntDown = 24,
        TriangleBluntLeft = 25,
        TriangleBluntRight = 26,
        TriangleBluntUp = 27,
        TriangleSharpDown = 28,
        TriangleSharpLeft = 29,
        TriangleSharpRight = 30,
        TriangleSharpUp = 31
    }
}
