/*
 * Draws the frame of a rectangular gauge as two layers, an outer rim and an inner background face,
 * and hosts a glass child element. FrameType works as a preset: when it changes, it writes
 * BackgroundType, RimType and BackgroundSizeRatio together. Those three properties can also be set
 * on their own. OnRender draws the rim first, then the face over it, then the base content, so
 * each later layer paints on top. A GlassType change rebuilds the glass child, which measure,
 * arrange and the logical-children list then include. FrameAngle lets subclasses turn the
 * gradients of the preset shapes.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;

using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Data;
using ValmeMex.Windows.Media;

namespace ValmeMex.Windows.Controls.Gauge
{
    /// <summary>
    /// Base class for creating rectangle shape gauge.
    /// </summary>
    public abstract class RectangularGaugeBase : GaugeBase
    {
        #region Private Fields

        /// <summary>
        /// Glass child, created only in OnGlassTypePropertyChanged. It stays null until GlassType
        /// first changes from its default None, because WPF runs the change callback only when the
        /// value actually changes. The null checks in measure and arrange cover that state.
        /// </summary>
        private RectangularGlassElement _glassPanel;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Intializes a new instance for <see cref="RectangularGaugeBase"/> class.
        /// </summary>
        protected RectangularGaugeBase()
        {
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the gauge background geometry.
        /// </summary>
        /// <value>
        /// The gauge background geometry.
        /// </value>
        public Geometry BackgroundGeometry
        {
            get { return (Geometry)this.GetValue(BackgroundGeometryProperty); }
            set { this.SetValue(BackgroundGeometryProperty, value); }
        }

        /// <summary>
        /// Gets or sets the gauge background image source.
        /// </summary>
        /// <value>
        /// The gauge background image source.
        /// </value>
        public ImageSource BackgroundImageSource
        {
            get { return (ImageSource)this.GetValue(BackgroundImageSourceProperty); }
            set { this.SetValue(BackgroundImageSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the gauge background size ratio.
        /// The default setting is 0.88.
        /// </summary>
        /// <value>
        /// The gauge background size ratio.
        /// </value>
        public double BackgroundSizeRatio
        {
            get { return (double)this.GetValue(BackgroundSizeRatioProperty); }
            set { this.SetValue(BackgroundSizeRatioProperty, value); }
        }

        /// <summary>
        /// Gets or sets the gauge background style.
        /// </summary>
        /// <value>
        /// The gauge background style.
        /// </value>
        public RectangularBackgroundType BackgroundType
        {
            get { return (RectangularBackgroundType)this.GetValue(BackgroundTypeProperty); }
            set { this.SetValue(BackgroundTypeProperty, value); }
        }

        /// <summary>
        /// Gets the angle of gauge frame. Default is 0.
        /// </summary>
        protected virtual double FrameAngle
        {
            // Angle in degrees passed to each LinearGradientBrush(Color, Color, double) built in
            // the render methods; 0 gives a horizontal gradient. Brushes made through
            // LinearGradientBrushExtension.CreateBrush take a LinearGradientType instead and
            // ignore this angle.
            get { return 0; }
        }

        /// <summary>
        /// Gets or sets the broad type of gauge frame style.
        /// </summary>
        /// <value>
        /// The broad type of gauge frame style.
        /// </value>
        public RectangularFrameType FrameType
        {
            get { return (RectangularFrameType)this.GetValue(FrameTypeProperty); }
            set { this.SetValue(FrameTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the gauge glass type.
        /// </summary>
        /// <value>
        /// The gauge glass type.
        /// </value>
        public RectangularGlassType GlassType
        {
            get { return (RectangularGlassType)this.GetValue(GlassTypeProperty); }
            set { this.SetValue(GlassTypeProperty, value); }
        }

        /// <summary>
        /// Gets an enumerator to walk through this element logical children.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            // Reports the glass element alongside the base children, so the logical tree sees the
            // element that OnGlassTypePropertyChanged adds with AddLogicalChild.
            get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, _glassPanel); }
        }

        /// <summary>
        /// Gets or sets the gauge rim geometry.
        /// </summary>
        /// <value>
        /// The gauge rim geometry.
        /// </value>
        public Geometry RimGeometry
        {
            get { return (Geometry)this.GetValue(RimGeometryProperty); }
            set { this.SetValue(RimGeometryProperty, value); }
        }

        /// <summary>
        /// Gets or sets the gauge rim image source.
        /// </summary>
        /// <value>
        /// The gauge rim image source.
        /// </value>
        public ImageSource RimImageSource
        {
            get { return (ImageSource)this.GetValue(RimImageSourceProperty); }
            set { this.SetValue(RimImageSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the gauge rim style.
        /// </summary>
        /// <value>
        /// The gauge rim style.
        /// </value>
        public RectangularRimType RimType
        {
            get { return (RectangularRimType)this.GetValue(RimTypeProperty); }
            set { this.SetValue(RimTypeProperty, value); }
        }

        #endregion Public Properties

        #region Public Fields

        /// <summary>
        /// Identifies the <see cref="BackgroundGeometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundGeometryProperty = CircularGaugeBase.BackgroundGeometryProperty.AddOwner(
            typeof(RectangularGaugeBase),
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender)
                );

        /// <summary>
        /// Identifies the <see cref="BackgroundImageSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundImageSourceProperty = CircularGaugeBase.BackgroundImageSourceProperty.AddOwner(
            typeof(RectangularGaugeBase),
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender)
                );

        /// <summary>
        /// Identifies the <see cref="BackgroundSizeRatio"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundSizeRatioProperty = DependencyProperty.Register(
            nameof(BackgroundSizeRatio),
            typeof(double),
            typeof(RectangularGaugeBase),
            new FrameworkPropertyMetadata(
                0.88d,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange),
                IsBackgroundSizeRatioValid
                );

        /// <summary>
        /// Identifies the <see cref="BackgroundType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundTypeProperty = DependencyProperty.Register(
            nameof(BackgroundType),
            typeof(RectangularBackgroundType),
            typeof(RectangularGaugeBase),
            new FrameworkPropertyMetadata(
                RectangularBackgroundType.RoundedRectangleLightGradient,
                FrameworkPropertyMetadataOptions.AffectsRender)
                );

        /// <summary>
        /// Identifies the <see cref="FrameType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FrameTypeProperty = DependencyProperty.Register(
            nameof(FrameType),
            typeof(RectangularFrameType),
            typeof(RectangularGaugeBase),
            new FrameworkPropertyMetadata(
                RectangularFrameType.RoundedRectangleDarkerGradient,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                (d, e) => { (d as RectangularGaugeBase)?.OnFrameTypePropertyChanged(); })
                );

        /// <summary>
        /// Identifies the <see cref="GlassType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GlassTypeProperty = DependencyProperty.Register(
            nameof(GlassType),
            typeof(RectangularGlassType),
            typeof(RectangularGaugeBase),
            new FrameworkPropertyMetadata(
                RectangularGlassType.None,
                FrameworkPropertyMetadataOptions.AffectsRender,
                (d, e) => { (d as RectangularGaugeBase)?.OnGlassTypePropertyChanged(); })
                );

        /// <summary>
        /// Identifies the <see cref="RimGeometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RimGeometryProperty = CircularGaugeBase.RimGeometryProperty.AddOwner(
            typeof(RectangularGaugeBase),
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender)
                );

        /// <summary>
        /// Identifies the <see cref="RimImageSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RimImageSourceProperty = CircularGaugeBase.RimImageSourceProperty.AddOwner(
            typeof(RectangularGaugeBase),
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender)
                );

        /// <summary>
        /// Identifies the <see cref="RimType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RimTypeProperty = DependencyProperty.Register(
            nameof(RimType),
            typeof(RectangularRimType),
            typeof(RectangularGaugeBase),
            new FrameworkPropertyMetadata(
                RectangularRimType.RoundedRectangleDarkerGradient,
                FrameworkPropertyMetadataOptions.AffectsRender)
                );

        #endregion Public Fields

        #region Protected Methods

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a
        /// <see cref="T:System.Windows.FrameworkElement" /> derived class.
        /// </summary>
        /// <param name="finalSize">
        /// The final area within the parent that this object should use to arrange itself and its children.
        /// </param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Lays out the glass element, which is null until GlassType has changed at least once.
            if (_glassPanel != null)
            {
                // Arranged at the origin with the full final size, so it covers the same area the
                // rim and background use, which is sized from ActualWidth and ActualHeight.
                _glassPanel.Arrange(new Rect(new Point(0, 0), finalSize));
            }
            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="T:System.Windows.FrameworkElement" />-derived class.
        /// </summary>
        /// <param name="availableSize">The available size that parent can give to the child.</param>
        /// <returns>
        /// The size that this element determines it needs during layout, based on its calculations of child object allotted sizes.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // The glass element is measured against the whole available size, but its desired size
            // is not added to the result, which comes from the base class alone.
            if (_glassPanel != null)
            {
                _glassPanel.Measure(availableSize);
            }
            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by
        /// the layout system.
        /// The rendering instructions for this element are not used directly when this method is
        /// invoked, and are instead preserved for later asynchronous use by layout and drawing.
        /// </summary>
        /// <param name="drawingContext">
        /// The drawing instructions for a specific element. This context is provided to the layout
        /// system.
        /// </param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Drawing order sets the stacking. The rim fills the control, the face drawn next
            // covers its middle (inset by BackgroundSizeRatio in the preset shapes, so a band of
            // rim shows around it), and the base content drawn last lands on top of both.
            this.RenderFrameRim(drawingContext);
            this.RenderFrameBackground(drawingContext);
            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Renders the gauge background with specified frame type.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element. This context is
        /// provided to the layout system.</param>
        protected virtual void RenderFrameBackground(DrawingContext drawingContext)
        {
            // None skips only the face; the rim drawn just before stays visible.
            if (RectangularBackgroundType.None == BackgroundType)
            {
                return;
            }
            // Full control bounds. The preset shapes swap this for faceRect, the custom geometry
            // case centres on it, and the custom image case works from ActualWidth and
            // ActualHeight directly.
            Rect rect = new Rect(new Point(), new Size(ActualWidth, ActualHeight));

            // Base size for corner radii and rim insets: a fifth of the shorter side, never below
            // 2. A 300 by 120 gauge gets 24, so the preset corner radius is 24 * 0.4 = 9.6. An 8
            // by 8 gauge gets 1.6, which is raised to 2.
            double thickRadius = Math.Max(Math.Min(ActualWidth, ActualHeight) * 0.2, 2);
            // The preset shapes fill the face rect, which DigitalGauge and AnalogPanel lay their
            // characters in too.
            Rect faceRect = GetFaceRect(rect.Size);
            // The gradient effect is built from a single colour, so it applies only when
            // Background is a SolidColorBrush. Any other brush is drawn unchanged, and
            // IsBackgroundEffectEnabled is then not read at all.
            bool hasEffect = false;
            Color color = Colors.Transparent;
            if (Background is SolidColorBrush solidBrush)
            {
                hasEffect = IsBackgroundEffectEnabled;
                color = solidBrush.Color;
            }
            double angle = FrameAngle;
            switch (BackgroundType)
            {
                case RectangularBackgroundType.ClippedRectangle:
                    // Corner radius is 40 percent of thickRadius, the same factor the
                    // rounded-rectangle face cases use.
                    double cornerRadiusForClipped = thickRadius * 0.4;
                    rect = faceRect;
                    // RoundedRectangle is used here instead of RectangleGeometry. The clipped
                    // variant relies on that type's extra flag to shape the corners.
                    Geometry clipRectGeo = new RoundedRectangle(rect, cornerRadiusForClipped, cornerRadiusForClipped, true);
                    if (hasEffect)
                    {
                        var brush = new LinearGradientBrush(ColorScaling.ShadeColor(color, 7f), ColorScaling.ScaleColor(color, 4f), angle);
                        // The constructor places the two colours at offsets 0 and 1. Adding the
                        // end colour again at 0.85 makes the blend finish 85 percent of the way
                        // across and stay flat after that.
                        brush.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(color, 4f), 0.85));
                        drawingContext.DrawGeometry(brush, null, clipRectGeo);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(Background, null, clipRectGeo);
                    }

                    break;

                case RectangularBackgroundType.CustomBackgroundGeometry:
                    var customGeometry = BackgroundGeometry;
                    // A null BackgroundGeometry leaves the face undrawn in this case.
                    if (customGeometry != null)
                    {
                        var geoBounds = customGeometry.Bounds;
                        var center = new Point(rect.Left + (rect.Width / 2), rect.Top + (rect.Height / 2));
                        // Shift that moves the centre of the geometry's bounds onto the control
                        // centre. Example: a 200 by 100 control and bounds (0, 0, 50, 50) give
                        // control centre (100, 50), geometry centre (25, 25) and offset (75, 25).
                        double geoOffsetX = center.X - (geoBounds.Left + (geoBounds.Width / 2));
                        double geoOffsetY = center.Y - (geoBounds.Top + (geoBounds.Height / 2));
                        // Scale is set per axis so the geometry spans BackgroundSizeRatio of each
                        // dimension, which can stretch it unevenly. Continuing the example at
                        // ratio 0.88: scaleX = 176 / 50 = 3.52 and scaleY = 88 / 50 = 1.76.
                        double scaleX = rect.Width * BackgroundSizeRatio / geoBounds.Width;
                        double scaleY = rect.Height * BackgroundSizeRatio / geoBounds.Height;

                        // A TransformGroup applies its children in order. The translate centres
                        // the geometry first, then the scale about the control centre enlarges it
                        // in place. In the example the geometry ends up spanning x 12 to 188 and y
                        // 6 to 94.
                        var transformGroup = new TransformGroup();
                        transformGroup.Children.Add(new TranslateTransform(geoOffsetX, geoOffsetY));
                        transformGroup.Children.Add(new ScaleTransform(scaleX, scaleY, center.X, center.Y));

                        drawingContext.PushTransform(transformGroup);
                        Brush backgroundBrush = null;
                        // The effect brush takes its direction from a fixed LinearGradientType
                        // value, so FrameAngle does not apply here.
                        if (hasEffect)
                        {
                            backgroundBrush = LinearGradientBrushExtension.CreateBrush(
                                ColorScaling.ScaleColor(color, 0f),
                                ColorScaling.ShadeColor(color, 4f),
                                LinearGradientType.BottomRightToTopLeft);
                        }
                        else
                        {
                            backgroundBrush = Background;
                        }
                        try
                        {
                            drawingContext.DrawGeometry(backgroundBrush, null, customGeometry);
                        }
                        finally
                        {
                            // Pop runs in finally so the pushed transform is removed even if
                            // drawing throws. Left on the context, it would shift everything drawn
                            // after it, including the base content.
                            drawingContext.Pop();
                        }
                    }

                    break;

                case RectangularBackgroundType.CustomBackgroundImage:
                    if (BackgroundImageSource != null)
                    {
                        // The image is centred and scaled by BackgroundSizeRatio on each axis
                        // separately, unlike faceRect, which insets all sides by the same amount.
                        // For a 200 by 100 control at 0.88 the image rect is (12, 6, 176, 88),
                        // while faceRect would be (6, 6, 188, 88). A null source draws nothing.
                        var center = new Point(ActualWidth / 2, ActualHeight / 2);
                        var imageDrawing = new ImageDrawing(BackgroundImageSource, new Rect(
                            center.X - ((ActualWidth * BackgroundSizeRatio) / 2),
                            center.Y - ((ActualHeight * BackgroundSizeRatio) / 2),
                            ActualWidth * BackgroundSizeRatio,
                            ActualHeight * BackgroundSizeRatio));
                        drawingContext.DrawDrawing(imageDrawing);
                    }
                    break;

                case RectangularBackgroundType.RoundedRectangleLightGradient:
                    double cornerRadiusForRoundedRect = thickRadius * 0.4;
                    rect = faceRect;
                    // A plain RectangleGeometry with equal radii gives ordinary rounded corners;
                    // the clipped case above uses RoundedRectangle instead.
                    Geometry roundedRectGeo = new RectangleGeometry(rect, cornerRadiusForRoundedRect, cornerRadiusForRoundedRect);
                    if (hasEffect)
                    {
                        var brush = new LinearGradientBrush(ColorScaling.ShadeColor(color, 7f), color, angle);
                        // Blends from the shaded colour into the brush colour, which it reaches
                        // halfway across and holds to the end.
                        brush.GradientStops.Add(new GradientStop(color, 0.5));
                        drawingContext.DrawGeometry(brush, null, roundedRectGeo);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(Background, null, roundedRectGeo);
                    }

                    break;

                case RectangularBackgroundType.RoundedRectangleDarkGradient:
                    double cornerRadius = thickRadius * 0.4;
                    rect = faceRect;
                    Geometry roundedRectGeoForDark = new RectangleGeometry(rect, cornerRadius, cornerRadius);
                    if (hasEffect)
                    {
                        // Same colours as the clipped case, but the blend ends at 0.7 instead of
                        // 0.85.
                        var brush = new LinearGradientBrush(ColorScaling.ShadeColor(color, 7f), ColorScaling.ScaleColor(color, 4f), angle);
                        brush.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(color, 4f), 0.7));
                        drawingContext.DrawGeometry(brush, null, roundedRectGeoForDark);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(Background, null, roundedRectGeoForDark);
                    }

                    break;

                case RectangularBackgroundType.RoundedSide:
                    rect = faceRect;
                    // The radius is half the shorter side of the face, so the short ends become
                    // full semicircles. A 188 by 88 face gets radius 44.
                    double cornerRadiusForRoundedSide = Math.Min(rect.Height, rect.Width) / 2;
                    Geometry roundedSideGeo = new RectangleGeometry(rect, cornerRadiusForRoundedSide, cornerRadiusForRoundedSide);
                    if (hasEffect)
                    {
                        var brush = new LinearGradientBrush(ColorScaling.ShadeColor(color, 7f), ColorScaling.ScaleColor(color, 4f), angle);
                        brush.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(color, 4f), 0.7));
                        drawingContext.DrawGeometry(brush, null, roundedSideGeo);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(Background, null, roundedSideGeo);
                    }

                    break;
            }
        }

        /// <summary>
        /// Renders the gauge rim with specified frame type.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element. This context is
        /// provided to the layout system.</param>
        protected virtual void RenderFrameRim(DrawingContext drawingContext)
        {
            // None skips only the rim; OnRender still draws the background afterwards.
            if (RectangularRimType.None == RimType)
            {
                return;
            }
            // Rim shapes use the full control bounds, so the rim sits under and around the inset
            // face.
            Rect rect = new Rect(new Point(), new Size(ActualWidth, ActualHeight));

            double thickRadius = Math.Max(Math.Min(ActualWidth, ActualHeight) * 0.2, 2);
            bool hasEffect = false;
            Color color = Colors.Transparent;
            // As with the background, the two-layer effect needs RimBrush to be a SolidColorBrush
            // and IsRimEffectEnabled to be on. Any other brush is drawn unchanged as a single
            // layer.
            if (RimBrush is SolidColorBrush solidBrush)
            {
                hasEffect = IsRimEffectEnabled;
                color = solidBrush.Color;
            }
            double angle = FrameAngle;

            switch (RimType)
            {
                case RectangularRimType.ClippedRectangle:
                    double cornerRadiusForClipped = thickRadius * 0.4;
                    Geometry clipRectGeo = new RoundedRectangle(rect, cornerRadiusForClipped, cornerRadiusForClipped, true);
                    if (hasEffect)
                    {
                        // With the effect on, the rim is two layers. RimBrush fills the full
                        // shape, then a gradient fills a copy shrunk on every side, so only a thin
                        // band of RimBrush shows at the edge.
                        drawingContext.DrawGeometry(RimBrush, null, clipRectGeo);
                        // A negative Inflate shrinks every side by that amount. With thickRadius
                        // 24 the inset is 2.4, turning a 300 by 120 rect into 295.2 by 115.2 at
                        // (2.4, 2.4). The corner radius stays as it was rather than shrinking with
                        // the rect.
                        double inflation = -thickRadius * 0.1;
                        rect.Inflate(inflation, inflation);
                        clipRectGeo = new RoundedRectangle(rect, cornerRadiusForClipped, cornerRadiusForClipped, true);
                        var brush = new LinearGradientBrush(ColorScaling.ShadeColor(color, 7f), color, angle);
                        brush.GradientStops.Add(new GradientStop(color, 0.7));
                        drawingContext.DrawGeometry(brush, null, clipRectGeo);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(RimBrush, null, clipRectGeo);
                    }

                    break;

                case RectangularRimType.CustomRimGeometry:
                    var customGeometry = RimGeometry;
                    if (customGeometry != null)
                    {
                        var geoBounds = customGeometry.Bounds;
                        var center = new Point(rect.Left + (rect.Width / 2), rect.Top + (rect.Height / 2));
                        double geoOffsetX = center.X - (geoBounds.Left + (geoBounds.Width / 2));
                        double geoOffsetY = center.Y - (geoBounds.Top + (geoBounds.Height / 2));
                        // Unlike the custom background, the rim geometry is scaled to fill the
                        // whole control, with no size ratio. The centring and the push and pop of
                        // the transform work as in the background case.
                        double scaleX = rect.Width / geoBounds.Width;
                        double scaleY = rect.Height / geoBounds.Height;

                        var transformGroup = new TransformGroup();
                        transformGroup.Children.Add(new TranslateTransform(geoOffsetX, geoOffsetY));
                        transformGroup.Children.Add(new ScaleTransform(scaleX, scaleY, center.X, center.Y));

                        drawingContext.PushTransform(transformGroup);
                        Brush rimBrush = null;
                        // The effect direction here is TopLeftToBottomRight, where the background
                        // effect uses BottomRightToTopLeft.
                        if (hasEffect)
                        {
                            rimBrush = LinearGradientBrushExtension.CreateBrush(
                                ColorScaling.ScaleColor(color, 0f),
                                ColorScaling.ShadeColor(color, 4f),
                                LinearGradientType.TopLeftToBottomRight);
                        }
                        else
                        {
                            rimBrush = RimBrush;
                        }
                        try
                        {
                            drawingContext.DrawGeometry(rimBrush, null, customGeometry);
                        }
                        finally
                        {
                            drawingContext.Pop();
                        }
                    }

                    break;

                case RectangularRimType.CustomRimImage:
                    if (RimImageSource != null)
                    {
                        var center = new Point(ActualWidth / 2, ActualHeight / 2);
                        // The image is stretched to the full control size; the centre-based terms
                        // reduce to (0, 0, ActualWidth, ActualHeight). A null RimImageSource draws
                        // nothing.
                        var imageDrawing = new ImageDrawing(RimImageSource, new Rect(
                            center.X - (ActualWidth / 2),
                            center.Y - (ActualHeight / 2),
                            ActualWidth,
                            ActualHeight));
                        drawingContext.DrawDrawing(imageDrawing);
                    }
                    break;

                case RectangularRimType.RectangleGradient:
                    // The only built-in rim shape in this method drawn with square corners.
                    Geometry rectGeo = new RectangleGeometry(rect);
                    if (hasEffect)
                    {
                        drawingContext.DrawGeometry(RimBrush, null, rectGeo);
                        double inflation = -thickRadius * 0.1;
                        rect.Inflate(inflation, inflation);
                        rectGeo = new RectangleGeometry(rect);
                        var brush = new LinearGradientBrush(ColorScaling.ShadeColor(color, 7f), color, angle);
                        brush.GradientStops.Add(new GradientStop(color, 0.7));
                        drawingContext.DrawGeometry(brush, null, rectGeo);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(RimBrush, null, rectGeo);
                    }

                    break;

                case RectangularRimType.RoundedRectangleDarkerGradient:
                    double cornerRadius = thickRadius * 0.4;
                    Geometry roundedRectGeo = new RectangleGeometry(rect, cornerRadius, cornerRadius);
                    if (hasEffect)
                    {
                        drawingContext.DrawGeometry(RimBrush, null, roundedRectGeo);
                        double inflation = -thickRadius * 0.1;
                        rect.Inflate(inflation, inflation);
                        roundedRectGeo = new RectangleGeometry(rect, cornerRadius, cornerRadius);
                        // The inner layer uses CreateBrush with a LeftToRight direction, so
                        // FrameAngle has no effect on this rim type.
                        var brush = LinearGradientBrushExtension.CreateBrush(
                            ColorScaling.ShadeColor(color, 0f),
                            ColorScaling.ShadeColor(color, 2f),
                            LinearGradientType.LeftToRight);
                        drawingContext.DrawGeometry(brush, null, roundedRectGeo);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(RimBrush, null, roundedRectGeo);
                    }

                    break;

                case RectangularRimType.RoundedRectangleLightGradient:
                    double cornerRadiusForRoundedRect = thickRadius * 0.4;
                    Geometry roundedRectGeoForRoundedRect = new RectangleGeometry(rect, cornerRadiusForRoundedRect, cornerRadiusForRoundedRect);
                    if (hasEffect)
                    {
                        drawingContext.DrawGeometry(RimBrush, null, roundedRectGeoForRoundedRect);
                        double inflation = -thickRadius * 0.1;
                        rect.Inflate(inflation, inflation);
                        roundedRectGeoForRoundedRect = new RectangleGeometry(rect, cornerRadiusForRoundedRect, cornerRadiusForRoundedRect);
                        var brush = new LinearGradientBrush(ColorScaling.ShadeColor(color, 7f), color, angle);
                        // A stop at 0.3 ends the blend early, so most of the inner rect shows the
                        // plain SolidColorBrush colour.
                        brush.GradientStops.Add(new GradientStop(color, 0.3));
                        drawingContext.DrawGeometry(brush, null, roundedRectGeoForRoundedRect);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(RimBrush, null, roundedRectGeoForRoundedRect);
                    }

                    break;

                // Built like the light-gradient rim, except the blend ends at 0.7.
                case RectangularRimType.RoundedRectangleThinRim:
                    double cornerRadiusForThinRect = thickRadius * 0.4;
                    Geometry thinRectGeo = new RectangleGeometry(rect, cornerRadiusForThinRect, cornerRadiusForThinRect);
                    if (hasEffect)
                    {
                        drawingContext.DrawGeometry(RimBrush, null, thinRectGeo);
                        double inflation = -thickRadius * 0.1;
                        rect.Inflate(inflation, inflation);
                        thinRectGeo = new RectangleGeometry(rect, cornerRadiusForThinRect, cornerRadiusForThinRect);
                        var brush = new LinearGradientBrush(ColorScaling.ShadeColor(color, 7f), color, angle);
                        brush.GradientStops.Add(new GradientStop(color, 0.7));
                        drawingContext.DrawGeometry(brush, null, thinRectGeo);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(RimBrush, null, thinRectGeo);
                    }

                    break;

                // The thin and thick rounded-side rims differ in their inset (0.2 versus 0.4 times
                // thickRadius) and in their stop offset (0.7 versus 0.5).
                case RectangularRimType.RoundedSideThinRim:
                    double cornerRadiusForRoundedSideThin = Math.Min(rect.Height, rect.Width) / 2;
                    Geometry roundedSideGeoForThin = new RectangleGeometry(rect, cornerRadiusForRoundedSideThin, cornerRadiusForRoundedSideThin);
                    if (hasEffect)
                    {
                        drawingContext.DrawGeometry(RimBrush, null, roundedSideGeoForThin);
                        double inflation = -thickRadius * 0.2;
                        rect.Inflate(inflation, inflation);
                        // The radius is recomputed from the shrunk rect so the inner shape keeps
                        // fully round ends; the outer radius would be more than half its new short
                        // side. Example: 300 by 120 with thickRadius 24 shrinks by 4.8 per side to
                        // 290.4 by 110.4, and radius 60 becomes 55.2.
                        cornerRadiusForRoundedSideThin = Math.Min(rect.Height, rect.Width) / 2;
                        roundedSideGeoForThin = new RectangleGeometry(rect, cornerRadiusForRoundedSideThin, cornerRadiusForRoundedSideThin);
                        var brush = new LinearGradientBrush(ColorScaling.ShadeColor(color, 7f), color, angle);
                        brush.GradientStops.Add(new GradientStop(color, 0.7));
                        drawingContext.DrawGeometry(brush, null, roundedSideGeoForThin);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(RimBrush, null, roundedSideGeoForThin);
                    }

                    break;

                case RectangularRimType.RoundedSideThickRim:
                    double cornerRadiusForRoundedSideThick = Math.Min(rect.Height, rect.Width) / 2;
                    Geometry roundedSideGeoForThick = new RectangleGeometry(rect, cornerRadiusForRoundedSideThick, cornerRadiusForRoundedSideThick);
                    if (hasEffect)
                    {
                        drawingContext.DrawGeometry(RimBrush, null, roundedSideGeoForThick);
                        // An inset of 0.4 times thickRadius leaves a band four times as wide as
                        // the 0.1 rims: 9.6 when thickRadius is 24.
                        double inflation = -thickRadius * 0.4;
                        rect.Inflate(inflation, inflation);
                        cornerRadiusForRoundedSideThick = Math.Min(rect.Height, rect.Width) / 2;
                        roundedSideGeoForThick = new RectangleGeometry(rect, cornerRadiusForRoundedSideThick, cornerRadiusForRoundedSideThick);
                        var brush = new LinearGradientBrush(ColorScaling.ShadeColor(color, 7f), color, angle);
                        brush.GradientStops.Add(new GradientStop(color, 0.5));
                        drawingContext.DrawGeometry(brush, null, roundedSideGeoForThick);
                    }
                    else
                    {
                        drawingContext.DrawGeometry(RimBrush, null, roundedSideGeoForThick);
                    }

                    break;
            }
        }

        /// <summary>
        /// The face that OnRender draws for the given size: inset on every side by half the unused
        /// BackgroundSizeRatio of the shorter side.
        /// </summary>
        internal Rect GetFaceRect(Size size)
        {
            // The inset is taken from the shorter side so the margin is equal on all four sides.
            // Example: 200 by 100 at ratio 0.88 gives inset 100 * 0.12 * 0.5 = 6 and face (6, 6,
            // 188, 88). At ratio 1 the face is the whole size; at 0 the shorter side collapses to
            // zero.
            double inset = Math.Min(size.Width, size.Height) * (1 - BackgroundSizeRatio) * 0.5;
            // Width and height are clamped at zero because the Rect constructor rejects negative
            // sizes.
            return new Rect(inset, inset, Math.Max(size.Width - 2 * inset, 0), Math.Max(size.Height - 2 * inset, 0));
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Validation callback for BackgroundSizeRatio, passing bounds 0 and 1 to the shared
        /// helper. When it returns false, SetValue throws and the property keeps its old value.
        /// </summary>
        private static bool IsBackgroundSizeRatioValid(object arg)
        {
            return ValidationHelper.ValidateDoubleIsBetweenInclusive(arg, 0, 1);
        }

        /// <summary>
        /// Applies a preset: each listed FrameType writes BackgroundType, RimType and
        /// BackgroundSizeRatio as local values, replacing earlier settings. Those three set after
        /// FrameType keep their values; set before, they are overwritten. A FrameType with no case
        /// leaves all three alone. The registered defaults match the RoundedRectangleDarkerGradient
        /// preset, which is the FrameType default, so the gauge is consistent before this method
        /// ever runs.
        /// </summary>
        private void OnFrameTypePropertyChanged()
        {
            switch (FrameType)
            {
                case RectangularFrameType.ClippedRectangle:
                    BackgroundType = RectangularBackgroundType.ClippedRectangle;
                    RimType = RectangularRimType.ClippedRectangle;
                    BackgroundSizeRatio = 0.92;
                    break;

                // None turns off both layers. The ratio still changes to 0.9, and because the
                // property is registered with AffectsMeasure and AffectsArrange, that change
                // triggers a new layout pass.
                case RectangularFrameType.None:
                    BackgroundType = RectangularBackgroundType.None;
                    RimType = RectangularRimType.None;
                    BackgroundSizeRatio = 0.9;
                    break;

                case RectangularFrameType.RectangleGradient:
                    BackgroundType = RectangularBackgroundType.RoundedRectangleDarkGradient;
                    RimType = RectangularRimType.RectangleGradient;
                    BackgroundSizeRatio = 0.92;
                    break;

                case RectangularFrameType.RoundedRectangleDarkerGradient:
                    BackgroundType = RectangularBackgroundType.RoundedRectangleLightGradient;
                    RimType = RectangularRimType.RoundedRectangleDarkerGradient;
                    BackgroundSizeRatio = 0.88;
                    break;

                case RectangularFrameType.RoundedRectangleLightGradient:
                    BackgroundType = RectangularBackgroundType.RoundedRectangleLightGradient;
                    RimType = RectangularRimType.RoundedRectangleLightGradient;
                    BackgroundSizeRatio = 0.88;
                    break;

                case RectangularFrameType.RoundedRectangleThinRim:
                    BackgroundType = RectangularBackgroundType.RoundedRectangleDarkGradient;
                    RimType = RectangularRimType.RoundedRectangleThinRim;
                    BackgroundSizeRatio = 0.92;
                    break;

                case RectangularFrameType.RoundedSideThickRim:
                    BackgroundType = RectangularBackgroundType.RoundedSide;
                    RimType = RectangularRimType.RoundedSideThickRim;
                    // At 0.84 the face inset is 0.08 of the shorter side, the same width as the
                    // thick rim's 0.4 * thickRadius band whenever thickRadius is above its floor
                    // of 2.
                    BackgroundSizeRatio = 0.84;
                    break;

                case RectangularFrameType.RoundedSideThinRim:
                    BackgroundType = RectangularBackgroundType.RoundedSide;
                    RimType = RectangularRimType.RoundedSideThinRim;
                    // At 0.92 the face inset is 0.04 of the shorter side, matching the thin
                    // rounded-side band of 0.2 * thickRadius when thickRadius is above its floor.
                    BackgroundSizeRatio = 0.92;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the glass element on every GlassType change, including a change back to None,
        /// which still creates an element, built with None.
        /// </summary>
        private void OnGlassTypePropertyChanged()
        {
            // The old element is detached from both the visual and logical trees before it is
            // replaced, so it does not stay parented to this gauge.
            if (_glassPanel != null)
            {
                RemoveVisualChild(_glassPanel);
                RemoveLogicalChild(_glassPanel);
            }
            _glassPanel = new RectangularGlassElement(GlassType);
            // The new element joins the logical tree first, then the visual tree, the reverse of
            // the removal order above.
            AddLogicalChild(_glassPanel);
            AddVisualChild(_glassPanel);
            GaugeElement.SetZIndex(_glassPanel, 100);
        }

        #endregion Private Methods
    }
}
