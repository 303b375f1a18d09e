/*
 * Builds a closed outline that fills a bounding rectangle and narrows to a tip on one chosen side,
 * as a ShapeBase. Bounds, bluntness and side are plain fields, set by the constructors or setters
 * and read only when GenerateGeometry runs, so a change takes effect on the next call. A sharp tip
 * meets at the middle of the chosen side, giving five vertices. Any other bluntness leaves a flat
 * tip from 30% to 70% of that side, giving six. The slanted taper spans 20% of the rectangle's
 * extent toward the tip.
 */
using System.Windows;
using System.Windows.Media;

internal sealed class PointerShapeGeometry : ShapeBase
{
    private PointerSide _side;
    private Rect _bounds;
    private Bluntness _kind;

    /// <summary>
    /// Stores the rectangle as given; nothing checks that it is non-empty.
    /// </summary>
    public PointerShapeGeometry(Rect rect, Bluntness kind, PointerSide side)
    {
        SetBounds(rect);
        SetKind(kind);
        SetSide(side);
    }

    /// <summary>
    /// The bounds are the rectangle spanned by the points PointOnCircle gives at 225 and 45
    /// degrees, half a turn apart. Rect(Point, Point) orders the corners itself, so it does not
    /// matter which point lands top-left.
    /// </summary>
    public PointerShapeGeometry(Point center, double radius, Bluntness kind, PointerSide side)
    {
        var topLeft = AngleMath.PointOnCircle(center, radius, 225d);
        var bottomRight = AngleMath.PointOnCircle(center, radius, 45d);
        SetBounds(new Rect(topLeft, bottomRight));
        SetKind(kind);
        SetSide(side);
    }

    public PointerSide GetSide()
    {
        return _side;
    }

    public void SetSide(PointerSide side)
    {
        _side = side;
    }

    public override Geometry GenerateGeometry()
    {
        var rect = GetBounds();
        var figure = new PathFigure();

        if (GetKind() == Bluntness.Sharp)
        {
            // If the side matches none of the four values, no segments are added, and the result
            // holds a figure with only its default start point.
            var side = GetSide();
            if (side == PointerSide.Top)
            {
                // Sharp example with rect (0,0,100,50) and side Top: height is 10, so the path
                // runs (50,0), (100,10), (100,50), (0,50), (0,10) and back to (50,0).
                var height = rect.Height * 0.2;
                figure.StartPoint = new Point(rect.Left + rect.Width / 2, rect.Top);
                figure.Segments.Add(new LineSegment(new Point(rect.Right, rect.Top + height), true));
                figure.Segments.Add(new LineSegment(rect.BottomRight, true));
                figure.Segments.Add(new LineSegment(rect.BottomLeft, true));
                figure.Segments.Add(new LineSegment(new Point(rect.Left, rect.Top + height), true));
                figure.Segments.Add(new LineSegment(figure.StartPoint, true));
            }
            else if (side == PointerSide.Bottom)
            {
                var height = rect.Height * 0.2;
                // Bottom mirrors Top vertically: the tip is at the middle of the bottom edge, and
                // the taper rises 20% of the height from it.
                figure.StartPoint = new Point(rect.Left + rect.Width / 2, rect.Bottom);
                figure.Segments.Add(new LineSegment(new Point(rect.Left, rect.Bottom - height), true));
                figure.Segments.Add(new LineSegment(rect.TopLeft, true));
                figure.Segments.Add(new LineSegment(rect.TopRight, true));
                figure.Segments.Add(new LineSegment(new Point(rect.Right, rect.Bottom - height), true));
                figure.Segments.Add(new LineSegment(figure.StartPoint, true));
            }
            else if (side == PointerSide.Left)
            {
                // For Left and Right the taper is 20% of the width. Rect (0,0,100,50) with Left
                // gives (0,25), (20,0), (100,0), (100,50), (20,50).
                var width = rect.Width * 0.2;
                figure.StartPoint = new Point(rect.Left, rect.Top + rect.Height / 2);
                figure.Segments.Add(new LineSegment(new Point(rect.Left + width, rect.Top), true));
                figure.Segments.Add(new LineSegment(rect.TopRight, true));
                figure.Segments.Add(new LineSegment(rect.BottomRight, true));
                figure.Segments.Add(new LineSegment(new Point(rect.Left + width, rect.Bottom), true));
                figure.Segments.Add(new LineSegment(figure.StartPoint, true));
            }
            else if (side == PointerSide.Right)
            {
                var width = rect.Width * 0.2;
                figure.StartPoint = new Point(rect.Right, rect.Top + rect.Height / 2);
                figure.Segments.Add(new LineSegment(new Point(rect.Right - width, rect.Bottom), true));
                figure.Segments.Add(new LineSegment(rect.BottomLeft, true));
                figure.Segments.Add(new LineSegment(rect.TopLeft, true));
                figure.Segments.Add(new LineSegment(new Point(rect.Right - width, rect.Top), true));
                figure.Segments.Add(new LineSegment(figure.StartPoint, true));
            }
        }
        else
        {
            var side = GetSide();
            if (side == PointerSide.Top)
            {
                var height = rect.Height * 0.2;
                // Blunt example with the same rect and side Top: the flat tip runs from (30,0) to
                // (70,0), then (100,10), (100,50), (0,50), (0,10).
                figure.StartPoint = new Point(rect.Left + rect.Width * 0.3, rect.Top);
                figure.Segments.Add(new LineSegment(new Point(rect.Left + rect.Width * 0.7, rect.Top), true));
                figure.Segments.Add(new LineSegment(new Point(rect.Right, rect.Top + height), true));
                figure.Segments.Add(new LineSegment(rect.BottomRight, true));
                figure.Segments.Add(new LineSegment(rect.BottomLeft, true));
                figure.Segments.Add(new LineSegment(new Point(rect.Left, rect.Top + height), true));
                figure.Segments.Add(new LineSegment(figure.StartPoint, true));
            }
            else if (side == PointerSide.Bottom)
            {
                var height = rect.Height * 0.2;
                // Bottom starts at the 70% mark and runs right to left, so its flat tip spans the
                // same 30% to 70% as Top.
                figure.StartPoint = new Point(rect.Left + rect.Width * 0.7, rect.Bottom);
                figure.Segments.Add(new LineSegment(new Point(rect.Left + rect.Width * 0.3, rect.Bottom), true));
                figure.Segments.Add(new LineSegment(new Point(rect.Left, rect.Bottom - height), true));
                figure.Segments.Add(new LineSegment(rect.TopLeft, true));
                figure.Segments.Add(new LineSegment(rect.TopRight, true));
                figure.Segments.Add(new LineSegment(new Point(rect.Right, rect.Bottom - height), true));
                figure.Segments.Add(new LineSegment(figure.StartPoint, true));
            }
            else if (side == PointerSide.Left)
            {
                var width = rect.Width * 0.2;
                // Left and Right put the flat tip between 30% and 70% of the height, on the left
                // or right edge.
                figure.StartPoint = new Point(rect.Left, rect.Top + rect.Height * 0.7);
                figure.Segments.Add(new LineSegment(new Point(rect.Left, rect.Top + rect.Height * 0.3), true));
                figure.Segments.Add(new LineSegment(new Point(rect.Left + width, rect.Top), true));
                figure.Segments.Add(new LineSegment(rect.TopRight, true));
                figure.Segments.Add(new LineSegment(rect.BottomRight, true));
                figure.Segments.Add(new LineSegment(new Point(rect.Left + width, rect.Bottom), true));
                figure.Segments.Add(new LineSegment(figure.StartPoint, true));
            }
            else if (side == PointerSide.Right)
            {
                var width = rect.Width * 0.2;
                figure.StartPoint = new Point(rect.Right, rect.Top + rect.Height * 0.3);
                figure.Segments.Add(new LineSegment(new Point(rect.Right, rect.Top + rect.Height * 0.7), true));
                figure.Segments.Add(new LineSegment(new Point(rect.Right - width, rect.Bottom), true));
                figure.Segments.Add(new LineSegment(rect.BottomLeft, true));
                figure.Segments.Add(new LineSegment(rect.TopLeft, true));
                figure.Segments.Add(new LineSegment(new Point(rect.Right - width, rect.Top), true));
                figure.Segments.Add(new LineSegment(figure.StartPoint, true));
            }
        }

        // Closing the figure joins the last point to the start for stroking and filling.
        figure.IsClosed = true;

        var pathGeometry = new PathGeometry();
        pathGeometry.Figures.Add(figure);

        // A new PathGeometry is built on every call; nothing is cached.
        return pathGeometry;
    }

    public Rect GetBounds()
    {
        return _bounds;
    }

    public void SetBounds(Rect rect)
    {
        _bounds = rect;
    }

    public Bluntness GetKind()
    {
        return _kind;
    }

    public void SetKind(Bluntness kind)
    {
        _kind = kind;
    }
}
