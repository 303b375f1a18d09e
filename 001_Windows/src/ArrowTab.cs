/*
 * Builds a seven-point block arrow inside a square and points it toward Side. The constructor fits
 * the square inside a circle of radius circleSize around the center. GenerateGeometry rebuilds the
 * outline from Bounds and Side on every call, so either can be changed before regenerating. In
 * each direction the head takes 40% of the square's depth along the arrow and its full width
 * across it, and the shaft covers the middle half.
 */
using System.Windows;
using System.Windows.Media;

internal sealed class ArrowTab : ShapeBase
{
    private PointerSide side;
    private Rect bounds;

    /// <summary>
    /// Points at 225 and 45 degrees are the upper-left and lower-right corners of the square
    /// inscribed in the circle: center (50, 50) with circleSize 20 gives corners near (35.86,
    /// 35.86) and (64.14, 64.14), a square whose side is 20 times the square root of 2, about
    /// 28.28.
    /// </summary>
    public ArrowTab(Point ptCenter, double circleSize, PointerSide side)
    {
        var ptTopLeft = AngleMath.PointOnCircle(ptCenter, circleSize, 225);
        var ptBottomRight = AngleMath.PointOnCircle(ptCenter, circleSize, 45);
        Bounds = new Rect(ptTopLeft, ptBottomRight);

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

        switch (Side)
        {
            // Tip at the top middle, head base at 40% of the height, shaft down to the bottom
            // edge: for a 100 by 100 square at the origin the points run (50, 0), (100, 40), (75,
            // 40), (75, 100), (25, 100), (25, 40), (0, 40).
            case PointerSide.Top:
                {
                    double offsetIn = rect.Height * 0.4;
                    pathFigure.StartPoint = new System.Windows.Point(rect.Left + rect.Width / 2, rect.Top);
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right, rect.Top + offsetIn), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right - rect.Width / 4, rect.Top + offsetIn), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right - rect.Width / 4, rect.Bottom), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + rect.Width / 4, rect.Bottom), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + rect.Width / 4, rect.Top + offsetIn), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left, rect.Top + offsetIn), true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                }

                break;
            // Mirror of Top: tip at the bottom middle, head base 40% up from the bottom edge,
            // shaft reaching the top edge.
            case PointerSide.Bottom:
                {
                    double offsetIn = rect.Height * 0.4;
                    pathFigure.StartPoint = new System.Windows.Point(rect.Left + rect.Width / 2, rect.Bottom);
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left, rect.Bottom - offsetIn), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + rect.Width / 4, rect.Bottom - offsetIn), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + rect.Width / 4, rect.Top), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right - rect.Width / 4, rect.Top), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right - rect.Width / 4, rect.Bottom - offsetIn), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right, rect.Bottom - offsetIn), true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                }

                break;
            // Same layout turned sideways: the head depth comes from the width, and the shaft
            // spans the middle half of the height out to the right edge.
            case PointerSide.Left:
                {
                    double offsetIn = rect.Width * 0.4;
                    pathFigure.StartPoint = new System.Windows.Point(rect.Left, rect.Top + rect.Height / 2);
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + offsetIn, rect.Top), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + offsetIn, rect.Top + rect.Height / 4), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right, rect.Top + rect.Height / 4), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right, rect.Bottom - rect.Height / 4), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + offsetIn, rect.Bottom - rect.Height / 4), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + offsetIn, rect.Bottom), true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                }

                break;
            // Mirror of Left, with the tip on the right edge and the shaft reaching the left edge.
            case PointerSide.Right:
                {
                    double offsetIn = rect.Width * 0.4;
                    pathFigure.StartPoint = new System.Windows.Point(rect.Right, rect.Top + rect.Height / 2);
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right - offsetIn, rect.Top), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right - offsetIn, rect.Top + rect.Height / 4), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left, rect.Top + rect.Height / 4), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left, rect.Bottom - rect.Height / 4), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right - offsetIn, rect.Bottom - rect.Height / 4), true));
                    pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right - offsetIn, rect.Bottom), true));
                    pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                }

                break;
            // Any other Side value adds no segments, so the figure is only a start point at the
            // origin and encloses nothing.
            default:
                break;
        }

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
}
