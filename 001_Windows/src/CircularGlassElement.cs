/*
 * Paints a glass overlay for a circular gauge in one of several shapes fixed at construction, and
 * takes no mouse input. OnRender gets one radius by passing half the element's shorter side to
 * CircularGaugeBase.GetRadius(this).GetPixels. For the chosen shape it draws a 75% opaque black
 * frame and then the translucent radial-gradient glass over it. For each of the four shapes it
 * then adds three faint white AnnularSector highlights. CircularGlassType.None paints nothing.
 */
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Media;
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;

internal sealed class CircularGlassElement : GaugeElement
{
    /// <summary>
    /// With hit testing off by default, mouse input passes through the overlay to the gauge parts
    /// beneath it.
    /// </summary>
    static CircularGlassElement()
    {
        CircularGlassElement.IsHitTestVisibleProperty.OverrideMetadata(typeof(CircularGlassElement), new FrameworkPropertyMetadata(false));
    }

    /// <summary>
    /// Set once by the constructor; OnRender reads it on every pass to pick the shape.
    /// </summary>
    private CircularGlassType _GlassType = CircularGlassType.None;

    internal CircularGlassElement(CircularGlassType type)
    {
        this._GlassType = type;
    }

    protected override void OnRender(DrawingContext dc)
    {
        // None returns before any brush or geometry is built, so base.OnRender is not reached in
        // that case.
        if (this._GlassType == CircularGlassType.None)
        {
            return;
        }

        Geometry glassGeometry = null;
        Point center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
        // For a 300 by 260 element GetPixels receives 130; every size below is a fraction of the
        // radius it returns.
        double radius = CircularGaugeBase.GetRadius(this).GetPixels(Math.Min(this.ActualWidth / 2d, this.ActualHeight / 2d));
        // All four shapes share this glass brush: light at offset 0 and black from 0.942 outward,
        // with the origin moved toward the upper right and 30% opacity so the dial shows through.
        RadialGradientBrush brush = new RadialGradientBrush();
        brush.GradientOrigin = new Point(0.704, 0.2);
        brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 0, 0, 0), 0.942));
        brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 255, 248, 248), 0));
        brush.Opacity = 0.3;

        // This value is negative, so Inflate shrinks the rectangle. Radius 100 gives -5, and the
        // CircularGear inner rectangle goes from 200 by 200 to 190 by 190. Only that case uses it.
        double offset = -radius * 0.05;

        switch (this._GlassType)
        {
            case CircularGlassType.Circular:
                #region Circular
                {
                    // Each case draws the dark frame first and the glass second, because later
                    // DrawGeometry calls paint over earlier ones.
                    SolidColorBrush bg = new SolidColorBrush(Colors.Black);
                    bg.Opacity = 0.75d;
                    glassGeometry = new RingSector(center, radius, radius * 0.05d, 0d, 360d);
                    dc.DrawGeometry(bg, null, glassGeometry);
                }
                glassGeometry = new EllipseGeometry(center, radius, radius);
                dc.DrawGeometry(brush, null, glassGeometry);
                break;
                #endregion

            case CircularGlassType.CircularGear:
                #region CircularGear
                {
                    Rect rect = new Rect(center.X - radius, center.Y - radius, radius * 2d, radius * 2d);
                    Rect innerGearRect = new Rect(center.X - radius, center.Y - radius, radius * 2d, radius * 2d);
                    innerGearRect.Inflate(offset, offset);

                    SolidColorBrush bg = new SolidColorBrush(Colors.Black);
                    bg.Opacity = 0.75d;
                    // Excluding the shrunken star from the full-size star leaves the band between
                    // them, which is filled black. The glass then covers only the inner star.
                    Geometry ringGeometry = Geometry.Combine(new StarShape(rect, 5, 12), new StarShape(innerGearRect, 5, 12), GeometryCombineMode.Exclude, null);
                    dc.DrawGeometry(bg, null, ringGeometry);
                    glassGeometry = new StarShape(innerGearRect, 5, 12);
                    dc.DrawGeometry(brush, null, glassGeometry);
                }
                break;
                #endregion

            case CircularGlassType.Fan:
                #region Fan
                {
                    // For radius 130, ring is 10 and innerRadius is 124.
                    double ring = radius / 13;
                    double innerRadius = radius - ring * 0.6;

                    SolidColorBrush bg = new SolidColorBrush(Colors.Black);
                    bg.Opacity = 0.75d;
                    // Excluding the 95% badge from the full one leaves the dark band; for
                    // innerRadius 124 the inner badge uses 117.8.
                    Geometry ringGeometry = Geometry.Combine(new ArcBadge(center, innerRadius), new ArcBadge(center, innerRadius * 0.95), GeometryCombineMode.Exclude, null);
                    dc.DrawGeometry(bg, null, ringGeometry);
                    glassGeometry = new ArcBadge(center, innerRadius);
                    dc.DrawGeometry(brush, null, glassGeometry);
                }
                break;
                #endregion

            case CircularGlassType.Semicircular:
                #region Semicircular
                {
                    SolidColorBrush bg = new SolidColorBrush(Colors.Black);
                    bg.Opacity = 0.75d;
                    // The band lies between the full radius and 95% of it, for example between 130
                    // and 123.5.
                    Geometry ringGeometry = Geometry.Combine(new QuadrantArc(center, radius), new QuadrantArc(center, radius * 0.95), GeometryCombineMode.Exclude, null);
                    dc.DrawGeometry(bg, null, ringGeometry);
                    glassGeometry = new QuadrantArc(center, radius);
                    dc.DrawGeometry(brush, null, glassGeometry);
                }
                break;
                #endregion

            default: break;
        }

        // None has already returned, so this test only lets any other enum value skip the
        // highlights.
        if (this._GlassType == CircularGlassType.Circular
            || this._GlassType == CircularGlassType.CircularGear
            || this._GlassType == CircularGlassType.Fan
            || this._GlassType == CircularGlassType.Semicircular)
        {
            #region Decorate
            // Three stacked highlights whose gradients use rising shade factors (0 to 0.5, 0.5 to
            // 0.7, 0.7 to 0.9). Each is at 30% opacity, so the overlapping parts build up.
            Brush brush1 = LinearGradientBrushExtension.CreateBrush(
                ColorScaling.ShadeColor(Colors.White, 0.0f),
                ColorScaling.ShadeColor(Colors.White, 0.5f),
               LinearGradientType.TopToBottom);

            brush1.Opacity = 0.3;

            glassGeometry = new AnnularSector(center,
              radius * 0.9, radius * 0.82, radius * 0.9, radius * 0.85, 293, 15);
            dc.DrawGeometry(brush1, null, glassGeometry);


            Brush brush2 = LinearGradientBrushExtension.CreateBrush(
               ColorScaling.ShadeColor(Colors.White, 0.5f),
                ColorScaling.ShadeColor(Colors.White, 0.7f),
               LinearGradientType.TopLeftToBottomRight);

            brush2.Opacity = 0.3;

            glassGeometry = new AnnularSector(center,
              radius * 0.9, radius * 0.85, radius * 0.9, radius * 0.85, 310, 5);
            dc.DrawGeometry(brush2, null, glassGeometry);


            Brush brush3 = LinearGradientBrushExtension.CreateBrush(
              ColorScaling.ShadeColor(Colors.White, 0.7f),
               ColorScaling.ShadeColor(Colors.White, 0.9f),
              LinearGradientType.TopLeftToBottomRight);

            brush3.Opacity = 0.3;

            glassGeometry = new AnnularSector(center,
              radius * 0.9, radius * 0.87, radius * 0.9, radius * 0.87, 318, 3);
            dc.DrawGeometry(brush3, null, glassGeometry);
            #endregion
        }


        base.OnRender(dc);
    }
}
