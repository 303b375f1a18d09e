/*
 * Builds a band between two concentric circles, cut to the sweep that starts at StartAngle and
 * runs toward increasing angle. GenerateGeometry reads all five properties on every call. It
 * switches to a full ring when the sweep folds to zero.
 */
using System;
using System.Windows;
using System.Windows.Media;

internal sealed class RingSector : ShapeBase
{
    private Point center;
    private double outerRadius;
    private double thickness;
    private double startAngle;
    private double sweepAngle;

    public RingSector(Point pt, double outerRadius, double thickness, double startAngle, double sweepAngle)
    {
        this.Center = pt;
        this.OuterRadius = outerRadius;
        this.Thickness = thickness;
        this.StartAngle = startAngle;
        this.SweepAngle = sweepAngle;
    }

    public Point Center
    {
        get { return center; }
        set { center = value; }
    }

    public override Geometry GenerateGeometry()
    {
        // Normalizing turns a negative sweep into its complement: start 0 with sweep -90 becomes a
        // 270-degree sweep in the increasing direction.
        double angleSweep = AngleMath.NormalizeAngle(SweepAngle);
        double radiusOut = OuterRadius;
        // A thickness at or above the outer radius clamps the inner radius to 0, giving a pie
        // slice; outer 50 with thickness 20 gives inner 30.
        double radiusIn = Math.Max(radiusOut - Thickness, 0);

        // Sweeps of 0, 360 or 720 all land here, and the group's default even-odd fill leaves the
        // inner circle as a hole.
        if (0 == angleSweep)
        {
            GeometryGroup ggroup = new GeometryGroup();
            ggroup.Children.Add(new EllipseGeometry(Center, radiusOut, radiusOut));
            ggroup.Children.Add(new EllipseGeometry(Center, radiusIn, radiusIn));

            return ggroup;
        }
        double angleStart = AngleMath.NormalizeAngle(StartAngle);
        double angleEnd = AngleMath.NormalizeAngle(angleStart + angleSweep);
        Size outerSize = new Size(radiusOut, radiusOut);
        Size innerSize = new Size(radiusIn, radiusIn);

        PathFigure pathFigure = new PathFigure();
        pathFigure.StartPoint = AngleMath.PointOnCircle(Center, radiusOut, angleStart);
        // The large-arc flag follows the sweep, so arcs over 180 degrees take the long way between
        // the same end points; the inner arc runs back counterclockwise over the same span.
        pathFigure.Segments.Add(new ArcSegment(AngleMath.PointOnCircle(Center, radiusOut, angleEnd), outerSize, 0, angleSweep >= 180, SweepDirection.Clockwise, true));
        pathFigure.Segments.Add(new LineSegment(AngleMath.PointOnCircle(Center, radiusIn, angleEnd), true));
        pathFigure.Segments.Add(new ArcSegment(AngleMath.PointOnCircle(Center, radiusIn, angleStart), innerSize, 0, angleSweep >= 180, SweepDirection.Counterclockwise, true));
        pathFigure.Segments.Add(new LineSegment(AngleMath.PointOnCircle(Center, radiusOut, angleStart), true));
        pathFigure.IsClosed = true;

        PathGeometry pathGeometry = new PathGeometry();
        pathGeometry.Figures.Add(pathFigure);

        return pathGeometry;
    }

    public double OuterRadius
    {
        get { return outerRadius; }
        set { outerRadius = value; }
    }

    public double Thickness
    {
        get { return thickness; }
        set { thickness = value; }
    }

    public double StartAngle
    {
        get { return startAngle; }
        set { startAngle = value; }
    }

    public double SweepAngle
    {
        get { return sweepAngle; }
        set { sweepAngle = value; }
    }
}
