/*
 * Builds a WPF geometry for a rectangle with elliptical corners. Both constructors store a bounds
 * rectangle, two corner radii and a flag through the setters, and GenerateGeometry reads them back
 * on each call. With the flag set, it traces the outline segment by segment into a PathGeometry;
 * otherwise it passes the same bounds and radii to a RectangleGeometry.
 */
using System.Windows;
using System.Windows.Media;
using ValmeMex.Windows.Media;

/// <summary>
/// 角丸矩形のジオメトリ。
/// </summary>
internal sealed class RoundedRectangle
     : ShapeBase
{
    #region 非公開フィールド...

    /// <summary>
    /// Chooses between the hand-built path and RectangleGeometry; it does not switch the radii off.
    /// </summary>
    private bool roundCornered;
    private Rect rect;
    private double radiusX;
    private double radiusY;

    #endregion

    #region インスタンス化...

    /// <summary>
    /// <see cref="RoundedRectangle"/> クラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="rect">角丸矩形の大きさと位置を指定します。</param>
    /// <param name="radiusX">角丸矩形の角丸部分に用いる楕円の X 軸の半径を指定します。</param>
    /// <param name="radiusY">角丸矩形の角丸部分に用いる楕円の Y 軸の半径を指定します。</param>
    /// <param name="roundCornered">角を角丸形状にするか設定します。</param>
    public RoundedRectangle(Rect rect, double radiusX, double radiusY, bool roundCornered)
    {
        // Values are stored as given, with no check that the radii fit inside the bounds.
        this.SetBounds(rect);
        this.SetCornerRadiusX(radiusX);
        this.SetCornerRadiusY(radiusY);
        this.SetIsRounded(roundCornered);
    }

    /// <summary>
    /// <see cref="RoundedRectangle"/> クラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="center">角丸矩形の中央の座標を指定します。</param>
    /// <param name="size">角丸矩形の四隅が乗る円の半径を指定します。中心点から各辺までの距離は、この値の約 0.707 倍 (cos 45°) になります。</param>
    /// <param name="radiusX">角丸矩形の角丸部分に用いる楕円の X 軸の半径を指定します。</param>
    /// <param name="radiusY">角丸矩形の角丸部分に用いる楕円の Y 軸の半径を指定します。</param>
    /// <param name="roundCornered">角を角丸形状にするか設定します。</param>
    public RoundedRectangle(
        Point center,
        double size,
        double radiusX,
        double radiusY,
        bool roundCornered)
    {
        // The corners are placed on a circle of radius size around center, at 225 and 45 degrees.
        // Rect(Point, Point) takes the smallest rectangle holding both points, so their order does
        // not matter. Example: size 10 puts each corner about 7.07 from the center on both axes,
        // giving a square about 14.14 wide.
        Point upperLeft = AngleMath.PointOnCircle(center, size, 225);
        Point lowerRight = AngleMath.PointOnCircle(center, size, 45);
        this.SetBounds(new Rect(upperLeft, lowerRight));
        this.SetCornerRadiusX(radiusX);
        this.SetCornerRadiusY(radiusY);
        this.SetIsRounded(roundCornered);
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
        double radiusX = this.GetCornerRadiusX();
        double radiusY = this.GetCornerRadiusY();
        if (this.GetIsRounded()) {
            Size radii = new Size(radiusX, radiusY);
            PathFigure figure = new PathFigure();
            // The walk starts on the top edge, one radiusX in from the left, and goes top, right,
            // bottom, left, with each edge followed by its corner arc. Example: bounds
            // (0,0,100,50) with radii 10 and 5 give (10,0), (90,0), arc to (100,5), (100,45), arc
            // to (90,50), (10,50), arc to (0,45), (0,5), then an arc back to (10,0).
            figure.StartPoint = new Point(rect.Left + radiusX, rect.Top);
            // No clamping is applied. If radiusX is above half the width, this end point lies left
            // of the start point.
            figure.Segments.Add(
                new LineSegment(new Point(rect.Right - radiusX, rect.Top), true));
            // All four corner arcs use the same radii, the same small-arc flag and the same sweep
            // direction. Their rotation is zero, so the ellipse axes stay aligned with the
            // rectangle.
            figure.Segments.Add(
                new ArcSegment(
                    new Point(rect.Right, rect.Top + radiusY),
                    radii,
                    0.0,
                    false,
                    SweepDirection.Counterclockwise,
                    true));

            figure.Segments.Add(
                new LineSegment(new Point(rect.Right, rect.Bottom - radiusY), true));
            figure.Segments.Add(
                new ArcSegment(
                    new Point(rect.Right - radiusX, rect.Bottom),
                    radii,
                    0.0,
                    false,
                    SweepDirection.Counterclockwise,
                    true));

            figure.Segments.Add(new LineSegment(new Point(rect.Left + radiusX, rect.Bottom), true));
            figure.Segments.Add(
                new ArcSegment(
                    new Point(rect.Left, rect.Bottom - radiusY),
                    radii,
                    0.0,
                    false,
                    SweepDirection.Counterclockwise,
                    true));

            figure.Segments.Add(new LineSegment(new Point(rect.Left, rect.Top + radiusY), true));
            figure.Segments.Add(
                new ArcSegment(
                    new Point(rect.Left + radiusX, rect.Top),
                    radii,
                    0.0,
                    false,
                    SweepDirection.Counterclockwise,
                    true));
            // The last arc already ends at StartPoint; IsClosed marks the figure closed so the
            // stroke joins there.
            figure.IsClosed = true;

            PathGeometry geometry = new PathGeometry();
            geometry.Figures.Add(figure);

            return geometry;
        }
        else {
            // The bounds read here equal rect above. The radii are still passed, so this branch
            // also rounds its corners unless both radii are zero.
            return new RectangleGeometry(this.GetBounds(), radiusX, radiusY);
        }
    }

    #endregion

    #region プロパティ...

    /// <summary>
    /// 角を角丸形状にするか取得します。
    /// </summary>
    /// <returns>角丸形状にする場合は true。</returns>
    public bool GetIsRounded()
    {
        return this.roundCornered;
    }

    /// <summary>
    /// 角を角丸形状にするか設定します。
    /// </summary>
    /// <param name="roundCornered">角丸形状にする場合は true。</param>
    public void SetIsRounded(bool roundCornered)
    {
        // Only assigns the flag; it takes effect on the next GenerateGeometry call.
        this.roundCornered = roundCornered;
    }

    /// <summary>
    /// 角丸矩形の大きさと位置を取得します。
    /// </summary>
    /// <returns>角丸矩形の大きさと位置を返します。</returns>
    public Rect GetBounds()
    {
        return this.rect;
    }

    /// <summary>
    /// 角丸矩形の大きさと位置を設定します。
    /// </summary>
    /// <param name="rect">角丸矩形の大きさと位置。</param>
    public void SetBounds(Rect rect)
    {
        this.rect = rect;
    }

    /// <summary>
    /// 角丸矩形部分に用いる楕円の X 軸の半径を取得します。
    /// </summary>
    /// <returns>X 軸の半径を返します。</returns>
    public double GetCornerRadiusX()
    {
        return this.radiusX;
    }

    /// <summary>
    /// 角丸矩形部分に用いる楕円の X 軸の半径を設定します。
    /// </summary>
    /// <param name="radiusX">X 軸の半径。</param>
    public void SetCornerRadiusX(double radiusX)
    {
        this.radiusX = radiusX;
    }

    /// <summary>
    /// 角丸矩形部分に用いる楕円の Y 軸の半径を取得します。
    /// </summary>
    /// <returns>Y 軸の半径を返します。</returns>
    public double GetCornerRadiusY()
    {
        return this.radiusY;
    }

    /// <summary>
    /// 角丸矩形部分に用いる楕円の Y 軸の半径を設定します。
    /// </summary>
    /// <param name="radiusY">Y 軸の半径。</param>
    public void SetCornerRadiusY(double radiusY)
    {
        // Only assigns the value; the bounds are not adjusted to match.
        this.radiusY = radiusY;
    }

    #endregion
}
