using System.Windows;
using System.Windows.Media;
using ValmeMex.Windows.Media;

/// <summary>
/// 影付きジオメトリを描画する機能を提供します。
/// </summary>
internal static class ShadowPainter
{
    #region 公開メソッド...

    /// <summary>
    /// 影付きジオメトリを描画します。
    /// </summary>
    /// <param name="context">描画コンテキストへ直接色付き領域の描画オブジェクトを描画するために使用するコンテキスト。</param>
    /// <param name="geometry">描画するジオメトリ。</param>
    /// <param name="offsetX">影の X 軸方向のずれ。</param>
    /// <param name="offsetY">影の Y 軸方向のずれ。</param>
    public static void DrawShadow(DrawingContext context, Geometry geometry, double offsetX, double offsetY)
    {
        DrawShadow(context, geometry, offsetX, offsetY, 0.0d);
    }

    /// <summary>
    /// 影付きジオメトリを描画します。
    /// </summary>
    /// <param name="context">描画コンテキストへ直接色付き領域の描画オブジェクトを描画するために使用するコンテキスト。</param>
    /// <param name="geometry">描画するジオメトリ。</param>
    /// <param name="offsetX">影の X 軸方向のずれ。</param>
    /// <param name="offsetY">影の Y 軸方向のずれ。</param>
    /// <param name="angle">影の角度（デフォルト値は右下に対する角度）。</param>
    public static void DrawShadow(DrawingContext context, Geometry geometry, double offsetX, double offsetY, double angle)
    {
        DrawShadow(context, geometry, offsetX, offsetY, angle, null);
    }

    /// <summary>
    /// 影付きジオメトリを描画します。
    /// </summary>
    /// <param name="context">描画コンテキストへ直接色付き領域の描画オブジェクトを描画するために使用するコンテキスト。</param>
    /// <param name="geometry">描画するジオメトリ。</param>
    /// <param name="offsetX">影の X 軸方向のずれ。</param>
    /// <param name="offsetY">影の Y 軸方向のずれ。</param>
    /// <param name="angle">影の角度（デフォルト値は右下に対する角度）。</param>
    /// <param name="transform">ジオメトリに与える変換。</param>
    public static void DrawShadow(DrawingContext context, Geometry geometry, double offsetX, double offsetY, double angle, Transform transform)
    {
        // An angle of 0 uses the offsets as given. Otherwise each offset is scaled by a component
        // of a unit point at angle + 45, with Y applied to offsetX and X to offsetY.
        if (0.0d != angle) {
            Point shadowCoordinate = AngleMath.PointOnCircle(new Point(0, 0), 1.0d, angle + 45.0d);
            offsetX = shadowCoordinate.Y * offsetX;
            offsetY = shadowCoordinate.X * offsetY;
        }

        // The translation is pushed before the optional transform, so the transform works inside
        // the shifted space. The pops in finally run in reverse: two when a transform was pushed,
        // one otherwise.
        context.PushTransform(new TranslateTransform(offsetX, offsetY));
        if (null != transform) {
            context.PushTransform(transform);
        }

        try {
            // 影用ブラシ
            Brush shadowBrush = LinearGradientBrushExtension.CreateBrush(
                ColorScaling.ShadeColorWithAlpha(Colors.Black, 2.0f, 150),
                ColorScaling.ShadeColorWithAlpha(Colors.Black, 3.0f, 150),
                LinearGradientType.LeftToRight);
            context.DrawGeometry(shadowBrush, null, geometry);
        }
        finally {
            if (null != transform) {
                context.Pop();
            }

            context.Pop();
        }
    }
    #endregion
}
