using System.Windows.Media;

/// <summary>
/// <see cref="Color"/> に関する機能を提供します。
/// </summary>
internal static class ColorScaling
{
    #region 公開メソッド...
    /// <summary>
    /// 指定した色に係数を乗ずることで、色の強さを調整した新しい <see cref="Color"/> を取得します。
    /// </summary>
    /// <param name="color">色。</param>
    /// <param name="coefficient">係数 (0 -- 10)。</param>
    /// <returns>調整した新しい <see cref="Color"/> を返します。</returns>
    public static Color ScaleColor(Color color, float coefficient)
    {
        return ScaleColorWithAlpha(color, coefficient, color.A);
    }

    /// <summary>
    /// 指定した色に係数を乗ずることで、色の強さを調整した新しい <see cref="Color"/> を取得します。
    /// </summary>
    /// <param name="color">色。</param>
    /// <param name="coefficient">係数 (0 -- 10)。</param>
    /// <param name="alpha">アルファチャネル。</param>
    /// <returns>調整した新しい <see cref="Color"/> を返します。</returns>
    public static Color ScaleColorWithAlpha(Color color, float coefficient, byte alpha)
    {
        // The coefficient is divided by 10, so 5 halves each channel and 10 leaves the colour as
        // it is. Values outside 0 to 10, including NaN, return the input colour unchanged, and the
        // alpha argument is then ignored.
        if ((0 <= coefficient) && (10 >= coefficient)) {
            // Color.Multiply also scales alpha, so alpha is written back afterwards.
            Color target = Color.Multiply(color, coefficient / 10);
            target.A = alpha;
            return target;
        }
        else {
            // 範囲外の値は処理しない。
            return color;
        }
    }

    /// <summary>
    /// 指定した色に係数を乗ずることで、色の強さを調整した新しい <see cref="Color"/> を取得します。 
    /// 係数が 1.0 以上の色が黒色で あった場合は RGB を (30,30,30) にして表示する。
    /// </summary>
    /// <param name="color">色。</param>
    /// <param name="coefficient">係数 (1 -- ∞)。</param>
    /// <returns>調整した新しい <see cref="Color"/> を返します。</returns>
    public static Color ShadeColor(Color color, float coefficient)
    {
        return ShadeColorWithAlpha(color, coefficient, color.A);
    }

    /// <summary>
    /// 指定した色に係数を乗ずることで、色の強さを調整した新しい <see cref="Color"/> を取得します。 
    /// 係数が 1.0 以上の色が黒色で あった場合は RGB を (30,30,30) にして表示する。
    /// </summary>
    /// <param name="color">色。</param>
    /// <param name="coefficient">係数 (1 -- ∞)。</param>
    /// <param name="alpha">アルファチャネル。</param>
    /// <returns>調整した新しい <see cref="Color"/> を返します。</returns>
    public static Color ShadeColorWithAlpha(Color color, float coefficient, byte alpha)
    {
        // Only coefficients of 1 or more brighten. Smaller ones, and NaN, return the colour
        // unchanged and ignore alpha.
        if (1 <= coefficient) {
            Color target = color;

            // 一応対策をうっている
            if (color.R == 0 && color.G == 0 && color.B == 0) {
                target = Color.FromArgb(color.A, 30, 30, 30);
            }

            target = Color.Multiply(target, coefficient);
            target.A = alpha;
            return target;
        }
        else {
            return color;
        }
    }

    #endregion
}
