using System.Windows;
using System.Windows.Media;
using ValmeMex.Windows.Media;

/// <summary>
/// 扇形(環状線分)のジオメトリ。
/// </summary>
internal sealed class QuadrantArc
    : ShapeBase
{
    #region 非公開フィールド...

    private Point center;
    /// <summary>
    /// Rotated 90 degrees for each PointerSide in the switch in GenerateGeometry; any
    /// value other than Top, Right or Bottom is drawn as Left.
    /// </summary>
    private PointerSide startDirection = PointerSide.Left;
    private double radius;

    #endregion

    #region インスタンス化...

    /// <summary>
    /// <see cref="QuadrantArc"/> クラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="center">扇形の中心点を指定します。</param>
    /// <param name="radius">扇形の半径を指定します。</param>
    public QuadrantArc(Point center, double radius)
        : this(center, radius, PointerSide.Left)
    {
    }

    /// <summary>
    /// <see cref="QuadrantArc"/> クラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="center">扇形の中心点を指定します。</param>
    /// <param name="radius">扇形の半径を指定します。</param>
    /// <param name="startDirection">扇形の始線となる方位を指定します。</param>
    public QuadrantArc(Point center, double radius, PointerSide startDirection)
    {
        this.SetCenter(center);
        this.SetRadius(radius);
        this.SetStartDirection(startDirection);
    }

    #endregion

    #region 公開メソッド...

    /// <summary>
    /// ジオメトリを創造します。
    /// </summary>
    /// <returns>作成されたジオメトリを返します。</returns>
    public override Geometry GenerateGeometry()
    {
        // The start and end angles of each case are always 140 degrees apart, and each side is the
        // Left pair turned by 90 degrees. The large-arc flag makes the arc take the longer
        // 220-degree way round, and the closing line is the chord across the gap.
        double size = this.GetRadius();
        double targetAngle = 0.0d;
        double baseAngle = 0.0d;
        switch (this.GetStartDirection()) {
            case PointerSide.Top:
                targetAngle = 250d;
                baseAngle = 110d;
                break;
            case PointerSide.Right:
                targetAngle = 340d;
                baseAngle = 200d;
                break;
            case PointerSide.Bottom:
                targetAngle = 70d;
                baseAngle = 290d;
                break;
            default:
                targetAngle = 160d;
                baseAngle = 20d;
                break;
        }

        // Both ellipse radii equal the radius, so the arc is part of a circle.
        Size sizeValue = new Size(size, size);
        PathFigure figure = new PathFigure();
        figure.StartPoint = AngleMath.PointOnCircle(this.GetCenter(), size, targetAngle);
        figure.Segments.Add(
            new ArcSegment(
                AngleMath.PointOnCircle(this.GetCenter(), size, baseAngle),
                sizeValue,
                0.0,
                true,
                SweepDirection.Clockwise,
                true));
        // Returns to the start point along the chord, so the filled figure is the circle minus the
        // cut-off segment.
        figure.Segments.Add(new LineSegment(figure.StartPoint, true));
        figure.IsClosed = true;

        PathGeometry geometry = new PathGeometry();
        geometry.Figures.Add(figure);
        return geometry;
    }

    #endregion

    #region プロパティ...

    /// <summary>
    /// 中心点を取得します。
    /// </summary>
    /// <returns>中心点を返します。</returns>
    public Point GetCenter()
    {
        return this.center;
    }

    /// <summary>
    /// 中心点を設定します。
    /// </summary>
    /// <param name="center">中心点。</param>
    public void SetCenter(Point center)
    {
        this.center = center;
    }

    /// <summary>
    /// 扇形の始線となる方位を取得します。
    /// </summary>
    /// <returns>始線となる方位を返します。</returns>
    public PointerSide GetStartDirection()
    {
        return this.startDirection;
    }

    /// <summary>
    /// 扇形の始線となる方位を設定します。
    /// </summary>
    /// <param name="startDirection">始線となる方位。</param>
    public void SetStartDirection(PointerSide startDirection)
    {
        this.startDirection = startDirection;
    }

    /// <summary>
    /// 半径を取得します。
    /// </summary>
    /// <returns>半径を返します。</returns>
    public double GetRadius()
    {
        return this.radius;
    }

    /// <summary>
    /// 半径を設定します。
    /// </summary>
    /// <param name="radius">半径。</param>
    public void SetRadius(double radius)
    {
        this.radius = radius;
    }

    #endregion
}
