/*
 * Builds a closed diamond geometry whose four corners sit at the midpoints of the sides of a
 * stored rectangle. The bounds come from the constructor or SetBounds and are read again on every
 * GenerateGeometry call, so a later bounds change only affects geometry built after it.
 */
using System.Windows;
using System.Windows.Media;

sealed class DiamondShape : ShapeBase
{
    Rect bounds;

    public DiamondShape() { }
    public DiamondShape(Rect bounds) { this.SetBounds(bounds); }

    public override Geometry GenerateGeometry()
    {
        Rect bounds = GetBounds();
        PathFigure pathFigure = new PathFigure();
        // The figure starts at top-center and runs right, bottom, then left midpoint. For example,
        // bounds (0,0,10,20) give (5,0), (10,10), (5,20), (0,10).
        pathFigure.StartPoint = new Point(bounds.Left + bounds.Width / 2, bounds.Top);
        pathFigure.Segments.Add(new LineSegment(new Point(bounds.Right, bounds.Top + bounds.Height / 2), true));
        pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left + bounds.Width / 2, bounds.Bottom), true));
        pathFigure.Segments.Add(new LineSegment(new Point(bounds.Left, bounds.Top + bounds.Height / 2), true));
        pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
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
