/*
 * Draws a marker at the scale's radius and rotates it around the element center by StartAngle plus
 * ValueAngle, so that it follows the value around the dial. OnRender first lays out an unrotated
 * horizontal bar rectangle to the right of the center, placed according to ScalePlacement,
 * ScaleOffset and the scale bar's extent. PointerExtent sets the bar's length along the radius and
 * PointerAscent its thickness. MarkerType then turns that rectangle into a built-in shape, fits a
 * custom geometry into it, or centers a custom image on it. The rotation and any fitting transform
 * are pushed and popped in nested try/finally blocks, so base.OnRender gets a balanced context.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Windows.Controls.Gauge {

  /// <summary>
  /// Represents a marker for a CircularPointer.
  /// </summary>
  public class CircularPointerMarker : CircularPointerBase {

    /// <summary>
    /// Identifies the Geometry dependency property.
    /// </summary>
    public static readonly DependencyProperty GeometryProperty = CircularPointerNeedle.GeometryProperty.AddOwner(typeof(CircularPointerMarker));
    
    /// <summary>
    /// Identifies the ImageSource dependency property.
    /// </summary>
    public static readonly DependencyProperty ImageSourceProperty = CircularPointerNeedle.ImageSourceProperty.AddOwner(typeof(CircularPointerMarker));
    
    /// <summary>
    /// Identifies the MarkerType dependency property.
    /// </summary>
    public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register("MarkerType", typeof(PointerMarkerType), typeof(CircularPointerMarker), new FrameworkPropertyMetadata(PointerMarkerType.Diamond, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Changes the defaults only for markers, to a 10-pixel thickness and a 20-pixel length, and
    /// both redraw the marker when changed.
    /// </summary>
    static CircularPointerMarker() {
      PointerAscentProperty.OverrideMetadata(typeof(CircularPointerMarker), new FrameworkPropertyMetadata(Unit.Pixel(10), FrameworkPropertyMetadataOptions.AffectsRender));
      PointerExtentProperty.OverrideMetadata(typeof(CircularPointerMarker), new FrameworkPropertyMetadata(Unit.Pixel(20), FrameworkPropertyMetadataOptions.AffectsRender));
    }
    
    /// <summary>
    /// Gets or sets the geometry to use for a custom CircularPointerMarker.
    /// </summary>
    public Geometry Geometry {
      get { return (Geometry)GetValue(GeometryProperty); }
      set { SetValue(GeometryProperty, value); }
    }
    
    /// <summary>
    /// Gets or sets the image source to use for a custom CircularPointerMarker.
    /// </summary>
    public ImageSource ImageSource {
      get { return (ImageSource)GetValue(ImageSourceProperty); }
      set { SetValue(ImageSourceProperty, value); }
    }
    
    /// <summary>
    /// Gets or sets a value indicating the type of CircularPointerMarker.
    /// </summary>
    public PointerMarkerType MarkerType {
      get { return (PointerMarkerType)GetValue(MarkerTypeProperty); }
      set { SetValue(MarkerTypeProperty, value); }
    }

    /// <internalonly/>        
    protected override void OnRender(DrawingContext drawingContext) {
      // Unlike the cap, the marker always rotates. It is laid out to the right of the center, and
      // the rotation carries it to the position of the value.
      double rotateAngle = ValueAngle + StartAngle;
      Point p = new Point(ActualWidth / 2, ActualHeight / 2);

      // Rotate all subsequent rendering...
      drawingContext.PushTransform(new RotateTransform(rotateAngle, p.X, p.Y));
      try
      {
        // Stays null when there is no border brush or the width is 0, and DrawGeometry then fills
        // without an outline.
        Pen pen = null;
        if (null != BorderBrush && BorderWidth != 0) {
          pen = new Pen();
          pen.Brush = BorderBrush;
          pen.DashStyle = BorderDashStyle;
          pen.Thickness = BorderWidth;
        }

        // asc is the thickness across the radius and ext the length along it. Both, and the
        // offset, are resolved against Radius.
        double asc = PointerAscent.GetPixels(Radius);
        double ext = PointerExtent.GetPixels(Radius);
        Rect barRect = Rect.Empty;
        PointerSide edge = PointerSide.Top;
        double offset = ScaleOffset.GetPixels(Radius);

        switch (ScalePlacement) {
          case ScalePlacement.Overlay:
            // Centers the marker on the middle of the scale bar. For example, Radius 100,
            // ScaleBarExtent 10, ext 20 and offset 0 give a left edge of p.X+85, so the marker
            // spans 85 to 105 with its middle at 95.
            barRect = new Rect(p.X + Radius - ScaleBarExtent / 2 - ext / 2 + offset, p.Y - asc / 2, ext, asc);
            break;

          case ScalePlacement.Inside:
            // Ends the marker at the inner edge of the scale bar, and a positive offset moves it
            // further toward the center. With the same numbers it spans p.X+70 to p.X+90.
            barRect = new Rect(p.X + Radius - ScaleBarExtent - ext - offset, p.Y - asc / 2, ext, asc);
            break;

          case ScalePlacement.Outside:
            // Starts at the radius and moves outward by the offset. Only this placement hands
            // Bottom to the shapes that take an edge; the others keep Top.
            barRect = new Rect(p.X + Radius + offset, p.Y - asc / 2, ext, asc);
            edge = PointerSide.Bottom;
            break;
        }

        Geometry geometry = null;
        ImageSource imageSource = null;
        Transform transform = null;

        switch (MarkerType) {
          case PointerMarkerType.Circle:
            // Takes the shorter side, so the circle always fits in the bar. For example, a 20 by
            // 10 bar gives a circle 10 across at its center.
            double diameter = Math.Min(barRect.Width, barRect.Height);
            geometry = new EllipseGeometry(new Rect(new Point(barRect.Left + barRect.Width / 2 - diameter / 2, barRect.Top + barRect.Height / 2 - diameter / 2), new Size(diameter, diameter)));
            break;

          case PointerMarkerType.Diamond:
            geometry = new DiamondShape(barRect);
            break;

          case PointerMarkerType.DoubleCircleBar:
            diameter = Math.Min(barRect.Width, barRect.Height);
            GeometryGroup group = new GeometryGroup();
            // The end circles are centered on the bar's left and right edges, so the shape reaches
            // diameter/2 past each end. The joining rectangle runs between the circle centers, one
            // third of the diameter thick. For example, a 20 by 10 bar gives a 10 by 3.33 joining
            // rectangle.
            group.Children.Add(new EllipseGeometry(new Rect(new Point(barRect.Left - diameter / 2, barRect.Top + barRect.Height / 2 - diameter / 2), new Size(diameter, diameter))));
            group.Children.Add(new RectangleGeometry(new Rect(new Point(barRect.Left + diameter / 2, barRect.Top + barRect.Height / 2 - diameter / 6), new Size(barRect.Width - diameter, diameter / 3))));
            group.Children.Add(new EllipseGeometry(new Rect(new Point(barRect.Left + barRect.Width - diameter / 2, barRect.Top + barRect.Height / 2 - diameter / 2), new Size(diameter, diameter))));
            geometry = group;
            break;

          case PointerMarkerType.DoubleRectangleBar:
            double size = Math.Min(barRect.Width, barRect.Height);
            group = new GeometryGroup();
            // Same layout as the double circle bar, with squares of side size at the two ends.
            group.Children.Add(new RectangleGeometry(new Rect(new Point(barRect.Left - size / 2, barRect.Top + barRect.Height / 2 - size / 2), new Size(size, size))));
            group.Children.Add(new RectangleGeometry(new Rect(new Point(barRect.Left + size / 2, barRect.Top + barRect.Height / 2 - size / 6), new Size(barRect.Width - size, size / 3))));
            group.Children.Add(new RectangleGeometry(new Rect(new Point(barRect.Left + barRect.Width - size / 2, barRect.Top + barRect.Height / 2 - size / 2), new Size(size, size))));
            geometry = group;
            break;

          case PointerMarkerType.DoubleTriangleBar:
            size = Math.Min(barRect.Width, barRect.Height);
            group = new GeometryGroup();
            // The left end uses edge Top and the right end edge Bottom, whatever the placement.
            group.Children.Add(new SidedCallout(new Rect(new Point(barRect.Left - size / 2, barRect.Top + barRect.Height / 2 - size / 2), new Size(size, size)), Bluntness.Blunt, PointerSide.Top));
            group.Children.Add(new RectangleGeometry(new Rect(new Point(barRect.Left + size / 2, barRect.Top + barRect.Height / 2 - size / 6), new Size(barRect.Width - size, size / 3))));
            group.Children.Add(new SidedCallout(new Rect(new Point(barRect.Left + barRect.Width - size / 2, barRect.Top + barRect.Height / 2 - size / 2), new Size(size, size)), Bluntness.Blunt, PointerSide.Bottom));
            geometry = group;
            break;

          case PointerMarkerType.Ellipse:
            geometry = new EllipseGeometry(barRect);
            break;

          case PointerMarkerType.Rectangle:
            geometry = new RectangleGeometry(barRect);
            break;

          case PointerMarkerType.RoundedRectangle:
            // The corner radii are a fixed 3 pixels whatever the marker's size.
            geometry = new RectangleGeometry(barRect, 3, 3);
            break;

          case PointerMarkerType.SwordBlunt:
            geometry = new PointerShapeGeometry(barRect, Bluntness.Blunt, edge);
            break;

          case PointerMarkerType.SwordSharp:
            geometry = new PointerShapeGeometry(barRect, Bluntness.Sharp, edge);
            break;

          case PointerMarkerType.TriangleBlunt:
            geometry = new SidedCallout(barRect, Bluntness.Blunt, edge);
            break;

          case PointerMarkerType.TriangleSharp:
            geometry = new SidedCallout(barRect, Bluntness.Sharp, edge);
            break;

          case PointerMarkerType.CustomImage:
            // A null ImageSource leaves both geometry and imageSource null, so nothing is drawn.
            imageSource = ImageSource;
            break;

          case PointerMarkerType.CustomGeometry:
            // The supplied Geometry is only transformed, never modified. It is scaled about its
            // bounds center to ext by asc and then moved onto the bar center, so a geometry that
            // is not proportional is stretched.
            geometry = Geometry;
            if (null != geometry) {
              Rect b = geometry.Bounds;
              double dx = barRect.Left + barRect.Width / 2 - (b.Left + b.Width / 2);
              double dy = barRect.Top + barRect.Height / 2 - (b.Top + b.Height / 2);
              double sx = ext / b.Width;
              double sy = asc / b.Height;
              TransformGroup fitting = new TransformGroup();
              fitting.Children.Add(new ScaleTransform(sx, sy, b.Left + b.Width / 2, b.Top + b.Height / 2));
              fitting.Children.Add(new TranslateTransform(dx, dy));
              transform = fitting;
            }
            break;
        }

        // Only the CustomGeometry case sets transform. It is pushed inside the rotation, so the
        // fitting applies before the rotation.
        if (null != transform)
          drawingContext.PushTransform(transform);

        try
        {
          if (null != geometry) {
            if (HasDropShadow)
              ShadowPainter.DrawShadow(drawingContext, geometry, 2, 2, rotateAngle);
            drawingContext.DrawGeometry(Background, pen, geometry);
          }
          else if (null != imageSource) {
            // p is reassigned to the bar center, so the image is centered on the marker position
            // at its natural size rather than scaled to the bar.
            p = new Point(barRect.Left + barRect.Width / 2, barRect.Top + barRect.Height / 2);
            ImageDrawing imageDrawing = new ImageDrawing(imageSource, new Rect(p.X - imageSource.Width / 2, p.Y - imageSource.Height / 2, imageSource.Width, imageSource.Height));
            drawingContext.DrawDrawing(imageDrawing);
          }
        }
        finally
        {
          // This pop is conditional, like the push, so the pushes and pops stay paired whether or
          // not a fitting transform was used.
          if(null != transform)
            drawingContext.Pop();
        }
      }
      finally
      {
        drawingContext.Pop();
      }
      
      // Runs after both pops, so the base rendering is not rotated with the marker.
      base.OnRender(drawingContext);
    }
  }
}
