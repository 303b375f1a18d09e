/*
 * Builds a closed teardrop-shaped pointer inside a stored rectangle, with its tip at the middle of
 * the side chosen by a PointerSide value. Bounds are given directly or derived from a circle's
 * center and radius. Both values live in fields that GenerateGeometry reads on every call. Each
 * shape is two straight edges from the tip plus a half-ellipse arc that fills the quarter of the
 * rectangle opposite the tip.
 */
using System.Windows;
using System.Windows.Media;

sealed class DirectionalPointer : ShapeBase
{
    PointerSide direction;
    Rect bounds;

    public DirectionalPointer(Rect bounds, PointerSide direction)
    {
        this.SetBounds(bounds);
        this.SetDirection(direction);
    }

    public DirectionalPointer(Point center, double radius, PointerSide direction)
    {
        // The points at 225 and 45 degrees on the circle become opposite corners; WPF's
        // Rect(Point, Point) accepts them in either order and spans both.
        Point firstCorner = AngleMath.PointOnCircle(center, radius, 225d);
        Point secondCorner = AngleMath.PointOnCircle(center, radius, 45d);
        this.SetBounds(new Rect(firstCorner, secondCorner));
        this.SetDirection(direction);
    }

    public PointerSide GetDirection()
    {
        return this.direction;
    }

    public void SetDirection(PointerSide value)
    {
        this.direction = value;
    }

    public override Geometry GenerateGeometry()
    {
        Rect bounds = GetBounds();
        PathFigure pathFigure = new PathFigure();

        // There is no default case, so a value outside the four named sides leaves the figure with
        // its default start point (0,0) and no segments.
        switch (GetDirection())
        {
            case PointerSide.Top:
                pathFigure.StartPoint = new Point(bounds.Left + bounds.Width / 2, bounds.Top);
                // For example, bounds (0,0,20,40) give a tip at (10,0), a line to (20,30), and an
                // arc with radii 10 by 10 to (0,30) that reaches the bottom edge at (10,40).
                pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right, bounds.Top + bounds.Height * 0.75), true));
                // The arc's radii are half the distance between its endpoints and the remaining
                // quarter of the height, so it forms a half-ellipse. Clockwise sweep with y
                // pointing down makes it bulge away from the tip in every case.
                pathFigure.Segments.Add(new ArcSegment(new Point(bounds.Left, bounds.Top + bounds.Height * 0.75), new Size(bounds.Width / 2, bounds.Height * 0.25), 0, true, SweepDirection.Clockwise, true));
                pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                break;

            case PointerSide.Bottom:
                pathFigure.StartPoint = new Point(bounds.Left + bounds.Width / 2, bounds.Bottom);
                // This mirrors Top: the tip is at bottom-center, and the arc runs from the left to
                // the right quarter-height points, bulging up to the top edge.
                pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left, bounds.Top + bounds.Height * 0.25), true));
                pathFigure.Segments.Add(new ArcSegment(new Point(bounds.Right, bounds.Top + bounds.Height * 0.25), new Size(bounds.Width / 2, bounds.Height * 0.25), 0, true, SweepDirection.Clockwise, true));
                pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                break;

            case PointerSide.Left:
                pathFigure.StartPoint = new Point(bounds.Left, bounds.Top + bounds.Height / 2);
                // The tip is at the left middle, and the arc runs down the three-quarter-width
                // line, bulging out to the right edge.
                pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + bounds.Width * 0.75, bounds.Top), true));
                pathFigure.Segments.Add(new ArcSegment(new Point(bounds.Left + bounds.Width * 0.75, bounds.Bottom), new Size(bounds.Width * 0.25, bounds.Height / 2), 0, true, SweepDirection.Clockwise, true));
                pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                break;

            case PointerSide.Right:
                // The tip is at the right middle, and the arc runs up the quarter-width line from
                // bottom to top, bulging out to the left edge.
                pathFigure.StartPoint = new Point(bounds.Right, bounds.Top + bounds.Height / 2);
                pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + bounds.Width * 0.25, bounds.Bottom), true));
                pathFigure.Segments.Add(new ArcSegment(new Point(bounds.Left + bounds.Width * 0.25, bounds.Top), new Size(bounds.Width * 0.25, bounds.Height / 2), 0, true, SweepDirection.Clockwise, true));
                pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
                break;
        }

        pathFigure.IsClosed = true;

        PathGeometry pathGeometry = new PathGeometry();
        pathGeometry.Figures.Add(pathFigure);

        return pathGeometry;
    }

    public Rect GetBounds()
    {
        return this.bounds;
    }

    public void SetBounds(Rect value)
    {
        this.bounds = value;
    }
}
