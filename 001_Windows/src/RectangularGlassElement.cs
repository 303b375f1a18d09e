/*
 * Paints a glass overlay across the element's whole box for rectangular gauges, in a shape fixed
 * at construction, and takes no pointer input. OnRender works out an outer and an inset inner
 * rectangle and a corner size, and fills the band between them with 75% opaque black. It then
 * covers the outer shape with a 30% black-white-black vertical gradient. Last, it adds two thin
 * white diagonal strips near the top-right corner. RectangularGlassType.None returns at once and
 * draws nothing.
 */
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Media;
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;

internal sealed class RectangularGlassElement : GaugeElement
{
    static RectangularGlassElement()
    {
        // With hit testing off by default, pointer input passes through the overlay to whatever
        // lies beneath.
        RectangularGlassElement.IsHitTestVisibleProperty.OverrideMetadata(typeof(RectangularGlassElement), new FrameworkPropertyMetadata(false));
    }

    private RectangularGlassType _GlassType = RectangularGlassType.None;

    internal RectangularGlassElement(RectangularGlassType type)
    {
        this._GlassType = type;
    }

    protected override void OnRender(DrawingContext dc)
    {
        if (this._GlassType == RectangularGlassType.None)
        {
            return;
        }

        Geometry glassGeometry = null;
        Rect rect = new Rect(new Point(), new Size(this.ActualWidth, this.ActualHeight));
        // A fifth of the shorter side, floored at 2: 200 by 100 gives 20, and a 5 by 5 element
        // gives 2 rather than 1.
        double radius = Math.Max(Math.Min(this.ActualWidth, this.ActualHeight) * 0.2, 2);
        // The gradient runs top to bottom: black at 0, white at 0.284 and black again at 1, so the
        // lightest band sits in the upper third.
        LinearGradientBrush brush = new LinearGradientBrush();
        brush.StartPoint = new Point(0.5, 0);
        brush.EndPoint = new Point(0.5, 1);
        brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 1d));
        brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 255, 255), 0.284d));
        brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0));
        brush.Opacity = 0.3;

        Rect innerRect = new Rect(new Point(), new Size(this.ActualWidth, this.ActualHeight));
        // Shrunk by 5% of the half shorter side, as the circular glass is, so the dark ring
        // between the two rectangles shows.
        double inset = -Math.Min(this.ActualWidth, this.ActualHeight) / 2 * 0.05;
        // For 200 by 100 the inset is -2.5, which leaves an inner rectangle at (2.5,2.5) sized 195
        // by 95.
        innerRect.Inflate(inset, inset);
        // Assigned only in the cases that round corners; the Rectangle case never reads it.
        double offset;

        switch (this._GlassType)
        {
            case RectangularGlassType.ClippedRectangle:
                #region ClippedRectangle
                // The corner size is 40% of radius, 8 for a 200 by 100 element. The inner shape
                // reuses the same value rather than a smaller one.
                offset = radius * 0.4d;
                {
                    SolidColorBrush bg = new SolidColorBrush(Colors.Black);
                    bg.Opacity = 0.75d;
                    Geometry ringGeometry = Geometry.Combine(new RoundedRectangle(rect, offset, offset, true), new RoundedRectangle(innerRect, offset, offset, true), GeometryCombineMode.Exclude, null);
                    dc.DrawGeometry(bg, null, ringGeometry);
                    glassGeometry = new RoundedRectangle(rect, offset, offset, true);
                    dc.DrawGeometry(brush, null, glassGeometry);
                }
                break;
                #endregion

            case RectangularGlassType.Rectangle:
                #region Rectangle
                {
                    SolidColorBrush bg = new SolidColorBrush(Colors.Black);
                    bg.Opacity = 0.75d;
                    Geometry ringGeometry = Geometry.Combine(new RectangleGeometry(rect), new RectangleGeometry(innerRect), GeometryCombineMode.Exclude, null);
                    dc.DrawGeometry(bg, null, ringGeometry);
                    glassGeometry = new RectangleGeometry(rect);
                    dc.DrawGeometry(brush, null, glassGeometry);
                }
                break;
                #endregion

            case RectangularGlassType.RoundedRectangle:
                #region RoundedRectangle
                offset = radius * 0.4d;
                {
                    SolidColorBrush bg = new SolidColorBrush(Colors.Black);
                    bg.Opacity = 0.75d;
                    Geometry ringGeometry = Geometry.Combine(new RectangleGeometry(rect, offset, offset), new RectangleGeometry(innerRect, offset, offset), GeometryCombineMode.Exclude, null);
                    dc.DrawGeometry(bg, null, ringGeometry);
                    glassGeometry = new RectangleGeometry(rect, offset, offset);
                    dc.DrawGeometry(brush, null, glassGeometry);
                }
                break;
                #endregion

            case RectangularGlassType.RoundedSideRectangle:
                #region RoundedSideRectangle
                // Half the shorter side rounds the short ends fully: 200 by 100 gives 50, which
                // turns the outline into a capsule.
                offset = System.Math.Min(rect.Height, rect.Width) / 2;
                {
                    SolidColorBrush bg = new SolidColorBrush(Colors.Black);
                    bg.Opacity = 0.75d;
                    Geometry ringGeometry = Geometry.Combine(new RectangleGeometry(rect, offset, offset), new RectangleGeometry(innerRect, offset, offset), GeometryCombineMode.Exclude, null);
                    dc.DrawGeometry(bg, null, ringGeometry);
                    glassGeometry = new RectangleGeometry(rect, offset, offset);
                    dc.DrawGeometry(brush, null, glassGeometry);
                }
                break;
                #endregion

            default: break;
        }

        #region Decorate
        {
            // Highlights are drawn for every type that got past the None check, including any
            // value the switch ignored. The factor sets how far from the corner the strips start,
            // and it is larger for RoundedSideRectangle.
            double factor = 0.25;
            if (this._GlassType == RectangularGlassType.RoundedSideRectangle)
            {
                factor = 0.4;
            }

            PathFigure pathFigure = null;
            PathFigure pathFigure1 = null;
            double offsetlen = 0;
            double beginX = 0;
            double beginY = 0;
            // In both branches the extra ratio cancels, so beginX and beginY each lie factor times
            // the shorter side in from the right and top edges. offsetlen is 1.25% of the longer
            // side.
            if (rect.Height > rect.Width)
            {
                beginX = rect.Right - rect.Width * factor;
                beginY = rect.Top + rect.Height * factor * rect.Width / rect.Height;
                offsetlen = rect.Height * 0.0125;
            }
            else
            {
                beginX = rect.Right - rect.Width * factor * rect.Height / rect.Width;
                beginY = rect.Top + rect.Height * factor;
                offsetlen = rect.Width * 0.0125;
            }

            // Example with 200 by 100 and factor 0.25: beginX is 175, beginY 25, offsetlen 2.5 and
            // offset1 5, so y is 5 and x is 195.
            double offset1 = 2 * offsetlen;
            double y = rect.Top + offset1;
            double x = rect.Right - offset1;

            // The first strip is a thin quadrilateral from (175,5) to (195,25), widened by
            // offsetlen to (195,27.5) and (172.5,5) in the example.
            pathFigure = new PathFigure();
            pathFigure.StartPoint = new Point(beginX, y);
            pathFigure.Segments.Add(new LineSegment(new Point(x, beginY), true));
            pathFigure.Segments.Add(new LineSegment(new Point(x, beginY + offsetlen), true));
            pathFigure.Segments.Add(new LineSegment(new Point(beginX - offsetlen, y), true));
            pathFigure.Segments.Add(new LineSegment(pathFigure.StartPoint, true));
            pathFigure.IsClosed = true;

            // The second strip sits offset1 further from the corner: (170,5), (195,30),
            // (195,32.5), (167.5,5) in the example.
            pathFigure1 = new PathFigure();
            pathFigure1.StartPoint = new Point(beginX - offset1, y);
            pathFigure1.Segments.Add(new LineSegment(new Point(x, beginY + offset1), true));
            pathFigure1.Segments.Add(new LineSegment(new Point(x, beginY + offset1 + offsetlen), true));
            pathFigure1.Segments.Add(new LineSegment(new Point(beginX - offset1 - offsetlen, y), true));
            pathFigure1.Segments.Add(new LineSegment(pathFigure1.StartPoint, true));
            pathFigure1.IsClosed = true;

            // One 50% opaque white gradient serves both strips, and each strip is filled as its
            // own PathGeometry with no stroke.
            Brush brush1 = LinearGradientBrushExtension.CreateBrush(
            ColorScaling.ShadeColor(Colors.White, 0.0f),
            ColorScaling.ShadeColor(Colors.White, 0.5f),
            LinearGradientType.TopToBottom);
            brush1.Opacity = 0.5;

            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(pathFigure);
            dc.DrawGeometry(brush1, null, pathGeometry);

            PathGeometry pathGeometry1 = new PathGeometry();
            pathGeometry1.Figures.Add(pathFigure1);
            dc.DrawGeometry(brush1, null, pathGeometry1);
        }
        #endregion

        base.OnRender(dc);
    }
}
