/*
 * Builds an octagon by cutting the corners off Bounds at a third of each side. The sized
 * constructor picks Bounds so that all eight vertices lie on a circle of radius circleSize. The
 * empty constructor leaves Bounds at its default until it is set.
 */
using System;
using System.Windows;
using System.Windows.Media;

internal sealed class OctagonShape : ShapeBase
{
    private Rect bounds;

    public OctagonShape()
    {

    }

    public OctagonShape(Point ptCenter, double circleSize)
    {
        // Each vertex sits a third of the half-size off an axis, at an angle of Atan(1/3), so the
        // half-size is circleSize times the cosine of that angle: circleSize 10 gives a half-size
        // of about 9.487 and a vertex at (9.487, 3.162), which lies 10 from the center.
        var ptCorner = AngleMath.PointOnCircle(new Point(0, 0), circleSize, Math.Atan(1.0 / 3) * (180 / Math.PI));
        double radius = ptCorner.X;

        Bounds = new Rect(ptCenter.X - radius, ptCenter.Y - radius, radius * 2, radius * 2);
    }

    public override Geometry GenerateGeometry()
    {
        Rect rect = Bounds;
        
        PathFigure pathFigure = new PathFigure();

        pathFigure.StartPoint = new System.Windows.Point(rect.Left + rect.Width / 3, rect.Top);
        pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right - rect.Width / 3, rect.Top), true));
        pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right, rect.Top + rect.Height / 3), true));
        pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right, rect.Bottom - rect.Height / 3), true));
        pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Right - rect.Width / 3, rect.Bottom), true));
        pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left + rect.Width / 3, rect.Bottom), true));
        pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left, rect.Bottom - rect.Height / 3), true));
        pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(rect.Left, rect.Top + rect.Height / 3), true));

        pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));

        pathFigure.IsClosed = true;

        PathGeometry pathGeometry = new PathGeometry();
        pathGeometry.Figures.Add(pathFigure);

        return pathGeometry;
    }

    public Rect Bounds
    {
        get { return bounds; }
        set { bounds = value; }
    }
}
