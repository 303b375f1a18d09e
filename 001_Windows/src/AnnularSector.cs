/*
 * Builds a WPF geometry for a ring segment whose outer and inner radii can each change between the
 * start angle and the end angle. The constructor stores seven values through the setters, and
 * GenerateGeometry reads them back through the getters on every call, so setter changes made after
 * construction appear in the next geometry. Angles pass through AngleMath.NormalizeAngle and
 * points come from AngleMath.PointOnCircle, so angle units and orientation follow those helpers.
 * When a pair of radii differs, that edge is approximated by a chain of one-degree arc steps whose
 * radius changes linearly.
 */
using System.Windows;
using System.Windows.Media;
using ValmeMex.Windows.Media;

/// <summary>
/// 弧線のジオメトリ。
/// </summary>
internal sealed class AnnularSector
    : ShapeBase
{
    #region 非公開フィールド...

    /// <summary>
    /// Shared center of every circle, arc and line point the geometry uses.
    /// </summary>
    private Point center;
    /// <summary>
    /// The four radii are used in pairs. The outer pair traces the outer edge and the inner pair
    /// traces the inner edge. When a pair is equal, that edge is a single arc; otherwise it is
    /// built in steps.
    /// </summary>
    private double innerRadiusEnd;
    private double outerRadiusEnd;
    private double innerRadiusStart;
    private double outerRadiusStart;
    /// <summary>
    /// Stored as given; it is normalized only inside GenerateGeometry.
    /// </summary>
    private double startAngle;
    /// <summary>
    /// Stored as given; if the normalized value is zero, GenerateGeometry returns two full circles
    /// instead of a sector.
    /// </summary>
    private double sweepAngle;

    #endregion

    #region インスタンス化...

    /// <summary>
    /// <see cref="AnnularSector"/> クラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="center">弧線の中心点を指定します。</param>
    /// <param name="outerRadiusStart">始点側の外周の半径を指定します。</param>
    /// <param name="innerRadiusStart">始点側の内周の半径を指定します。</param>
    /// <param name="outerRadiusEnd">終点側の外周の半径を指定します。</param>
    /// <param name="innerRadiusEnd">終点側の内周の半径を指定します。</param>
    /// <param name="startAngle">弧線を描画する始点の角度を指定します。</param>
    /// <param name="sweepAngle">弧線の角度を指定します。</param>
    public AnnularSector(
        Point center,
        double outerRadiusStart,
        double innerRadiusStart,
        double outerRadiusEnd,
        double innerRadiusEnd,
        double startAngle,
        double sweepAngle)
    {
        // The setters only assign fields, so no argument is checked here. Negative radii, or an
        // inner radius larger than the outer one, pass through unchanged.
        this.SetCenter(center);
        this.SetOuterRadiusStart(outerRadiusStart);
        this.SetInnerRadiusStart(innerRadiusStart);
        this.SetOuterRadiusEnd(outerRadiusEnd);
        this.SetInnerRadiusEnd(innerRadiusEnd);
        this.SetStartAngle(startAngle);
        this.SetSweepAngle(sweepAngle);
    }

    #endregion

    #region 公開メソッド...

    /// <summary>
    /// ジオメトリを創造します。
    /// </summary>
    /// <returns>作成されたジオメトリを返します。</returns>
    public override Geometry GenerateGeometry()
    {
        // A normalized sweep of zero takes the full-ring path below, which never reads the end
        // radii or the start angle.
        double arcAngle = AngleMath.NormalizeAngle(this.GetSweepAngle());
        double outerStart = this.GetOuterRadiusStart();
        double innerStart = this.GetInnerRadiusStart();
        // The comparison is exact, so a sweep that normalizes to a tiny nonzero value still builds
        // a sector. GeometryGroup's default EvenOdd fill rule makes the inner circle a hole in the
        // outer one.
        if (0 == arcAngle) {
            GeometryGroup ellipseGeometry = new GeometryGroup();
            ellipseGeometry.Children.Add(new EllipseGeometry(this.GetCenter(), outerStart, outerStart));
            ellipseGeometry.Children.Add(new EllipseGeometry(this.GetCenter(), innerStart, innerStart));
            return ellipseGeometry;
        }

        double outerEnd = this.GetOuterRadiusEnd();
        double innerEnd = this.GetInnerRadiusEnd();

        // The end angle is the normalized start plus the sweep, normalized again. It only places
        // points, while arcAngle still decides the large-arc flags and step counts.
        double startAngle = AngleMath.NormalizeAngle(this.GetStartAngle());
        double endAngle = AngleMath.NormalizeAngle(startAngle + arcAngle);

        PathFigure figure = new PathFigure();
        // The path starts on the outer edge at the start angle and runs clockwise along the outer
        // edge. It then crosses inward at the end angle, runs back counterclockwise along the
        // inner edge and returns outward to close.
        figure.StartPoint = AngleMath.PointOnCircle(this.GetCenter(), outerStart, startAngle);

        // Equal outer radii give one arc. IsLargeArc is set for sweeps of 180 or more, because
        // otherwise a single ArcSegment takes the shorter way between its two endpoints.
        if (outerEnd == outerStart) {
            figure.Segments.Add(
                new ArcSegment(
                    AngleMath.PointOnCircle(this.GetCenter(), outerStart, endAngle),
                    new Size(outerStart, outerStart),
                    0,
                    (180.0 <= arcAngle),
                    SweepDirection.Clockwise,
                    true));
        }
        else {
            // On the stepped outer edge, the radius changes by sepVal per degree. Example: sweep
            // 90, outerStart 50 and outerEnd 59 give sepVal 0.1 and sepNum 90. The loop adds
            // points at start+1 through start+88 with radii 50.1 through 58.8, and the final arc
            // below reaches radius 59 at endAngle.
            int sepNum = (int)arcAngle;
            double sepVal = (outerEnd - outerStart) / arcAngle;
            double e_val = outerStart + sepVal;
            // When the sweep is below 3 degrees, sepNum is at most 2 and the loop body never runs,
            // so only the final arc is added.
            for (int i = 1; i < (sepNum - 1); i++) {
                figure.Segments.Add(
                    new ArcSegment(
                        AngleMath.PointOnCircle(this.GetCenter(), e_val, startAngle + i),
                        new Size(e_val, e_val),
                        0,
                        false,
                        SweepDirection.Clockwise,
                        true));
                // The radius advances after each step, so the next point lies one sepVal further
                // out, or further in when outerEnd is the smaller radius.
                e_val += sepVal;
            }

            figure.Segments.Add(
                new ArcSegment(
                    AngleMath.PointOnCircle(this.GetCenter(), outerEnd, endAngle),
                    new Size(outerEnd, outerEnd),
                    0,
                    false,
                    SweepDirection.Clockwise,
                    true));
        }

        // Radial line from the outer edge at endAngle to the inner edge at the same angle.
        figure.Segments.Add(new LineSegment(AngleMath.PointOnCircle(this.GetCenter(), innerEnd, endAngle), true));

        // Same single-arc rule as the outer edge, but swept Counterclockwise because this edge is
        // walked back from the end angle to the start angle.
        if (innerEnd == innerStart) {
            figure.Segments.Add(
                new ArcSegment(
                    AngleMath.PointOnCircle(this.GetCenter(), innerStart, startAngle),
                    new Size(innerStart, innerStart),
                    0,
                    (180.0 <= arcAngle),
                    SweepDirection.Counterclockwise,
                    true));
        }
        else {
            // Mirror of the outer loop. It starts from innerEnd at endAngle and moves one degree
            // back per step, shifting the radius by (innerStart - innerEnd)/arcAngle so that it
            // heads toward innerStart at startAngle.
            int sepNum = (int)arcAngle;
            double sepVal = (innerStart - innerEnd) / arcAngle;
            double e_val = innerEnd + sepVal;
            for (int i = 1; i < (sepNum - 1); i++) {
                figure.Segments.Add(
                    new ArcSegment(
                        AngleMath.PointOnCircle(this.GetCenter(), e_val, endAngle - i),
                        new Size(e_val, e_val),
                        0,
                        false,
                        SweepDirection.Counterclockwise,
                        true));
                e_val += sepVal;
            }

            figure.Segments.Add(
                new ArcSegment(
                    AngleMath.PointOnCircle(this.GetCenter(), innerStart, startAngle),
                    new Size(innerStart, innerStart),
                    0,
                    false,
                    SweepDirection.Counterclockwise,
                    true));
        }

        // Line back to the starting outer point; IsClosed then closes the figure for fill and
        // stroke.
        figure.Segments.Add(new LineSegment(AngleMath.PointOnCircle(this.GetCenter(), outerStart, startAngle), true));
        figure.IsClosed = true;

        PathGeometry geometry = new PathGeometry();
        geometry.Figures.Add(figure);
        return geometry;
    }

    #endregion

    #region プロパティ...

    /// <summary>
    /// 弧線の中心点を取得します。
    /// </summary>
    /// <returns>中心点を返します。</returns>
    public Point GetCenter()
    {
        return this.center;
    }

    /// <summary>
    /// 弧線の中心点を設定します。
    /// </summary>
    /// <param name="center">中心点。</param>
    public void SetCenter(Point center)
    {
        this.center = center;
    }

    /// <summary>
    /// 終点側の内周の半径を取得します。
    /// </summary>
    /// <returns>半径を返します。</returns>
    public double GetInnerRadiusEnd()
    {
        return this.innerRadiusEnd;
    }

    /// <summary>
    /// 終点側の内周の半径を設定します。
    /// </summary>
    /// <param name="value">半径。</param>
    public void SetInnerRadiusEnd(double value)
    {
        // Like every setter here, this only assigns the field; the next GenerateGeometry call
        // picks up the new value.
        this.innerRadiusEnd = value;
    }

    /// <summary>
    /// 終点側の外周の半径を取得します。
    /// </summary>
    /// <returns>半径を返します。</returns>
    public double GetOuterRadiusEnd()
    {
        return this.outerRadiusEnd;
    }

    /// <summary>
    /// 終点側の外周の半径を設定します。
    /// </summary>
    /// <param name="value">半径。</param>
    public void SetOuterRadiusEnd(double value)
    {
        this.outerRadiusEnd = value;
    }

    /// <summary>
    /// 始点側の内周の半径を取得します。
    /// </summary>
    /// <returns>半径を返します。</returns>
    public double GetInnerRadiusStart()
    {
        return this.innerRadiusStart;
    }

    /// <summary>
    /// 始点側の内周の半径を設定します。
    /// </summary>
    /// <param name="value">半径。</param>
    public void SetInnerRadiusStart(double value)
    {
        this.innerRadiusStart = value;
    }

    /// <summary>
    /// 始点側の外周の半径を取得します。
    /// </summary>
    /// <returns>半径を返します。</returns>
    public double GetOuterRadiusStart()
    {
        return this.outerRadiusStart;
    }

    /// <summary>
    /// 始点側の外周の半径を設定します。
    /// </summary>
    /// <param name="value">半径。</param>
    public void SetOuterRadiusStart(double value)
    {
        this.outerRadiusStart = value;
    }

    /// <summary>
    /// 弧線を描画する始点の角度を取得します。
    /// </summary>
    /// <returns>始点の角度を返します。</returns>
    public double GetStartAngle()
    {
        return this.startAngle;
    }

    /// <summary>
    /// 弧線を描画する始点の角度を設定します。
    /// </summary>
    /// <param name="value">始点の角度。</param>
    public void SetStartAngle(double value)
    {
        this.startAngle = value;
    }

    /// <summary>
    /// 弧線の角度を取得します。
    /// </summary>
    /// <returns>弧線の角度を返します。</returns>
    public double GetSweepAngle()
    {
        return this.sweepAngle;
    }

    /// <summary>
    /// 弧線の角度を設定します。
    /// </summary>
    /// <param name="value">弧線の角度。</param>
    public void SetSweepAngle(double value)
    {
        // Stored raw; whether values such as 0 and 360 draw alike depends on
        // AngleMath.NormalizeAngle inside GenerateGeometry.
        this.sweepAngle = value;
    }

    #endregion
}
