/*
 * Builds a triangle or a trapezoid that narrows toward the Side edge of a rectangle. Bounds comes
 * from the caller or from the square inscribed in a circle of radius circleSize. GenerateGeometry
 * rebuilds the outline from Bounds, Style and Side on every call. Sharp draws a point at the
 * middle of the Side edge, and any other style cuts that point flat.
 */
using System.Windows;
using System.Windows.Media;

internal sealed class SidedCallout : ShapeBase
{
    private PointerSide side;
    private Rect bounds;
    private Bluntness style;

    public SidedCallout(Rect rect, Bluntness style, PointerSide side)
    {
        Bounds = rect;
        Style = style;
        Side = side;
    }

    /// <summary>
    /// As in ArrowTab, 225 and 45 degrees give the upper-left and lower-right corners, so the
    /// rectangle is a square whose side is circleSize times the square root of 2.
    /// </summary>
    public SidedCallout(Point ptCenter, double circleSize, Bluntness style, PointerSide side)
    {
        var ptTopLeft = AngleMath.PointOnCircle(ptCenter, circleSize, 225);
        var ptBottomRight = AngleMath.PointOnCircle(ptCenter, circleSize, 45);
        Bounds = new Rect(ptTopLeft, ptBottomRight);

        Style = style;
        Side = side;
    }

    public PointerSide Side
    {
        get { return side; }
        set { side = value; }
    }

    public override Geometry GenerateGeometry()
    {
        var rect = Bounds;
        var pathFigure = new PathFigure();

        // Any style other than Sharp takes the blunt branch.
        if (Bluntness.Sharp == Style)
        {
            // Sharp: the apex is the middle of the Side edge and the base is the whole opposite
            // edge, so a 100 by 100 Bounds at the origin with Top gives (50, 0), (0, 100), (100,
            // 100).
            switch (Side)
            {
                case PointerSide.Top:
                    pathFigure.StartPoint = new System.Windows.Point(rect.Left + rect.Width / 2, rect.Top);
                    pathFigure.Segments.Add(new LineSegment(rect.BottomLeft, true));
                    pathFigure.Segments.Add(new LineSegment(rect.BottomRight, true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                    break;
                case PointerSide.Bottom:
                    pathFigure.StartPoint = new System.Windows.Point(rect.Left + rect.Width / 2, rect.Bottom);
                    pathFigure.Segments.Add(new LineSegment(rect.TopRight, true));
                    pathFigure.Segments.Add(new LineSegment(rect.TopLeft, true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                    break;
                // Left and Right put the apex on a vertical edge at half the height and take the
                // base from the far vertical edge.
                case PointerSide.Left:
                    pathFigure.StartPoint = new System.Windows.Point(rect.Left, rect.Top + rect.Height / 2);
                    pathFigure.Segments.Add(new LineSegment(rect.BottomRight, true));
                    pathFigure.Segments.Add(new LineSegment(rect.TopRight, true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                    break;
                case PointerSide.Right:
                    pathFigure.StartPoint = new System.Windows.Point(rect.Right, rect.Top + rect.Height / 2);
                    pathFigure.Segments.Add(new LineSegment(rect.TopLeft, true));
                    pathFigure.Segments.Add(new LineSegment(rect.BottomLeft, true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                    break;
                // An unknown Side adds no segments in either style and leaves an empty figure.
                default: break;
            }
        }
        else
        {
            // Blunt: the Side edge keeps only its middle 40%, from 0.3 to 0.7 of its length, and
            // joins the full opposite edge; with the same 100 by 100 Bounds, Top gives (30, 0),
            // (70, 0), (100, 100), (0, 100).
            switch (Side)
            {
                case PointerSide.Top:
                    pathFigure.StartPoint = new System.Windows.Point(rect.Left + rect.Width * 0.3, rect.Top);
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + rect.Width * 0.7, rect.Top), true));
                    pathFigure.Segments.Add(new LineSegment(rect.BottomRight, true));
                    pathFigure.Segments.Add(new LineSegment(rect.BottomLeft, true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                    break;
                case PointerSide.Bottom:
                    pathFigure.StartPoint = new System.Windows.Point(rect.Left + rect.Width * 0.7, rect.Bottom);
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + rect.Width * 0.3, rect.Bottom), true));
                    pathFigure.Segments.Add(new LineSegment(rect.TopLeft, true));
                    pathFigure.Segments.Add(new LineSegment(rect.TopRight, true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                    break;
                // On the vertical sides the cut runs along the height, so Left goes from 70% down
                // to 30% down the left edge before crossing to the right corners.
                case PointerSide.Left:
                    pathFigure.StartPoint = new System.Windows.Point(rect.Left, rect.Top + rect.Height * 0.7);
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left, rect.Top + rect.Height * 0.3), true));
                    pathFigure.Segments.Add(new LineSegment(rect.TopRight, true));
                    pathFigure.Segments.Add(new LineSegment(rect.BottomRight, true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                    break;
                // Right starts 30% down the right edge and ends at the left corners, the mirror of
                // Left.
                case PointerSide.Right:
                    pathFigure.StartPoint = new System.Windows.Point(rect.Right, rect.Top + rect.Height * 0.3);
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right, rect.Top + rect.Height * 0.7), true));
                    pathFigure.Segments.Add(new LineSegment(rect.BottomLeft, true));
                    pathFigure.Segments.Add(new LineSegment(rect.TopLeft, true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                    break;
                default: break;
            }
        }

        // Every branch already returns to its start with a line, so closing adds no extra edge.
        pathFigure.IsClosed = true;

        var pathGeometry = new PathGeometry();
        pathGeometry.Figures.Add(pathFigure);

        return pathGeometry;
    }

    public Rect Bounds
    {
        get { return bounds; }
        set { bounds = value; }
    }

    public Bluntness Style
    {
        get { return style; }
        set { style = value; }
    }
}
