/*
 * Builds a thick half-ring whose outer arc spans the half of a circle named by Side, with an inner
 * arc at a quarter of the radius. The constructors only store center, radius and side.
 * GenerateGeometry reads them on every call, so changing a property and regenerating gives the new
 * shape.
 */
using System.Windows;
using System.Windows.Media;

internal sealed class ArcBadge : ShapeBase
{
    private Point center;
    private PointerSide side;
    private double radius;

    public ArcBadge(Point pt, double radius) : this(pt, radius, PointerSide.Top) { }

    public ArcBadge(Point pt, double radius, PointerSide side)
    {
        this.Center = pt;
        this.Radius = radius;
        this.Side = side;
    }

    public Point Center
    {
        get { return center; }
        set { center = value; }
    }

    public PointerSide Side
    {
        get { return side; }
        set { side = value; }
    }

    public override Geometry GenerateGeometry()
    {
        double outerRadius = Radius;
        double innerRadius = outerRadius / 4;
        double angleStart = 0, angleEnd = 0, angleInStart = 0, angleInEnd = 0;

        // Each case gives the outer arc's ends and then, running back, the inner arc's ends pulled
        // 10 degrees in from each side; for Top, and any other value, the outer arc goes from 180
        // to 0 through 270, the top of the circle, and the inner one from 350 to 190.
        switch (Side)
        {
            case PointerSide.Left:
                angleStart = 90; 
                angleEnd = 270; 
                angleInStart = 260; 
                angleInEnd = 100;
                break;
            case PointerSide.Right:
                angleStart = 270;
                angleEnd = 90;
                angleInStart = 80; 
                angleInEnd = 280;
                break;
            case PointerSide.Bottom:
                angleStart = 0;
                angleEnd = 180;
                angleInStart = 170; 
                angleInEnd = 10;
                break;
            default:
                angleStart = 180; 
                angleEnd = 0;
                angleInStart = 350; 
                angleInEnd = 190;
                break;
        }

        // ArcSegment takes radii, not diameters, so each size repeats its radius; a radius of 40
        // gives an inner radius of 10.
        Size outerSize = new Size(outerRadius, outerRadius);
        Size innerSize = new Size(innerRadius, innerRadius);
        
        PathFigure pathFigure = new PathFigure();
        pathFigure.StartPoint = AngleMath.PointOnCircle(Center, outerRadius, angleStart);
        // The outer arc always covers 180 degrees clockwise, so the large-arc flag plays no part.
        // The inner arc runs back counterclockwise over the same half, and its 160 degrees needs
        // the small-arc flag.
        pathFigure.Segments.Add(new ArcSegment(AngleMath.PointOnCircle(Center, outerRadius, angleEnd), outerSize, 0, true, SweepDirection.Clockwise, true));
        // Joins the outer arc's end to the inner arc's start, so the ends of the band slant inward
        // instead of running along a radius.
        pathFigure.Segments.Add(new LineSegment(AngleMath.PointOnCircle(Center, innerRadius, angleInStart), true));
        pathFigure.Segments.Add(new ArcSegment(AngleMath.PointOnCircle(Center, innerRadius, angleInEnd), innerSize, 0, false, SweepDirection.Counterclockwise, true));
        pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
        pathFigure.IsClosed = true;

        PathGeometry pathGeometry = new PathGeometry();
        pathGeometry.Figures.Add(pathFigure);

        return pathGeometry;
    }

    public double Radius
    {
        get { return radius; }
        set { radius = value; }
    }
}
