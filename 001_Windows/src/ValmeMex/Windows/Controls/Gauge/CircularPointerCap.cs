/*
 * Draws the hub at the center of a circular gauge pointer, either as one of eight built-in circle
 * or gear styles or from a supplied image or geometry. OnRender reads the dependency properties on
 * each pass. It may rotate the drawing context around the element center by StartAngle plus
 * ValueAngle, and it builds an outline pen from the border properties. It then sizes a square from
 * PointerExtent against Radius and picks shapes and brushes by CapType. With the background
 * effect, a built-in style draws an outer shape and a smaller inner shape, filled with gradients
 * derived from a solid Background color; without it, the outer shape is filled with Background as
 * given. The rotation is popped in a finally block before base.OnRender runs.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Media;

namespace ValmeMex.Windows.Controls.Gauge {

  /// <summary>
  /// Represents a cap for a CircularPointerNeedle.
  /// </summary>
  public class CircularPointerCap : CircularPointerBase {

    /// <summary>
    /// Identifies the CanRotate dependency property.
    /// </summary>
    public static readonly DependencyProperty CanRotateProperty = DependencyProperty.Register("CanRotate", typeof(Boolean), typeof(CircularPointerCap), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Identifies the CapType dependency property.
    /// </summary>
    public static readonly DependencyProperty CapTypeProperty = DependencyProperty.Register("CapType", typeof(PointerCapType), typeof(CircularPointerCap), new FrameworkPropertyMetadata(PointerCapType.CircleConcave, FrameworkPropertyMetadataOptions.AffectsRender));
    
    /// <summary>
    /// Identifies the Geometry dependency property.
    /// </summary>
    public static readonly DependencyProperty GeometryProperty = CircularPointerNeedle.GeometryProperty.AddOwner(typeof(CircularPointerCap));
    
    /// <summary>
    /// Identifies the ImageSource dependency property.
    /// </summary>
    public static readonly DependencyProperty ImageSourceProperty = CircularPointerNeedle.ImageSourceProperty.AddOwner(typeof(CircularPointerCap));

    /// <summary>
    /// Identifies the IsBackgroundEffectEnabled dependency property.
    /// </summary>
    public static readonly DependencyProperty IsBackgroundEffectEnabledProperty = GaugeBase.IsBackgroundEffectEnabledProperty.AddOwner(typeof(CircularPointerCap), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
    
    /// <summary>
    /// Changes the default PointerExtent only for this type, to a 20-pixel unit marked
    /// AffectsRender, so a changed extent redraws the cap and other pointer types keep their own
    /// defaults.
    /// </summary>
    static CircularPointerCap() {
      PointerExtentProperty.OverrideMetadata(typeof(CircularPointerCap), new FrameworkPropertyMetadata(Unit.Pixel(20), FrameworkPropertyMetadataOptions.AffectsRender));
    }

    /// <summary>
    /// Gets or sets a Boolean indicating whether the pointer cap can rotate.
    /// </summary>
    public Boolean CanRotate {
      // OnRender reads this on each pass. When it is false the cap is drawn at angle 0 whatever
      // the value, so its gradients stay fixed while the value changes.
      get { return (Boolean)GetValue(CanRotateProperty); }
      set { SetValue(CanRotateProperty, value); }
    }
    
    /// <summary>
    /// Gets or sets a value indicating the type of pointer cap.
    /// </summary>
    public PointerCapType CapType {
      // Selects the branch of the switch in OnRender. A value that matches no case draws nothing
      // apart from the base rendering.
      get { return (PointerCapType)GetValue(CapTypeProperty); }
      set { SetValue(CapTypeProperty, value); }
    }
    
    /// <summary>
    /// Gets or sets the geometry to use for a custom needle.
    /// </summary>
    public Geometry Geometry {
      // Shares CircularPointerNeedle's property identifier through AddOwner. OnRender uses it only
      // when CapType is CustomGeometry, stretched to fill the extent square.
      get { return (Geometry)GetValue(GeometryProperty); }
      set { SetValue(GeometryProperty, value); }
    }
    
    /// <summary>
    /// Gets or sets the image source to use for a custom needle.
    /// </summary>
    public ImageSource ImageSource {
      // Used only when CapType is CustomImage. The image is drawn at its own Width and Height,
      // centered on the element, and is not scaled to PointerExtent.
      get { return (ImageSource)GetValue(ImageSourceProperty); }
      set { SetValue(ImageSourceProperty, value); }
    }

    /// <summary>
    /// Gets or sets a Boolean indicating whether the background effect is enabled.
    /// </summary>
    public Boolean IsBackgroundEffectEnabled {
      // Has an effect only when Background is a SolidColorBrush, because the gradients are derived
      // from that brush's single Color; any other brush is drawn unchanged.
      get { return (Boolean)GetValue(IsBackgroundEffectEnabledProperty); }
      set { SetValue(IsBackgroundEffectEnabledProperty, value); }
    }

    /// <internalonly/>        
    protected override AutomationPeer OnCreateAutomationPeer() {
        // Returning null makes WPF create no automation peer, so the cap is not exposed to UI
        // Automation clients.
        return null;
    }

    /// <internalonly/>        
    protected override void OnRender(DrawingContext drawingContext) {
      // Angle in degrees for the RotateTransform below. For example, StartAngle 135 and ValueAngle
      // 90 give 225, which turns the cap about its center; with CanRotate false the angle stays 0.
      double rotateAngle = 0;
      if (CanRotate)
        rotateAngle = ValueAngle + StartAngle;

      // Center of the render area. The rotation pivots here, and every built-in shape and the
      // custom image are centered on this point.
      Point p = new Point(ActualWidth / 2, ActualHeight / 2);
      
      // Rotate all subsequent rendering...
      drawingContext.PushTransform(new RotateTransform(rotateAngle, p.X, p.Y));

      // The finally block pops the rotation even if drawing throws, so the context stays balanced
      // and base.OnRender draws unrotated.
      try {
        // Stays null when there is no BorderBrush or BorderWidth is 0, and DrawGeometry then fills
        // with no outline. Only the outer shape of each style gets this pen; the inner shapes are
        // drawn with a null pen.
        Pen pen = null;
        if (null != BorderBrush && BorderWidth != 0) {
          pen = new Pen();
          pen.Brush = BorderBrush;
          pen.DashStyle = BorderDashStyle;
          pen.Thickness = BorderWidth;
        }

        // The effects need one concrete color to derive gradient stops from, so they are enabled
        // only for a SolidColorBrush background. Otherwise baseColor stays Transparent and is
        // never used.
        Boolean isEffectEnabled = false;
        Color baseColor = Colors.Transparent;
        if (Background is SolidColorBrush) {
          isEffectEnabled = IsBackgroundEffectEnabled;
          baseColor = ((SolidColorBrush)Background).Color;
        }

        // Side length of the square the cap fills, resolved against Radius. For example, an extent
        // of 20 pixels gives an offset of 10, so rect spans from the center minus 10 to the center
        // plus 10 on both axes.
        double extent = PointerExtent.GetPixels(Radius);
        double offset = extent / 2;

        Rect rect = new Rect(new Point(p.X - offset, p.Y - offset), new Size(extent, extent));

        Geometry geometry = null;

        // Each built-in style keeps the same order. It builds the outer shape, draws its shadow
        // first so the fill covers it, and fills it; with effects on, it then shrinks rect and
        // draws an inner shape on top.
        switch (CapType) {
          case PointerCapType.CircleConcave:
            geometry = new EllipseGeometry(rect);
            if (HasDropShadow)
              ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, rotateAngle);
            if (isEffectEnabled) {
              Brush brush = LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(baseColor, 2f), baseColor, LinearGradientType.TopLeftToBottomRight);
              drawingContext.DrawGeometry(brush, pen, geometry);
              // A negative Inflate shrinks every side by the given amount, so the width drops by
              // 30% in total. For example, a 20 by 20 rect becomes 14 by 14 around the same
              // center. The inner disk uses the opposite diagonal gradient to the outer ring.
              rect.Inflate(rect.Width * -0.15, rect.Height * -0.15);
              geometry = new EllipseGeometry(rect);
              brush = LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(baseColor, 2f), baseColor, LinearGradientType.TopRightToBottomLeft);
              drawingContext.DrawGeometry(brush, null, geometry);
            }
            else
              drawingContext.DrawGeometry(Background, pen, geometry);
            break;

          case PointerCapType.CircleConvex:
            geometry = new EllipseGeometry(rect);
            if (HasDropShadow)
              ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, rotateAngle);
            if (isEffectEnabled) {
              Brush brush = new SolidColorBrush(baseColor);
              drawingContext.DrawGeometry(brush, pen, geometry);
              // Shrinks each side by 5%, leaving a thin rim of solid baseColor around the radial
              // highlight. For example, a 20-pixel rect becomes 18 pixels.
              rect.Inflate(rect.Width * -0.05, rect.Height * -0.05);
              geometry = new EllipseGeometry(rect);
              RadialGradientBrush radialBrush = new RadialGradientBrush();
              // These points are relative to the inner shape's bounding box, which places the
              // gradient center toward its upper right. A radius of 1.0 equals the full width and
              // height of that box.
              radialBrush.GradientOrigin = radialBrush.Center = new Point(0.75, 0.25);
              radialBrush.RadiusX = radialBrush.RadiusY = 1.0;
              radialBrush.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(baseColor, 2.5f), 0.0));
              radialBrush.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(baseColor, 7f), 0.3));
              radialBrush.GradientStops.Add(new GradientStop(baseColor, 1.0));
              drawingContext.DrawGeometry(radialBrush, null, geometry);
            }
            else
              drawingContext.DrawGeometry(Background, pen, geometry);
            break;

          case PointerCapType.CircleFlat:
            geometry = new EllipseGeometry(rect);
            if (HasDropShadow)
              ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, rotateAngle);

            if (isEffectEnabled) {
              Brush brush = LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(baseColor, 5f), baseColor, LinearGradientType.TopLeftToBottomRight);
              drawingContext.DrawGeometry(brush, pen, geometry);
              // The flat style shrinks each side by 5% and fills the inner disk with a
              // left-to-right gradient over the diagonal outer gradient.
              rect.Inflate(rect.Width * -0.05, rect.Height * -0.05);
              geometry = new EllipseGeometry(rect);
              brush = LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(baseColor, 1f), baseColor, LinearGradientType.LeftToRight);
              drawingContext.DrawGeometry(brush, null, geometry);
            }
            else
              drawingContext.DrawGeometry(Background, pen, geometry);
            break;

          case PointerCapType.CircleShiny:
            geometry = new EllipseGeometry(rect);
            if (HasDropShadow)
              ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, rotateAngle);
            if (isEffectEnabled) {
              // Unlike the other effects, the outer fill of the shiny style starts from white
              // instead of from a color derived from baseColor.
              Brush brush = LinearGradientBrushExtension.CreateBrush(Colors.White, ColorScaling.ScaleColor(baseColor, 5f), LinearGradientType.TopToBottom, 1);
              drawingContext.DrawGeometry(brush, pen, geometry);
              // Shrinks each side by 10%, so a 20-pixel rect becomes 16 pixels before the same
              // radial highlight as the convex style is drawn.
              rect.Inflate(rect.Width * -0.1, rect.Height * -0.1);
              geometry = new EllipseGeometry(rect);
              RadialGradientBrush radialBrush = new RadialGradientBrush();
              radialBrush.GradientOrigin = radialBrush.Center = new Point(0.75, 0.25);
              radialBrush.RadiusX = radialBrush.RadiusY = 1.0;
              radialBrush.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(baseColor, 2.5f), 0.0));
              radialBrush.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(baseColor, 7f), 0.3));
              radialBrush.GradientStops.Add(new GradientStop(baseColor, 1.0));
              drawingContext.DrawGeometry(radialBrush, null, geometry);
            }
            else
              drawingContext.DrawGeometry(Background, pen, geometry);
            break;

          case PointerCapType.GearConcave:
            // Each gear style repeats the circle style with the same suffix, but draws a StarShape
            // built from the same rect in place of the ellipse.
            geometry = new StarShape(rect, rect.Width * 0.05, 20);
            if (HasDropShadow)
              ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, rotateAngle);
            if (isEffectEnabled) {
              Brush brush = LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(baseColor, 2f), baseColor, LinearGradientType.TopLeftToBottomRight);
              drawingContext.DrawGeometry(brush, pen, geometry);
              rect.Inflate(rect.Width * -0.15, rect.Height * -0.15);
              // The star is rebuilt from the shrunk rect, so its second argument, 5% of the new
              // width, shrinks with it.
              geometry = new StarShape(rect, rect.Width * 0.05, 20);
              brush = LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(baseColor, 2f), baseColor, LinearGradientType.TopRightToBottomLeft);
              drawingContext.DrawGeometry(brush, null, geometry);
            }
            else
              drawingContext.DrawGeometry(Background, pen, geometry);
            break;

          case PointerCapType.GearConvex:
            geometry = new StarShape(rect, rect.Width * 0.05, 20);
            if (HasDropShadow)
              ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, rotateAngle);
            if (isEffectEnabled) {
              Brush brush = new SolidColorBrush(baseColor);
              drawingContext.DrawGeometry(brush, pen, geometry);
              rect.Inflate(rect.Width * -0.05, rect.Height * -0.05);
              geometry = new StarShape(rect, rect.Width * 0.05, 20);
              RadialGradientBrush radialBrush = new RadialGradientBrush();
              radialBrush.GradientOrigin = radialBrush.Center = new Point(0.75, 0.25);
              radialBrush.RadiusX = radialBrush.RadiusY = 1.0;
              radialBrush.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(baseColor, 2.5f), 0.0));
              radialBrush.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(baseColor, 7f), 0.3));
              radialBrush.GradientStops.Add(new GradientStop(baseColor, 1.0));
              drawingContext.DrawGeometry(radialBrush, null, geometry);
            }
            else
              drawingContext.DrawGeometry(Background, pen, geometry);
            break;

          case PointerCapType.GearFlat:
            geometry = new StarShape(rect, rect.Width * 0.05, 20);
            if (HasDropShadow)
              ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, rotateAngle);

            if (isEffectEnabled) {
              Brush brush = LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(baseColor, 5f), baseColor, LinearGradientType.TopLeftToBottomRight);
              drawingContext.DrawGeometry(brush, pen, geometry);
              rect.Inflate(rect.Width * -0.05, rect.Height * -0.05);
              geometry = new StarShape(rect, rect.Width * 0.05, 20);
              brush = LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(baseColor, 1f), baseColor, LinearGradientType.LeftToRight);
              drawingContext.DrawGeometry(brush, null, geometry);
            }
            else
              drawingContext.DrawGeometry(Background, pen, geometry);
            break;

          case PointerCapType.GearShiny:
            geometry = new StarShape(rect, rect.Width * 0.05, 20);
            if (HasDropShadow)
              ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, rotateAngle);
            if (isEffectEnabled) {
              Brush brush = LinearGradientBrushExtension.CreateBrush(Colors.White, ColorScaling.ScaleColor(baseColor, 5f), LinearGradientType.TopToBottom, 1);
              drawingContext.DrawGeometry(brush, pen, geometry);
              rect.Inflate(rect.Width * -0.1, rect.Height * -0.1);
              geometry = new StarShape(rect, rect.Width * 0.05, 20);
              RadialGradientBrush radialBrush = new RadialGradientBrush();
              radialBrush.GradientOrigin = radialBrush.Center = new Point(0.75, 0.25);
              radialBrush.RadiusX = radialBrush.RadiusY = 1.0;
              radialBrush.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(baseColor, 2.5f), 0.0));
              radialBrush.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(baseColor, 7f), 0.3));
              radialBrush.GradientStops.Add(new GradientStop(baseColor, 1.0));
              drawingContext.DrawGeometry(radialBrush, null, geometry);
            }
            else
              drawingContext.DrawGeometry(Background, pen, geometry);
            break;

          case PointerCapType.CustomImage:
            // A null ImageSource draws nothing for this style. The image is drawn inside the
            // pushed rotation, so it turns when CanRotate is true.
            if (null != ImageSource) {
              ImageDrawing imageDrawing = new ImageDrawing(ImageSource, new Rect(p.X - ImageSource.Width / 2, p.Y - ImageSource.Height / 2, ImageSource.Width, ImageSource.Height));
              drawingContext.DrawDrawing(imageDrawing);
            }
            break;

          case PointerCapType.CustomGeometry:
            // A null Geometry draws nothing. The supplied Geometry is not modified; it is fitted
            // to the cap only through a pushed transform.
            if (null != Geometry) {
              try {
                // Worked example: bounds of (0,0,10,10) and a rect of (40,40,20,20) give a scale
                // of 2 about (5,5), which spans -5 to 15, and a translation of 45, which moves
                // that span to 40 to 60.
                Rect b = Geometry.Bounds;
                double dx = rect.Left + rect.Width / 2 - (b.Left + b.Width / 2);
                double dy = rect.Top + rect.Height / 2 - (b.Top + b.Height / 2);
                // Each axis is scaled separately, so a geometry that is not square is stretched to
                // fill the square exactly.
                double sx = rect.Width / b.Width;
                double sy = rect.Height / b.Height;
                TransformGroup group = new TransformGroup();
                // The scale pivots on the bounds center, which the translation then moves onto
                // the dial center.
                group.Children.Add(new ScaleTransform(sx, sy, b.Left + b.Width / 2, b.Top + b.Height / 2));
                group.Children.Add(new TranslateTransform(dx, dy));
                // This is pushed inside the rotation, so the fitting applies first in geometry
                // space and the rotation after it. The shadow is drawn through the same
                // transforms.
                drawingContext.PushTransform(group);
                if (HasDropShadow)
                  ShadowPainter.DrawShadow(drawingContext, Geometry, 2, 2, rotateAngle);
                drawingContext.DrawGeometry(Background, pen, Geometry);
              }
              finally {
                // Pops only the fitting group; the outer finally block pops the rotation.
                drawingContext.Pop();
              }
            }
            break;
        }
      }
      finally {
        drawingContext.Pop();
      }

      // Runs after the rotation has been popped, so whatever the base class draws does not rotate
      // with the cap.
      base.OnRender(drawingContext);
    }
  }
}
