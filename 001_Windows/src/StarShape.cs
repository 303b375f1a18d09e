using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ValmeMex.Windows.Media;

/// <summary>
/// 放射状になった円のジオメトリ。
/// </summary>
internal sealed class StarShape
    : ShapeBase
{
    #region 非公開フィールド...

    /// <summary>
    /// 放射線の長さ。
    /// </summary>
    private double length;

    /// <summary>
    /// 放射状の枝の数（奇数は偶数に切り上げ）。
    /// </summary>
    private int numberOfBranches;

    /// <summary>
    /// ジオメトリを作成する領域。
    /// </summary>
    private Rect rect;

    #endregion

    #region インスタンス化...

    /// <summary>
    /// <see cref="StarShape"/> クラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="rect">ジオメトリを作成する領域。</param>
    /// <param name="length">放射線の長さ。</param>
    /// <param name="numberOfBranches">放射状の枝の数。</param>
    public StarShape(Rect rect, double length, int numberOfBranches)
    {
        this.SetBounds(rect);
        this.SetLength(length);
        this.SetNumberOfBranches(numberOfBranches);
    }

    #endregion

    #region 公開メソッド...

    /// <summary>
    /// ジオメトリを創造します。
    /// </summary>
    /// <returns>作成されたジオメトリを返します。</returns>
    public override Geometry GenerateGeometry()
    {
        Rect rect = this.GetBounds();
        int nob = this.GetNumberOfBranches();
        // Zero branches returns a plain ellipse filling the whole rect. It is not clipped to a
        // circle.
        if (0 == nob) {
            // 放射状の線 0 本の場合は単なる楕円。
            return new EllipseGeometry(rect);
        }

        // Each loop pass builds one outer and one inner step, so the count must be even. 5 becomes
        // 6.
        if (0 != nob % 2) {
            // 多角形を描画する都合で、偶数にする。
            nob += 1;
        }

        // The shape is a circle fitted to the shorter side. The length is the depth of the
        // notches, so a length larger than the radius gives a negative inner radius.
        double radius = Math.Min(
            rect.Width, rect.Height) / 2;
        double innerRadius = radius - this.GetLength();

        Size radiusValue = new Size(radius, radius);
        Size innerRadiusValue = new Size(innerRadius, innerRadius);

        Point center = new Point(
            rect.Left + (rect.Width / 2),
            rect.Top + (rect.Height / 2));

        // Starting half a step before 270 centres the first step on 270. With 8 branches, delta is
        // 45 and drawing starts at 247.5.
        double delta = (360.0 / nob);
        double angle = 270.0d - (delta / 2.0d);

        PathFigure figure = new PathFigure();
        figure.StartPoint = AngleMath.PointOnCircle(center, radius, angle);
        // Per pass: outer arc over delta, line in to the inner radius, inner arc over delta, line
        // back out.
        for (int i = 0; i < nob; i += 2) {
            angle = AngleMath.NormalizeAngle(angle + delta);
            figure.Segments.Add(
                new ArcSegment(
                    AngleMath.PointOnCircle(center, radius, angle),
                    radiusValue,
                    0,
                    (180.0 <= delta),
                    SweepDirection.Clockwise,
                    true));
            figure.Segments.Add(
                new LineSegment(
                    AngleMath.PointOnCircle(center, innerRadius, angle),
                    true));

            angle = AngleMath.NormalizeAngle(angle + delta);
            figure.Segments.Add(
                new ArcSegment(
                    AngleMath.PointOnCircle(center, innerRadius, angle),
                    innerRadiusValue,
                    0,
                    (180.0 <= delta),
                    SweepDirection.Clockwise,
                    true));
            figure.Segments.Add(
                new LineSegment(
                    AngleMath.PointOnCircle(center, radius, angle),
                    true));
        }

        figure.IsClosed = true;

        PathGeometry geometry = new PathGeometry();
        geometry.Figures.Add(figure);

        return geometry;
    }

    #endregion

    #region プロパティ...

    /// <summary>
    /// 放射線の長さを取得します。
    /// </summary>
    /// <returns>放射線の長さを返します。</returns>
    public double GetLength()
    {
        return this.length;
    }

    /// <summary>
    /// 放射線の長さを設定します。
    /// </summary>
    /// <param name="length">放射線の長さ。</param>
    public void SetLength(double length)
    {
        this.length = length;
    }

    /// <summary>
    /// 放射状の枝の数を取得します。
    /// </summary>
    /// <returns>放射状の枝の数を返します。</returns>
    public int GetNumberOfBranches()
    {
        return this.numberOfBranches;
    }

    /// <summary>
    /// 放射状の枝の数を設定します。
    /// </summary>
    /// <param name="numberOfBranches">放射状の枝の数。</param>
    public void SetNumberOfBranches(int numberOfBranches)
    {
        this.numberOfBranches = numberOfBranches;
    }

    /// <summary>
    /// ジオメトリを作成する領域を取得します。
    /// </summary>
    /// <returns>ジオメトリを作成する領域を返します。</returns>
    public Rect GetBounds()
    {
        return this.rect;
    }

    /// <summary>
    /// ジオメトリを作成する領域を設定します。
    /// </summary>
    /// <param name="rect">ジオメトリを作成する領域。</param>
    public void SetBounds(Rect rect)
    {
        this.rect = rect;
    }

    #endregion
}
