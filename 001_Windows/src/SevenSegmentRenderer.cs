/*
 * Draws text as seven-segment digits and letters, one character cell at a time, for the
 * DigitalDisplayBase drawing loop. Each ordinary character first gets all seven segments in the
 * unlit brush. Then the segments looked up for that character are painted again in the lit brush,
 * under the animated opacity. Periods and colons are drawn as round dots instead, and
 * IsSeparatorChar reports exactly those two characters to the base class. Brushes and opacity
 * always come from base-class getters at draw time.
 */
using System.Windows;
using System.Windows.Media;

sealed class SevenSegmentRenderer : DigitalDisplayBase
{
    public SevenSegmentRenderer()
    {
    }

    /// <summary>
    /// Segments are numbered 1 top, 2 upper-left, 3 upper-right, 4 lower-left, 5 lower-right, 6
    /// bottom and 7 middle. Stroke width is one twenty-first of the cell height: a 42-unit cell
    /// gives thickness 2, and segment 1 runs at y = top+1 from left+3 to right-3. Triangle caps add
    /// a point half a thickness long, so the 1.5-thickness insets let neighbouring segments meet
    /// without overlapping.
    /// </summary>
    static void DrawSegment(DrawingContext drawingContext, Rect bounds, Brush brush, int segment)
    {
        double centerY = bounds.Top + bounds.Height / 2;
        double thickness = bounds.Height / 21;

        Pen pen = new Pen();
        pen.Brush = brush;
        pen.EndLineCap = PenLineCap.Triangle;
        pen.StartLineCap = PenLineCap.Triangle;
        pen.Thickness = thickness;

        // A segment number outside 1 to 7 matches no case and leaves both points at (0,0).
        Point startPoint = new Point(0, 0);
        Point endPoint = new Point(0, 0);

        switch (segment)
        {
            case 1:
                startPoint.X = bounds.Left + thickness * 1.5;
                startPoint.Y = bounds.Top + thickness * 0.5;
                endPoint.X = bounds.Right - thickness * 1.5;
                endPoint.Y = startPoint.Y;
                break;

            case 2:
                startPoint.X = bounds.Left + thickness * 0.5;
                startPoint.Y = bounds.Top + thickness * 1.5;
                endPoint.X = startPoint.X;
                // Vertical segments stop one thickness short of the center line. With the triangle
                // cap, their tips then just touch the middle segment's edge.
                endPoint.Y = centerY - thickness;
                break;
            case 3:
                startPoint.X = bounds.Right - thickness * 0.5;
                startPoint.Y = bounds.Top + thickness * 1.5;
                endPoint.X = startPoint.X;
                endPoint.Y = centerY - thickness;
                break;

            case 4:
                startPoint.X = bounds.Left + thickness * 0.5;
                startPoint.Y = centerY + thickness;
                endPoint.X = startPoint.X;
                endPoint.Y = bounds.Bottom - thickness * 1.5;
                break;

            case 5:
                startPoint.X = bounds.Right - thickness * 0.5;
                startPoint.Y = centerY + thickness;
                endPoint.X = startPoint.X;
                endPoint.Y = bounds.Bottom - thickness * 1.5;
                break;

            case 6:
                startPoint.X = bounds.Left + thickness * 1.5;
                startPoint.Y = bounds.Bottom - thickness * 0.5;
                endPoint.X = bounds.Right - thickness * 1.5;
                endPoint.Y = startPoint.Y;
                break;

            case 7:
                startPoint.X = bounds.Left + thickness * 1.5;
                startPoint.Y = centerY;
                endPoint.X = bounds.Right - thickness * 1.5;
                endPoint.Y = startPoint.Y;
                break;
        }

        drawingContext.DrawLine(pen, startPoint, endPoint);
    }

    protected override bool IsSeparatorChar(char character)
    {
        return '.' == character || ':' == character;
    }

    protected override void DrawCharacter(DrawingContext drawingContext, Rect bounds, char character)
    {
        if ('.' == character)
        {
            // The dot is 60% of the cell width and is centered with a 20% margin each side,
            // resting on the bottom edge. For example, width 10 gives a 6-unit dot starting 2
            // units in.
            double diameter = bounds.Width * 0.6;
            double left = bounds.Left + bounds.Width * 0.2;

            // Every PushOpacity is paired with Pop in finally, so the drawing context's stack
            // stays balanced even if drawing throws.
            drawingContext.PushOpacity(GetAnimatedOpacity());
            try
            {
                Geometry point = new EllipseGeometry(new Rect(left, bounds.Bottom - diameter, diameter, diameter));

                drawingContext.DrawGeometry(GetLitBrush(), null, point);
            }
            finally
            {
                drawingContext.Pop();
            }
        }
        else if (':' == character)
        {
            double diameter = bounds.Width * 0.6;
            double left = bounds.Left + bounds.Width * 0.2;

            drawingContext.PushOpacity(GetAnimatedOpacity());
            try
            {
                // The two colon dots are centered at one quarter and three quarters of the cell
                // height.
                Geometry point = new EllipseGeometry(new Rect(left, bounds.Top + bounds.Height / 4d - diameter / 2d, diameter, diameter));
                drawingContext.DrawGeometry(GetLitBrush(), null, point);

                point = new EllipseGeometry(new Rect(left, bounds.Top + bounds.Height * 0.75d - diameter / 2d, diameter, diameter));
                drawingContext.DrawGeometry(GetLitBrush(), null, point);
            }
            finally
            {
                drawingContext.Pop();
            }
        }
        else
        {
            // This array is the set of segments to light. A space lights none but still gets the
            // unlit segments. Any character not listed falls to the default and shows only the
            // middle segment.
            int[] litSegments = new int[] { };

            switch (character)
            {
                case ' ': litSegments = new int[] { }; break;

                // Several patterns are shared. I, 1 and the upper-right pair are the same; O and 0
                // are the same; T and 7 are the same; V, W and X all light 4, 6, 5, so those
                // characters look identical.
                case 'a': case 'A': litSegments = new int[] { 1, 2, 3, 4, 5, 7 }; break;
                case 'b': case 'B': litSegments = new int[] { 2, 4, 6, 5, 7 }; break;
                case 'c': case 'C': litSegments = new int[] { 1, 2, 4, 6 }; break;
                case 'd': case 'D': litSegments = new int[] { 3, 5, 6, 4, 7 }; break;
                case 'e': case 'E': litSegments = new int[] { 1, 2, 4, 6, 7 }; break;
                case 'f': case 'F': litSegments = new int[] { 1, 2, 4, 7 }; break;
                case 'g': case 'G': litSegments = new int[] { 1, 2, 4, 6, 5 }; break;
                case 'h': case 'H': litSegments = new int[] { 2, 4, 3, 5, 7 }; break;
                case 'i': case 'I': litSegments = new int[] { 3, 5 }; break;
                case 'j': case 'J': litSegments = new int[] { 3, 5, 6, 4 }; break;
                case 'k': case 'K': litSegments = new int[] { 2, 4, 7, 6 }; break;
                case 'l': case 'L': litSegments = new int[] { 2, 4, 6 }; break;
                case 'm': case 'M': litSegments = new int[] { 1, 2, 4, 3, 5 }; break;
                case 'n': case 'N': litSegments = new int[] { 4, 7, 5 }; break;
                case 'o': case 'O': litSegments = new int[] { 1, 2, 4, 6, 3, 5 }; break;
                case 'p': case 'P': litSegments = new int[] { 1, 2, 4, 7, 3 }; break;
                case 'q': case 'Q': litSegments = new int[] { 1, 2, 7, 3, 5 }; break;
                case 'r': case 'R': litSegments = new int[] { 7, 4 }; break;
                case 's': case 'S': litSegments = new int[] { 1, 2, 7, 5, 6 }; break;
                case 't': case 'T': litSegments = new int[] { 1, 3, 5 }; break;
                case 'u': case 'U': litSegments = new int[] { 4, 6, 5, 2, 3 }; break;
                case 'v': case 'V': litSegments = new int[] { 4, 6, 5 }; break;
                case 'w': case 'W': litSegments = new int[] { 4, 6, 5 }; break;
                case 'x': case 'X': litSegments = new int[] { 4, 6, 5 }; break;
                case 'y': case 'Y': litSegments = new int[] { 2, 7, 3, 5, 6 }; break;
                case 'z': case 'Z': litSegments = new int[] { 1, 3, 7, 4, 6 }; break;

                case '1': litSegments = new int[] { 3, 5 }; break;
                case '2': litSegments = new int[] { 1, 3, 7, 4, 6 }; break;
                case '3': litSegments = new int[] { 1, 3, 7, 5, 6 }; break;
                case '4': litSegments = new int[] { 2, 7, 3, 5 }; break;
                case '5': litSegments = new int[] { 1, 2, 7, 5, 6 }; break;
                case '6': litSegments = new int[] { 1, 2, 7, 4, 5, 6 }; break;
                case '7': litSegments = new int[] { 1, 3, 5 }; break;
                case '8': litSegments = new int[] { 1, 2, 3, 4, 5, 6, 7 }; break;
                case '9': litSegments = new int[] { 1, 2, 3, 7, 5, 6 }; break;
                case '0': litSegments = new int[] { 1, 2, 4, 6, 3, 5 }; break;
                default:
                    litSegments = new int[] { 7 };
                    break;
            }

            // The unlit pass comes first and at full opacity, so the lit pass paints over it.
            // Swapping the two passes would hide lit segments under unlit ones.
            for (int i = 1; i <= 7; i++)
                DrawSegment(drawingContext, bounds, GetUnlitBrush(), i);

            // Only the lit segments fade with the animated opacity; the unlit background stays
            // constant.
            drawingContext.PushOpacity(GetAnimatedOpacity());
            try
            {
                int segmentCount = litSegments.Length;
                for (int i = 0; i < segmentCount; ++i)
                    DrawSegment(drawingContext, bounds, GetLitBrush(), litSegments[i]);
            }
            finally
            {
                drawingContext.Pop();
            }
        }
    }
}
