using System.Windows;
using System.Windows.Media;

/// <summary>
/// Draws characters as seven stroked segments; every segment is first drawn unlit, then the lit
/// ones are drawn over it under the animated opacity.
/// </summary>
sealed class SevenSegmentRenderer : DigitalDisplayBase
{
    public SevenSegmentRenderer()
    {
    }

    /// <summary>
    /// Segment numbers run 1 top, 2 upper left, 3 upper right, 4 lower left, 5 lower right, 6
    /// bottom, 7 middle; any other number draws a zero-length line at the origin.
    /// </summary>
    static void DrawSegment(DrawingContext __drawingContext, Rect __bounds, Brush __brush, int __degree)
    {
        double __halfHeight = __bounds.Top + __bounds.Height / 2;
        // Stroke thickness is a twenty-first of the cell height, so a 42-pixel cell gets 2-pixel
        // strokes.
        double __weakness = __bounds.Height / 21;

        Pen __pen = new Pen();
        __pen.Brush = __brush;
        __pen.EndLineCap = PenLineCap.Triangle;
        __pen.StartLineCap = PenLineCap.Triangle;
        __pen.Thickness = __weakness;

        Point __startPoint = new Point(0, 0);
        Point __endPoint = new Point(0, 0);

        switch (__degree)
        {
            case 1:
                // Horizontal segments are inset by one and a half strokes at each end and vertical
                // ones stop one stroke short of the middle, so the triangle caps of neighbouring
                // segments don't overlap.
                __startPoint.X = __bounds.Left + __weakness * 1.5;
                __startPoint.Y = __bounds.Top + __weakness * 0.5;
                __endPoint.X = __bounds.Right - __weakness * 1.5;
                __endPoint.Y = __startPoint.Y;
                break;

            case 2:
                __startPoint.X = __bounds.Left + __weakness * 0.5;
                __startPoint.Y = __bounds.Top + __weakness * 1.5;
                __endPoint.X = __startPoint.X;
                // The upper vertical segments end one stroke above the middle line and the lower
                // ones start one stroke below it, leaving a gap around segment 7.
                __endPoint.Y = __halfHeight - __weakness;
                break;
            case 3:
                __startPoint.X = __bounds.Right - __weakness * 0.5;
                __startPoint.Y = __bounds.Top + __weakness * 1.5;
                __endPoint.X = __startPoint.X;
                __endPoint.Y = __halfHeight - __weakness;
                break;

            case 4:
                __startPoint.X = __bounds.Left + __weakness * 0.5;
                __startPoint.Y = __halfHeight + __weakness;
                __endPoint.X = __startPoint.X;
                __endPoint.Y = __bounds.Bottom - __weakness * 1.5;
                break;

            case 5:
                __startPoint.X = __bounds.Right - __weakness * 0.5;
                __startPoint.Y = __halfHeight + __weakness;
                __endPoint.X = __startPoint.X;
                __endPoint.Y = __bounds.Bottom - __weakness * 1.5;
                break;

            case 6:
                __startPoint.X = __bounds.Left + __weakness * 1.5;
                __startPoint.Y = __bounds.Bottom - __weakness * 0.5;
                __endPoint.X = __bounds.Right - __weakness * 1.5;
                __endPoint.Y = __startPoint.Y;
                break;

            case 7:
                __startPoint.X = __bounds.Left + __weakness * 1.5;
                __startPoint.Y = __halfHeight;
                __endPoint.X = __bounds.Right - __weakness * 1.5;
                __endPoint.Y = __startPoint.Y;
                break;
        }

        __drawingContext.DrawLine(__pen, __startPoint, __endPoint);
    }

    /// <summary>
    /// Separators are the only characters drawn as dots instead of segments.
    /// </summary>
    protected override bool IsSeparatorChar(char __char)
    {
        return '.' == __char || ':' == __char;
    }

    protected override void DrawCharacter(DrawingContext __drawingContext, Rect __bounds, char __char)
    {
        // Separators draw no unlit background, so only the dot itself shows.
        if ('.' == __char)
        {
            // The dot is 60% of the cell width, centred horizontally by the 20% left margin, and
            // sits on the bottom edge.
            double diameter = __bounds.Width * 0.6;
            double left = __bounds.Left + __bounds.Width * 0.2;

            __drawingContext.PushOpacity(GetAnimatedOpacity());
            try
            {
                Geometry point = new EllipseGeometry(new Rect(left, __bounds.Bottom - diameter, diameter, diameter));

                __drawingContext.DrawGeometry(GetLitBrush(), null, point);
            }
            finally
            {
                __drawingContext.Pop();
            }
        }
        else if (':' == __char)
        {
            double diameter = __bounds.Width * 0.6;
            double left = __bounds.Left + __bounds.Width * 0.2;

            __drawingContext.PushOpacity(GetAnimatedOpacity());
            try
            {
                // The two colon dots are centred at one quarter and three quarters of the cell
                // height.
                Geometry point = new EllipseGeometry(new Rect(left, __bounds.Top + __bounds.Height / 4d - diameter / 2d, diameter, diameter));
                __drawingContext.DrawGeometry(GetLitBrush(), null, point);

                point = new EllipseGeometry(new Rect(left, __bounds.Top + __bounds.Height * 0.75d - diameter / 2d, diameter, diameter));
                __drawingContext.DrawGeometry(GetLitBrush(), null, point);
            }
            finally
            {
                __drawingContext.Pop();
            }
        }
        else
        {
            int[] degrees = new int[] { };

            switch (__char)
            {
                // A space lights nothing, which leaves only the unlit segments showing.
                case ' ': degrees = new int[] { }; break;

                case 'a': case 'A': degrees = new int[] { 1, 2, 3, 4, 5, 7 }; break;
                case 'b': case 'B': degrees = new int[] { 2, 4, 6, 5, 7 }; break;
                case 'c': case 'C': degrees = new int[] { 1, 2, 4, 6 }; break;
                case 'd': case 'D': degrees = new int[] { 3, 5, 6, 4, 7 }; break;
                case 'e': case 'E': degrees = new int[] { 1, 2, 4, 6, 7 }; break;
                case 'f': case 'F': degrees = new int[] { 1, 2, 4, 7 }; break;
                case 'g': case 'G': degrees = new int[] { 1, 2, 4, 6, 5 }; break;
                case 'h': case 'H': degrees = new int[] { 2, 4, 3, 5, 7 }; break;
                case 'i': case 'I': degrees = new int[] { 3, 5 }; break;
                case 'j': case 'J': degrees = new int[] { 3, 5, 6, 4 }; break;
                case 'k': case 'K': degrees = new int[] { 2, 4, 7, 6 }; break;
                case 'l': case 'L': degrees = new int[] { 2, 4, 6 }; break;
                case 'm': case 'M': degrees = new int[] { 1, 2, 4, 3, 5 }; break;
                case 'n': case 'N': degrees = new int[] { 4, 7, 5 }; break;
                case 'o': case 'O': degrees = new int[] { 1, 2, 4, 6, 3, 5 }; break;
                case 'p': case 'P': degrees = new int[] { 1, 2, 4, 7, 3 }; break;
                case 'q': case 'Q': degrees = new int[] { 1, 2, 7, 3, 5 }; break;
                case 'r': case 'R': degrees = new int[] { 7, 4 }; break;
                case 's': case 'S': degrees = new int[] { 1, 2, 7, 5, 6 }; break;
                case 't': case 'T': degrees = new int[] { 1, 3, 5 }; break;
                case 'u': case 'U': degrees = new int[] { 4, 6, 5, 2, 3 }; break;
                case 'v': case 'V': degrees = new int[] { 4, 6, 5 }; break;
                // W and X light the same segments as V, so they can't be told apart on the
                // display.
                case 'w': case 'W': degrees = new int[] { 4, 6, 5 }; break;
                case 'x': case 'X': degrees = new int[] { 4, 6, 5 }; break;
                case 'y': case 'Y': degrees = new int[] { 2, 7, 3, 5, 6 }; break;
                case 'z': case 'Z': degrees = new int[] { 1, 3, 7, 4, 6 }; break;

                case '1': degrees = new int[] { 3, 5 }; break;
                case '2': degrees = new int[] { 1, 3, 7, 4, 6 }; break;
                case '3': degrees = new int[] { 1, 3, 7, 5, 6 }; break;
                case '4': degrees = new int[] { 2, 7, 3, 5 }; break;
                case '5': degrees = new int[] { 1, 2, 7, 5, 6 }; break;
                case '6': degrees = new int[] { 1, 2, 7, 4, 5, 6 }; break;
                case '7': degrees = new int[] { 1, 3, 5 }; break;
                case '8': degrees = new int[] { 1, 2, 3, 4, 5, 6, 7 }; break;
                case '9': degrees = new int[] { 1, 2, 3, 7, 5, 6 }; break;
                case '0': degrees = new int[] { 1, 2, 4, 6, 3, 5 }; break;
                // Any character without a mapping lights only the middle segment, so it shows as a
                // dash.
                default:
                    degrees = new int[] { 7 };
                    break;
            }

            // Every segment is painted unlit at full opacity, so the cell outline stays visible
            // whatever the animated opacity is.
            for (int i = 1; i <= 7; i++)
                DrawSegment(__drawingContext, __bounds, GetUnlitBrush(), i);

            __drawingContext.PushOpacity(GetAnimatedOpacity());
            try
            {
                // The lit segments share one opacity push, which the finally block pops even if a
                // draw throws.
                int segmentCount = degrees.Length;
                for (int i = 0; i < segmentCount; ++i)
                    DrawSegment(__drawingContext, __bounds, GetLitBrush(), degrees[i]);
            }
            finally
            {
                __drawingContext.Pop();
            }
        }
    }
}
