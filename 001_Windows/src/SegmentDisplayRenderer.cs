/*
 * Draws text as a 14-segment display, with separate dot and colon cells. DrawCharacter is called
 * once per character with that cell's rectangle. A dot or colon becomes filled circles. Any other
 * character first gets all fourteen segments in the unlit brush, then the segments listed for it
 * in the lit brush under the animated opacity. DrawSegment turns a segment number into a line
 * inside the cell, with a stroke one twenty-first of the cell height thick.
 */
using System.Windows;
using System.Windows.Media;
using ValmeMex.Windows.Media;

/// <summary>
/// セグメント表示を描画する機能を提供します。
/// </summary>
internal sealed class SegmentDisplayRenderer
    : DigitalDisplayBase
{
    /// <summary>
    /// <see cref="SegmentDisplayRenderer"/> クラスの新規インスタンスを初期化します。
    /// </summary>
    public SegmentDisplayRenderer()
    {
    }

    #region 非公開メソッド...

    /// <summary>
    /// Segment numbers map as follows: 1 is the top bar and 6 the bottom bar. 2 and 4 are the upper
    /// and lower left verticals, and 3 and 5 the right ones. 8 and 13 are the upper and lower
    /// center verticals, and 10 and 11 the left and right halves of the middle bar. 7, 9, 12 and 14
    /// are diagonals from the upper-left, upper-right, lower-left and lower-right corners toward
    /// the center.
    /// </summary>
    private static void DrawSegment(DrawingContext context, Rect rect, Brush brush, int segNum)
    {
        double centerX = rect.Left + (rect.Width / 2.0d);
        double centerY = rect.Top + (rect.Height / 2.0d);
        // Example: a cell at (0,0), 20 wide and 42 high, gives thickness 2. Segment 1 then runs
        // from (3,1) to (17,1), and segment 2 from (1,3) to (1,19).
        double thickness = rect.Height / 21.0;

        // 点灯・消灯时にセグメント LED 位置をずらさないために Pen を設定。
        Pen pen = new Pen();
        pen.Brush = brush;
        // Triangle caps extend each end by half the thickness to a point. The 1.5-thickness insets
        // and the one-thickness gaps around the center keep neighbouring segments from touching.
        pen.EndLineCap = PenLineCap.Triangle;
        pen.StartLineCap = PenLineCap.Triangle;
        pen.Thickness = thickness;

        Point p1 = new Point(0.0, 0.0);
        Point p2 = new Point(0.0, 0.0);

        // A segNum outside 1 to 14 matches no case, so both points stay at (0,0) and a zero-length
        // line is drawn at the origin.
        switch (segNum) {
            case 1:
                // Horizontal bars sit half a thickness inside the edge, so the whole stroke stays
                // within rect. Their ends are pulled in by 1.5 thickness to clear the verticals.
                p1.X = rect.Left + thickness * 1.5;
                p1.Y = rect.Top + thickness * 0.5;
                p2.X = rect.Right - thickness * 1.5;
                p2.Y = p1.Y;
                break;
            case 2:
                p1.X = rect.Left + thickness * 0.5;
                p1.Y = rect.Top + thickness * 1.5;
                p2.X = p1.X;
                // Upper verticals stop one thickness above the center line and lower ones start
                // one thickness below it, leaving room for the middle bars at centerY.
                p2.Y = centerY - thickness;
                break;
            case 3:
                p1.X = rect.Right - thickness * 0.5;
                p1.Y = rect.Top + thickness * 1.5;
                p2.X = p1.X;
                p2.Y = centerY - thickness;
                break;
            case 4:
                p1.X = rect.Left + thickness * 0.5;
                p1.Y = centerY + thickness;
                p2.X = p1.X;
                p2.Y = rect.Bottom - thickness * 1.5;
                break;
            case 5:
                p1.X = rect.Right - thickness * 0.5;
                p1.Y = centerY + thickness;
                p2.X = p1.X;
                p2.Y = rect.Bottom - thickness * 1.5;
                break;
            case 6:
                p1.X = rect.Left + thickness * 1.5;
                p1.Y = rect.Bottom - thickness * 0.5;
                p2.X = rect.Right - thickness * 1.5;
                p2.Y = p1.Y;
                break;
            case 7:
                p1.X = rect.Left + thickness * 1.5;
                p1.Y = rect.Top + thickness * 1.5;
                // Diagonals run from the inset corner to a point one thickness off the center on
                // both axes, so they do not meet the center verticals or the middle bars.
                p2.X = centerX - thickness;
                p2.Y = centerY - thickness;
                break;
            case 8:
                p1.X = centerX;
                p1.Y = rect.Top + thickness * 1.5;
                p2.X = p1.X;
                p2.Y = centerY - thickness;
                break;
            case 9:
                p1.X = rect.Right - thickness * 1.5;
                p1.Y = rect.Top + thickness * 1.5;
                p2.X = centerX + thickness;
                p2.Y = centerY - thickness;
                break;
            case 10:
                p1.X = rect.Left + thickness * 1.5;
                p1.Y = centerY;
                p2.X = centerX - thickness;
                p2.Y = p1.Y;
                break;
            case 11:
                p1.X = rect.Right - thickness * 1.5;
                p1.Y = centerY;
                p2.X = centerX + thickness;
                p2.Y = p1.Y;
                break;
            case 12:
                p1.X = centerX - thickness;
                p1.Y = centerY + thickness;
                p2.X = rect.Left + thickness * 1.5;
                p2.Y = rect.Bottom - thickness * 1.5;
                break;
            case 13:
                p1.X = centerX;
                p1.Y = centerY + thickness;
                p2.X = p1.X;
                p2.Y = rect.Bottom - thickness * 1.5;
                break;
            case 14:
                p1.X = centerX + thickness;
                p1.Y = centerY + thickness;
                p2.X = rect.Right - thickness * 1.5;
                p2.Y = rect.Bottom - thickness * 1.5;
                break;
        }

        context.DrawLine(pen, p1, p2);
    }

    #endregion

    #region DigitalDisplayBase の実装...

    /// <summary>
    /// 区切り文字 (ドットまたはコロン) か判定します。
    /// </summary>
    /// <param name="aChar">判定対象の文字。</param>
    /// <returns>指定した文字が区切り文字の場合は true。</returns>
    protected override bool IsSeparatorChar(char aChar)
    {
        // Matches exactly the two characters that DrawCharacter renders as circles instead of
        // segments.
        return ('.' == aChar) || (':' == aChar);
    }

    /// <summary>
    /// 1 文字分を描画します。
    /// </summary>
    /// <param name="context">描画コンテキストへ直接色付き領域の描画オブジェクトを描画するために使用するコンテキスト。</param>
    /// <param name="rect">描画する対象の領域。</param>
    /// <param name="aChar">描画する文字。</param>
    protected override void DrawCharacter(DrawingContext context, Rect rect, char aChar)
    {
        // A dot is a circle 0.6 of the cell width across, resting on the bottom edge. It is inset
        // 0.2 of the width from the left, which centres it horizontally. No unlit shape is drawn
        // behind it.
        if ('.' == aChar) {
            // DOT
            double dotSize = rect.Width * 0.6;
            double left = rect.Left + (rect.Width * 0.2);
            // Opacity is pushed before drawing and popped in finally, so the context's push stack
            // stays balanced even if drawing throws.
            context.PushOpacity(this.GetAnimatedOpacity());
            try {
                // 円を生成
                Geometry eg = new System.Windows.Media.EllipseGeometry(new Rect(left, rect.Bottom - dotSize, dotSize, dotSize));
                context.DrawGeometry(this.GetLitBrush(), null, eg);
            }
            finally {
                context.Pop();
            }
        }
        else if (':' == aChar) {
            // COLON
            double dotSize = rect.Width * 0.6;
            double left = rect.Left + (rect.Width * 0.2);

            context.PushOpacity(this.GetAnimatedOpacity());
            try {
                // Two dots, centred at one quarter and three quarters of the cell height. Example:
                // height 40 and width 10 give dotSize 6 and dot tops at 7 and 27 below the cell
                // top.
                Geometry eg = new System.Windows.Media.EllipseGeometry(new Rect(left, rect.Top + (rect.Height / 4.0) - (dotSize / 2.0), dotSize, dotSize));
                context.DrawGeometry(this.GetLitBrush(), null, eg);

                eg = new System.Windows.Media.EllipseGeometry(new Rect(left, rect.Top + (rect.Height * 0.75) - (dotSize / 2.0), dotSize, dotSize));
                context.DrawGeometry(this.GetLitBrush(), null, eg);
            }
            finally {
                context.Pop();
            }
        }
        else {
            // Every switch case assigns a new array, so this initial value is never the one drawn.
            int[] lightSegList = new int[0];
            switch (aChar) {
                // Backslash and slash each light one pair of opposite diagonals: 7 with 14, and 9
                // with 12.
                case '\\':
                    lightSegList = new int[] { 7, 14 };
                    break;
                case '/':
                    lightSegList = new int[] { 9, 12 };
                    break;
                case ' ':
                    // A space lights nothing, but the unlit pass below still draws all fourteen
                    // segments.
                    lightSegList = new int[0]; // 空白(未使用セル)
                    break;
                // Upper and lower case letters share one pattern.
                case 'A':
                case 'a':
                    lightSegList = new int[] { 1, 2, 3, 4, 5, 10, 11 };
                    break; // A
                case 'B':
                case 'b':
                    lightSegList = new int[] { 1, 13, 8, 6, 3, 5, 11, 10 };
                    break; // B
                case 'C':
                case 'c':
                    lightSegList = new int[] { 1, 2, 4, 6 };
                    break; // C
                case 'D':
                case 'd':
                    lightSegList = new int[] { 1, 6, 3, 5, 8, 13 };
                    break; // D
                case 'E':
                case 'e':
                    lightSegList = new int[] { 1, 2, 4, 6, 10 };
                    break; // E
                case 'F':
                case 'f':
                    lightSegList = new int[] { 1, 2, 4, 10 };
                    break; // F
                case 'G':
                case 'g':
                    lightSegList = new int[] { 1, 2, 4, 6, 5, 11 };
                    break; // G
                case 'H':
                case 'h':
                    lightSegList = new int[] { 10, 2, 4, 11, 3, 5 };
                    break; // H
                case 'I':
                case 'i':
                    lightSegList = new int[] { 1, 8, 13, 6 };
                    break; // I
                case 'J':
                case 'j':
                    lightSegList = new int[] { 3, 5, 6, 4 };
                    break; // J
                case 'K':
                case 'k':
                    lightSegList = new int[] { 2, 4, 10, 9, 14 };
                    break; // K
                case 'L':
                case 'l':
                    lightSegList = new int[] { 2, 4, 6 };
                    break; // L
                case 'M':
                case 'm':
                    lightSegList = new int[] { 2, 4, 7, 9, 3, 5 };
                    break; // M
                case 'N':
                case 'n':
                    lightSegList = new int[] { 2, 4, 7, 14, 3, 5 };
                    break; // N
                case 'O':
                case 'o':
                    lightSegList = new int[] { 1, 2, 4, 6, 3, 5 };
                    break; // O
                case 'P':
                case 'p':
                    lightSegList = new int[] { 1, 3, 10, 11, 2, 4 };
                    break; // P
                case 'Q':
                case 'q':
                    lightSegList = new int[] { 1, 2, 10, 11, 3, 5 };
                    break; // Q
                case 'R':
                case 'r':
                    lightSegList = new int[] { 1, 2, 4, 9, 10, 14 };
                    break; // R
                case 'S':
                case 's':
                    lightSegList = new int[] { 1, 2, 10, 11, 5, 6 };
                    break; // S
                case 'T':
                case 't':
                    lightSegList = new int[] { 1, 8, 13 };
                    break; // T
                case 'U':
                case 'u':
                    lightSegList = new int[] { 2, 4, 6, 3, 5 };
                    break; // U
                case 'V':
                case 'v':
                    lightSegList = new int[] { 2, 4, 12, 9 };
                    break; // V
                case 'W':
                case 'w':
                    lightSegList = new int[] { 2, 4, 12, 14, 5, 3 };
                    break; // W
                case 'X':
                case 'x':
                    lightSegList = new int[] { 7, 14, 9, 12 };
                    break; // X
                case 'Y':
                case 'y':
                    lightSegList = new int[] { 7, 9, 13 };
                    break; // Y
                case 'Z':
                case 'z':
                    lightSegList = new int[] { 1, 9, 12, 6 };
                    break; // Z
                case '1':
                    lightSegList = new int[] { 3, 5 };
                    break; // 1
                case '2':
                    lightSegList = new int[] { 1, 3, 10, 11, 4, 6 };
                    break; // 2
                case '3':
                    lightSegList = new int[] { 1, 3, 5, 6, 10, 11 };
                    break; // 3 
                case '4':
                    lightSegList = new int[] { 2, 10, 11, 3, 5 };
                    break; // 4
                case '5':
                    lightSegList = new int[] { 1, 2, 10, 11, 5, 6 };
                    break; // 5
                case '6':
                    lightSegList = new int[] { 1, 2, 4, 6, 5, 10, 11 };
                    break; // 6
                case '7':
                    lightSegList = new int[] { 1, 3, 5 };
                    break; // 7
                case '8':
                    lightSegList = new int[] { 1, 2, 4, 6, 3, 5, 10, 11 };
                    break; // 8
                case '9':
                    lightSegList = new int[] { 1, 2, 10, 11, 3, 5, 6 };
                    break; // 9
                // '0' lights the same segments as 'O'.
                case '0':
                    lightSegList = new int[] { 1, 2, 4, 6, 3, 5 };
                    break; // 0
                // Any character without a case lights only segment 11, the right half of the
                // middle bar.
                default:
                    lightSegList = new int[] { 11 };
                    break;
            }

            // 暗部の描画
            for (int i = 1; i <= 14; i++) {
                // The unlit pass is drawn first and outside the opacity push. Unlit segments
                // therefore keep the brush's own opacity, and the lit pass is painted over them.
                DrawSegment(context, rect, this.GetUnlitBrush(), i);
            }

            // 明部の描画
            context.PushOpacity(this.GetAnimatedOpacity());
            try {
                // Each listed number is drawn in turn with the lit brush; a number listed twice
                // would draw the same line again.
                foreach (int seg in lightSegList) {
                    DrawSegment(context, rect, this.GetLitBrush(), seg);
                }
            }
            finally {
                // Pops the opacity pushed before the try, returning the context to its state
                // before the lit pass.
                context.Pop();
            }
        }
    }
    #endregion
}
