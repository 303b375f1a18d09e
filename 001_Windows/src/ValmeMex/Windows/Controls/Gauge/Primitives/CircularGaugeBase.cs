/*
 * Draws the frame of a round gauge in two layers, an outer rim and an inner background, and
 * manages a separate glass element that sits over the gauge. OnRender paints RenderFrameRim first
 * and RenderFrameBackground second, so the background covers the middle of the rim before the base
 * class draws its own content. Each render method picks its shapes from its type property and
 * sizes most of them from the Radius property, resolved against half the smaller side of the
 * control. Changing FrameType rewrites BackgroundType, RimType and BackgroundRadiusRatio together
 * through a single switch, though those three can still be set on their own. Changing GlassType
 * replaces the glass element, which the class then measures, arranges and reports as a logical
 * child next to the base class's children.
 */
namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Media;
    using ValmeMex.Windows.Data;
    /// <summary>
    /// Defines a base class for all circular-shape gauge.
    /// </summary>
    public abstract class CircularGaugeBase : GaugeBase
    {
        #region Fields

        /// <summary>
        /// Identifies the background geometry dependency property.
        /// </summary>
        /// <value> The identifier for the background geometry dependency property. </value>
        public static readonly DependencyProperty BackgroundGeometryProperty = DependencyProperty.Register(
            "BackgroundGeometry",
            typeof(Geometry),
            typeof(CircularGaugeBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the background image source dependency property.
        /// </summary>
        /// <value> The identifier for the background image source dependency property. </value>
        public static readonly DependencyProperty BackgroundImageSourceProperty = DependencyProperty.Register(
            "BackgroundImageSource",
            typeof(ImageSource),
            typeof(CircularGaugeBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the background radius ratio dependency property.
        /// </summary>
        /// <value> The identifier for the background radius ratio dependency property. </value>
        public static readonly DependencyProperty BackgroundRadiusRatioProperty = DependencyProperty.Register(
            "BackgroundRadiusRatio",
            typeof(double),
            typeof(CircularGaugeBase),
            new FrameworkPropertyMetadata(0.7846, FrameworkPropertyMetadataOptions.AffectsRender), ValidateIsBetween0And1);

        /// <summary>
        /// Identifies the background type dependency property.
        /// </summary>
        /// <value> The identifier for the background type dependency property. </value>
        public static readonly DependencyProperty BackgroundTypeProperty = DependencyProperty.Register(
            "BackgroundType",
            typeof(CircularBackgroundType),
            typeof(CircularGaugeBase),
            new FrameworkPropertyMetadata(CircularBackgroundType.CircularOrb, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the frame type dependency property.
        /// </summary>
        /// <value> The identifier for the frame type dependency property. </value>
        public static readonly DependencyProperty FrameTypeProperty = DependencyProperty.Register(
            "FrameType",
            typeof(CircularFrameType),
            typeof(CircularGaugeBase),
            new FrameworkPropertyMetadata(CircularFrameType.CircularOrb, FrameworkPropertyMetadataOptions.AffectsRender, FrameTypeChangedCallback));

        /// <summary>
        /// Identifies the glass type dependency property.
        /// </summary>
        /// <value> The identifier for the glass type dependency property. </value>
        public static readonly DependencyProperty GlassTypeProperty = DependencyProperty.Register(
            "GlassType",
            typeof(CircularGlassType),
            typeof(CircularGaugeBase),
            new FrameworkPropertyMetadata(
                CircularGlassType.None,
                FrameworkPropertyMetadataOptions.AffectsRender, GlassTypePropertyChanged));

        /// <summary>
        /// Identifies the Radius attached dependency property.
        /// </summary>
        /// <value> The identifier for the Radius attached dependency property. </value>
        public static readonly DependencyProperty RadiusProperty = DependencyProperty.RegisterAttached(
            "Radius",
            typeof(Unit),
            typeof(CircularGaugeBase),
            new FrameworkPropertyMetadata(
                Unit.Percentage(100),
                (FrameworkPropertyMetadataOptions.AffectsArrange |
                 (FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits))), new ValidateValueCallback(Unit.ValidateIsPositive));

        /// <summary>
        /// Identifies the rim geometry dependency property.
        /// </summary>
        /// <value> The identifier for the rim geometry dependency property. </value>
        public static readonly DependencyProperty RimGeometryProperty = DependencyProperty.Register(
            "RimGeometry",
            typeof(Geometry),
            typeof(CircularGaugeBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the rim image source dependency property.
        /// </summary>
        /// <value> The identifier for the rim image source dependency property. </value>
        public static readonly DependencyProperty RimImageSourceProperty = DependencyProperty.Register(
            "RimImageSource",
            typeof(ImageSource),
            typeof(CircularGaugeBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the rim type dependency property.
        /// </summary>
        /// <value> The identifier for the rim type dependency property. </value>
        public static readonly DependencyProperty RimTypeProperty = DependencyProperty.Register(
            "RimType",
            typeof(CircularRimType),
            typeof(CircularGaugeBase),
            new FrameworkPropertyMetadata(CircularRimType.CircularMediumRim, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Specify the element in charge of the glass effect
        /// </summary>
        private CircularGlassElement _glassPanel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CircularGaugeBase"/> class.
        /// </summary>
        protected CircularGaugeBase()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// A callback called when the frame type has been changed
        /// </summary>
        /// <param name="d"> dependency object. </param>
        /// <param name="e"> changed information. </param>
        private static void FrameTypeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // WPF calls this callback only when the effective FrameType value really changes. A
            // gauge left at its default CircularOrb frame therefore never runs it, and its
            // starting BackgroundType, RimType and BackgroundRadiusRatio come from the metadata
            // registered for those properties instead.
            var circularGaugeBase = d as CircularGaugeBase;
            // The as-cast yields null for any object that is not a CircularGaugeBase, and in that
            // case the change is ignored.
            if (circularGaugeBase != null)
            {
                // The real work happens in an instance method, which reads the new value back
                // through FrameType rather than from e.NewValue.
                circularGaugeBase.OnFrameTypeChanged();
            }
        }

        /// <summary>
        /// A callback called when the glass type has been changed
        /// </summary>
        /// <param name="d"> dependency object. </param>
        /// <param name="e"> changed information. </param>
        private static void GlassTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Like the frame callback, this runs only on a real change of GlassType. With the
            // default None left untouched, no glass element is ever created and _glassPanel stays
            // null.
            var circularGaugeBase = d as CircularGaugeBase;
            // A non-gauge sender gives null here and is ignored.
            if (circularGaugeBase != null)
            {
                // Rebuilds the glass element for the new glass type.
                circularGaugeBase.OnGlassTypeChanged();
            }
        }

        /// <summary>
        /// Called when the FrameType has changed
        /// </summary>
        private void OnFrameTypeChanged()
        {
            // Each case writes three properties as local values, and each write invalidates
            // rendering because all three are registered with AffectsRender. Because these are
            // ordinary sets, any BackgroundType, RimType or ratio assigned before FrameType is
            // overwritten, while one assigned after it survives until the next FrameType change. A
            // FrameType value with no case here leaves all three properties as they were.
            switch (this.FrameType)
            {
                case CircularFrameType.CircularDarkEdge:
                    {
                        // Dark-edge background inside the side-gradient rim that has no separate
                        // ring. With a resolved radius of 100 the background disc gets a radius of
                        // about 90.77, leaving a band of about 9.23 where the rim shows.
                        this.BackgroundType = CircularBackgroundType.CircularDarkEdge;
                        this.RimType = CircularRimType.CircularNoRimSideGradient;
                        this.BackgroundRadiusRatio = 0.9076923076923077;
                        break;
                    }

                case CircularFrameType.CircularEclipseShade:
                    {
                        // Eclipse-shade background with the medium-gradient rim. At radius 100 the
                        // background reaches about 95.38, which leaves only a thin band of about
                        // 4.62 for the rim.
                        this.BackgroundType = CircularBackgroundType.CircularEclipseShade;
                        this.RimType = CircularRimType.CircularNoRimMediumGradient;
                        this.BackgroundRadiusRatio = 0.9538461538461539;
                        break;
                    }

                case CircularFrameType.CircularGear:
                    {
                        // Side-gradient background inside the gear rim. At radius 100 the
                        // background disc has a radius of about 86.15; the gear teeth and the
                        // rim's inner discs show outside it.
                        this.BackgroundType = CircularBackgroundType.CircularSideGradient;
                        this.RimType = CircularRimType.CircularGearRim;
                        this.BackgroundRadiusRatio = 0.8615384615384616;
                        break;
                    }

                case CircularFrameType.CircularOrb:
                    {
                        // These BackgroundType and RimType values equal the defaults registered
                        // for those properties. This ratio is the smallest of the circular frames,
                        // so at radius 100 it leaves the widest rim band, about 21.54.
                        this.BackgroundType = CircularBackgroundType.CircularOrb;
                        this.RimType = CircularRimType.CircularMediumRim;
                        this.BackgroundRadiusRatio = 0.7846153846153846;
                        break;
                    }

                case CircularFrameType.CircularThickRim:
                    {
                        // Side-gradient background with the thick three-layer rim. At radius 100
                        // the background disc reaches about 87.69.
                        this.BackgroundType = CircularBackgroundType.CircularSideGradient;
                        this.RimType = CircularRimType.CircularThickRim;
                        this.BackgroundRadiusRatio = 0.8769230769230769;
                        break;
                    }

                case CircularFrameType.CircularThickRimEclipse:
                    {
                        // This frame combines the eclipse-shade background with the
                        // CircularThinRim rim type, and uses the same ratio as the gear frame.
                        this.BackgroundType = CircularBackgroundType.CircularEclipseShade;
                        this.RimType = CircularRimType.CircularThinRim;
                        this.BackgroundRadiusRatio = 0.8615384615384616;
                        break;
                    }

                case CircularFrameType.CircularTopGradient:
                    {
                        // Shares its rim type and ratio with the eclipse-shade frame and differs
                        // only in the background type.
                        this.BackgroundType = CircularBackgroundType.CircularTopGradient;
                        this.RimType = CircularRimType.CircularNoRimMediumGradient;
                        this.BackgroundRadiusRatio = 0.9538461538461539;
                        break;
                    }

                case CircularFrameType.ClippedRectangle:
                    {
                        // A round dark-edge background inside the clipped-rectangle rim, whose
                        // effect branch also draws discs so the background sits in a ring. At
                        // radius 100 the background radius is about 90.77.
                        this.BackgroundType = CircularBackgroundType.CircularDarkEdge;
                        this.RimType = CircularRimType.ClippedRectangle;
                        this.BackgroundRadiusRatio = 0.9076923076923077;
                        break;
                    }

                case CircularFrameType.FanClippedRectangle:
                    {
                        // Both fan frames use this ratio and a fan background, which
                        // RenderFrameBackground builds as an ArcBadge rather than a full disc.
                        this.BackgroundType = CircularBackgroundType.FanTopGradient;
                        this.RimType = CircularRimType.FanClippedRectangle;
                        this.BackgroundRadiusRatio = 0.9115384615384615;
                        break;
                    }

                case CircularFrameType.FanRoundedRectangle:
                    {
                        // Same ratio as the clipped fan frame; only the background and rim types
                        // differ.
                        this.BackgroundType = CircularBackgroundType.FanSideGradient;
                        this.RimType = CircularRimType.FanRoundedRectangle;
                        this.BackgroundRadiusRatio = 0.9115384615384615;
                        break;
                    }

                case CircularFrameType.None:
                    {
                        // With both types set to None, both render methods return at their first
                        // check, so nothing is drawn. The ratio of 0.0 is inside the validated
                        // range; if BackgroundType is later set on its own, every shape built from
                        // the ratio has a zero radius until the ratio is set again.
                        this.BackgroundType = CircularBackgroundType.None;
                        this.RimType = CircularRimType.None;
                        this.BackgroundRadiusRatio = 0.0;
                        break;
                    }

                case CircularFrameType.RoundedRectangle:
                    {
                        // Top-gradient round background inside the rounded-rectangle rim, with the
                        // same ratio as the dark-edge and clipped-rectangle frames.
                        this.BackgroundType = CircularBackgroundType.CircularTopGradient;
                        this.RimType = CircularRimType.RoundedRectangle;
                        this.BackgroundRadiusRatio = 0.9076923076923077;
                        break;
                    }

                case CircularFrameType.SemicircularClippedRectangle:
                    {
                        // The semicircular frames pair a semicircular background, built as a
                        // QuadrantArc, with a rim whose rectangle is three quarters as tall as it
                        // is wide.
                        this.BackgroundType = CircularBackgroundType.SemicircularTopGradient;
                        this.RimType = CircularRimType.SemicircularClippedRectangle;
                        this.BackgroundRadiusRatio = 0.8961538461538462;
                        break;
                    }

                case CircularFrameType.SemicircularRoundedRectangle:
                    {
                        // Same ratio as the clipped semicircular frame, with a side-gradient
                        // background in place of the top gradient.
                        this.BackgroundType = CircularBackgroundType.SemicircularSideGradient;
                        this.RimType = CircularRimType.SemicircularRoundedRectangle;
                        this.BackgroundRadiusRatio = 0.8961538461538462;
                        break;
                    }

                case CircularFrameType.SemicircularThickRim:
                    {
                        // Semicircular orb background inside the semicircular thick rim. At radius
                        // 100 the background reaches about 90.77.
                        this.BackgroundType = CircularBackgroundType.SemicircularOrb;
                        this.RimType = CircularRimType.SemicircularThickRim;
                        this.BackgroundRadiusRatio = 0.9076923076923077;
                        break;
                    }

                case CircularFrameType.SemicircularThinRim:
                    {
                        // Uses the largest semicircular ratio; at radius 100 the background
                        // reaches about 95.38, close to the single-layer thin rim's outer edge.
                        this.BackgroundType = CircularBackgroundType.SemicircularSideGradient;
                        this.RimType = CircularRimType.SemicircularThinRim;
                        this.BackgroundRadiusRatio = 0.9538461538461539;
                        break;
                    }
            }
        }

        /// <summary>
        /// Called when the Glass Type has changed.
        /// </summary>
        private void OnGlassTypeChanged()
        {
            // _glassPanel is the only glass element this class parents. Detaching the old one from
            // both trees before a new one is built keeps at most one attached at a time; without
            // this step the old element would stay a visual and logical child next to the new one.
            if (null != _glassPanel)
            {
                ((IVisualParent)this).RemoveVisualChild(_glassPanel);
                ((ILogicalParent)this).RemoveLogicalChild(_glassPanel);
            }

            // A new element is built on every change, including a change to None, so after the
            // first change _glassPanel is never null again. It is then attached to the logical
            // tree and the visual tree, the reverse of the removal order above, and given a
            // z-index of 100 through GaugeElement's static setter.
            this._glassPanel = new CircularGlassElement(this.GlassType);
            ((ILogicalParent)this).AddLogicalChild(this._glassPanel);
            ((IVisualParent)this).AddVisualChild(this._glassPanel);
            GaugeElement.SetZIndex(this._glassPanel, 100);
        }

        /// <summary>
        /// When implemented in a derived class, returns class-specific arrangement
        /// behavior.
        /// </summary>
        /// <param name="finalSize"> The final area within the parent that this object
        /// should use to arrange itself and its children. </param>
        /// <returns> The actual size that is used after the element is arranged in layout. </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The glass panel has no layout of its own in this class; it gets the whole final
            // rectangle from the origin, the same area the gauge itself occupies. The null check
            // covers the state before GlassType has first changed.
            if (null != this._glassPanel)
            {
                this._glassPanel.Arrange(new Rect(new Point(0, 0), finalSize));
            }

            // The size returned comes only from the base class, so the glass panel never changes
            // the gauge's arranged size.
            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Gets an enumerator for the content element of this element's logical tree.
        /// </summary>
        /// <value>
        /// An enumerator used to step through the contents of an element's logical tree.
        /// </value>
        protected override IEnumerator LogicalChildren
        {
            // Builds a two-slot array, the base class's logical-children enumerator in slot 0 and
            // the glass element in slot 1, and lets LogicalTreeHelperExtended.Merge join them into
            // one enumerator. Slot 1 holds null until GlassType has changed at least once.
            get
            {
                object[] children = new object[2];
                children[0] = base.LogicalChildren;
                children[1] = this._glassPanel;

                return LogicalTreeHelperExtended.Merge(children);
            }
        }

        /// <summary>
        /// The measuring logic of this control.
        /// </summary>
        /// <param name="availableSize"> Available size. </param>
        /// <returns> Measured size. </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // The glass panel is measured against the full available size, so it sees the same
            // constraint as the gauge.
            if (null != this._glassPanel)
            {
                this._glassPanel.Measure(availableSize);
            }

            // The panel's desired size is not used; the measured size comes from the base class
            // alone.
            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// Draws the frame content of this object.
        /// </summary>
        /// <param name="drawingContext"> The context in which the content should be drawn. </param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Order matters here: the rim goes down first and the background is painted over its
            // centre, then the base class draws on top of both. Swapping the first two calls would
            // hide the background, because most rim styles fill a full disc of the gauge radius.
            this.RenderFrameRim(drawingContext);
            this.RenderFrameBackground(drawingContext);
            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Renders the frame background.
        /// </summary>
        /// <param name="drawingContext"> The drawing context. </param>
        protected virtual void RenderFrameBackground(DrawingContext drawingContext)
        {
            // A None background draws nothing, so any value set in BackgroundRadiusRatio is
            // ignored in this state.
            if (CircularBackgroundType.None == this.BackgroundType)
            {
                return;
            }

            // The centre is the middle of the control. The radius comes from Radius.GetPixels with
            // half of the smaller side as reference; a 300 by 200 control passes 100.
            var center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
            var radius = this.Radius.GetPixels(Math.Min(this.ActualWidth / 2, this.ActualHeight / 2));
            // stickWidth scales pen widths with the gauge; a radius of 130 gives a stickWidth of
            // 10 and pens of stickWidth * 0.3 become 3 pixels wide.
            var stickWidth = radius / 13;
            var backgroundRadius = 0.0;
            // Stays false unless Background is a SolidColorBrush, so an effect is only drawn when
            // there is a single colour to derive gradients from.
            var isBackgroundEffectEnabled = false;
            // Transparent is only a starting value; it is read only inside effect branches, which
            // need the solid brush that replaces it.
            var specifiedBackgroundColor = System.Windows.Media.Colors.Transparent;
            // Any other brush type, or a null Background, leaves the effect flag false, and every
            // case then paints this.Background unchanged, whatever IsBackgroundEffectEnabled says.
            var backgroundBrush = this.Background as System.Windows.Media.SolidColorBrush;
            if (null != backgroundBrush)
            {
                isBackgroundEffectEnabled = this.IsBackgroundEffectEnabled;
                specifiedBackgroundColor = backgroundBrush.Color;
            }

            // Most cases size their shape as radius * BackgroundRadiusRatio, centred on the
            // control. A background type with no case draws nothing.
            switch (this.BackgroundType)
            {
                case CircularBackgroundType.CircularDarkEdge:
                    {
                        // With radius 100 and the dark-edge ratio the disc radius is about 90.77.
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        var outerGeometry = new EllipseGeometry(center, backgroundRadius, backgroundRadius);
                        if (isBackgroundEffectEnabled)
                        {
                            var backgroundBrush1 = new RadialGradientBrush();
                            // Gradient brush coordinates are relative to the geometry's bounding
                            // box by default, so (0.5, 0.5) is the disc centre. A radius of 0.6
                            // reaches past the disc edge, which lies 0.5 from the centre, so the
                            // edge sits at about 0.83 of the gradient, between the 0.65 stop and
                            // the black stop at 1.
                            backgroundBrush1.GradientOrigin = backgroundBrush1.Center = new Point(0.5, 0.5);
                            backgroundBrush1.RadiusX = backgroundBrush1.RadiusY = 0.6;
                            // The centre and middle stops are both derived from the solid colour
                            // by ColorScaling.ShadeColor with different factors; a 1-pixel black
                            // pen then outlines the disc.
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(specifiedBackgroundColor, 2f), 0));
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(specifiedBackgroundColor, 1f), 0.65));
                            backgroundBrush1.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 1));
                            drawingContext.DrawGeometry(
                                backgroundBrush1, new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 1), outerGeometry);
                        }
                        else
                        {
                            // Without the effect the disc is filled with Background and has no
                            // outline. A null Background makes DrawGeometry draw no fill, so
                            // nothing appears.
                            drawingContext.DrawGeometry(this.Background, null, outerGeometry);
                        }
                    }

                    break;
                case CircularBackgroundType.CircularEclipseShade:
                    {
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        var outerGeometry = new EllipseGeometry(center, backgroundRadius, backgroundRadius);
                        if (isBackgroundEffectEnabled)
                        {
                            // First layer of the eclipse shade: a diagonal linear gradient between
                            // two colours that ColorScaling derives from the solid colour, filling
                            // the whole disc.
                            var backgroundBrush1 = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedBackgroundColor, 3f), ColorScaling.ShadeColor(specifiedBackgroundColor, 5f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            drawingContext.DrawGeometry(backgroundBrush1, null, outerGeometry);

                            // Halving the radius and moving the centre up by that half places a
                            // second disc inside the first, touching its top edge and ending at
                            // the centre. With an outer radius of 80 the inner disc has radius 40
                            // and is centred 40 above the control centre.
                            backgroundRadius = backgroundRadius / 2;
                            var innerGeometry = new EllipseGeometry(new Point(center.X, center.Y - backgroundRadius), backgroundRadius, backgroundRadius);
                            // The same brush is reused; since it is mapped to each geometry's own
                            // bounds, the smaller disc repeats the full gradient at half size.
                            drawingContext.DrawGeometry(backgroundBrush1, null, innerGeometry);

                            var backgroundBrush2 = new RadialGradientBrush();
                            // Third layer: a radial gradient centred a quarter of the way down the
                            // disc, with a radius of 1.0 of the bounding box, so its stops reach
                            // across the whole disc. Its stops come from the ColorScaling
                            // WithAlpha helpers applied to the solid colour.
                            backgroundBrush2.GradientOrigin = backgroundBrush2.Center = new Point(0.5, 0.25);
                            backgroundBrush2.RadiusX = backgroundBrush2.RadiusY = 1.0;
                            backgroundBrush2.GradientStops.Add(new GradientStop(ColorScaling.ShadeColorWithAlpha(specifiedBackgroundColor, 2.5f, 50), 0));
                            backgroundBrush2.GradientStops.Add(new GradientStop(ColorScaling.ScaleColorWithAlpha(specifiedBackgroundColor, 7f, 50), 0.3));
                            backgroundBrush2.GradientStops.Add(new GradientStop(ColorScaling.ScaleColorWithAlpha(specifiedBackgroundColor, 3f, 100), 1));

                            var pen = new System.Windows.Media.Pen();
                            // The outline gets its own diagonal gradient, running from the solid
                            // colour to a ColorScaling variant of it.
                            pen.Brush = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(specifiedBackgroundColor, ColorScaling.ScaleColorWithAlpha(specifiedBackgroundColor, 7f, 100), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            // A pen is centred on the outline, so half of this thickness falls
                            // outside the disc; with stickWidth 10 the pen is 3 pixels and reaches
                            // 1.5 pixels past backgroundRadius.
                            pen.Thickness = stickWidth * 0.3;
                            // This third layer is drawn last, over the two fills before it, and
                            // carries the outline.
                            drawingContext.DrawGeometry(backgroundBrush2, pen, outerGeometry);
                        }
                        else
                        {
                            // Without the effect only a plain disc is drawn, without the inner
                            // disc or outline.
                            drawingContext.DrawGeometry(this.Background, null, outerGeometry);
                        }
                    }

                    break;
                case CircularBackgroundType.CircularOrb:
                    {
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        var outerGeometry = new EllipseGeometry(center, backgroundRadius, backgroundRadius);
                        if (isBackgroundEffectEnabled)
                        {
                            var backgroundBrush1 = new RadialGradientBrush();
                            // The gradient centre is moved up and to the right of the disc centre,
                            // and with a radius of 0.8 of the bounding box the gradient spreads
                            // from that point toward the lower-left edge.
                            backgroundBrush1.GradientOrigin = backgroundBrush1.Center = new Point(0.65, 0.35);
                            backgroundBrush1.RadiusX = backgroundBrush1.RadiusY = 0.8;
                            // Color.FromArgb(170, 255, 255, 255) is white with alpha 170, so the
                            // highlight at the gradient centre lets the layer below partly show.
                            backgroundBrush1.GradientStops.Add(
                                new GradientStop(System.Windows.Media.Color.FromArgb(170, 255, 255, 255), 0));
                            // The solid colour is placed at 0.65 and black at 1, and a 1-pixel
                            // black pen outlines the disc.
                            backgroundBrush1.GradientStops.Add(new GradientStop(specifiedBackgroundColor, 0.65));
                            backgroundBrush1.GradientStops.Add(new GradientStop(System.Windows.Media.Colors.Black, 1));
                            drawingContext.DrawGeometry(
                                backgroundBrush1, new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 1), outerGeometry);
                        }
                        else
                        {
                            // Plain fill with Background and no outline.
                            drawingContext.DrawGeometry(this.Background, null, outerGeometry);
                        }
                    }

                    break;
                case CircularBackgroundType.CircularSideGradient:
                    {
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        var outerGeometry = new EllipseGeometry(center, backgroundRadius, backgroundRadius);
                        if (isBackgroundEffectEnabled)
                        {
                            // First layer of the side gradient: white at the top to the solid
                            // colour at the bottom.
                            var backgroundBrush1 = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(System.Windows.Media.Colors.White, specifiedBackgroundColor, ValmeMex.Windows.Media.LinearGradientType.TopToBottom);

                            var pen = new System.Windows.Media.Pen();
                            // The outline brush runs from the top-right to the bottom-left, from
                            // the solid colour to a ColorScaling variant of it.
                            pen.Brush = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(specifiedBackgroundColor, ColorScaling.ScaleColor(specifiedBackgroundColor, 7f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            pen.Thickness = stickWidth * 0.3;
                            // The pen is drawn with this first layer; the second layer, filled on
                            // the same geometry without a pen, then covers the inner half of the
                            // stroke. With stickWidth 10 the 3-pixel pen keeps 1.5 pixels visible
                            // outside the disc.
                            drawingContext.DrawGeometry(backgroundBrush1, pen, outerGeometry);

                            var backgroundBrush2 = new RadialGradientBrush();
                            // The second layer's radial gradient is centred toward the upper
                            // right, at (0.75, 0.25) of the bounding box.
                            backgroundBrush2.GradientOrigin = backgroundBrush2.Center = new Point(0.75, 0.25);
                            backgroundBrush2.RadiusX = backgroundBrush2.RadiusY = 1.0;
                            // Both inner stops come from the ColorScaling WithAlpha helpers, and
                            // the outer stop at 1 is the plain solid colour.
                            backgroundBrush2.GradientStops.Add(new GradientStop(ColorScaling.ShadeColorWithAlpha(specifiedBackgroundColor, 2.5f, 200), 0));
                            backgroundBrush2.GradientStops.Add(new GradientStop(ColorScaling.ScaleColorWithAlpha(specifiedBackgroundColor, 7f, 200), 0.3));
                            backgroundBrush2.GradientStops.Add(new GradientStop(specifiedBackgroundColor, 1));
                            drawingContext.DrawGeometry(backgroundBrush2, null, outerGeometry);
                        }
                        else
                        {
                            // Plain fill with Background and no outline.
                            drawingContext.DrawGeometry(this.Background, null, outerGeometry);
                        }
                    }

                    break;
                case CircularBackgroundType.CircularTopGradient:
                    {
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        var outerGeometry = new EllipseGeometry(center, backgroundRadius, backgroundRadius);
                        if (isBackgroundEffectEnabled)
                        {
                            var backgroundBrush1 = new RadialGradientBrush();
                            // A single radial layer centred a quarter of the way down, with a
                            // radius of 1.0 of the bounding box so the stops span the disc.
                            backgroundBrush1.GradientOrigin = backgroundBrush1.Center = new Point(0.5, 0.25);
                            backgroundBrush1.RadiusX = backgroundBrush1.RadiusY = 1.0;
                            // Stops run from a ShadeColor variant at the centre, through a
                            // ScaleColor variant at 0.5, to the solid colour at 1.
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(specifiedBackgroundColor, 5f), 0));
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(specifiedBackgroundColor, 3f), 0.5));
                            backgroundBrush1.GradientStops.Add(new GradientStop(specifiedBackgroundColor, 1));

                            var pen = new System.Windows.Media.Pen();
                            // The outline gradient runs from the top-right to the bottom-left
                            // between two ColorScaling variants of the solid colour.
                            pen.Brush = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ShadeColor(specifiedBackgroundColor, 2f), ColorScaling.ScaleColor(specifiedBackgroundColor, 0f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            pen.Thickness = stickWidth * 0.3;
                            // Fill and outline are drawn in one call, so the whole pen stroke
                            // stays visible.
                            drawingContext.DrawGeometry(backgroundBrush1, pen, outerGeometry);
                        }
                        else
                        {
                            // Plain fill with Background and no outline.
                            drawingContext.DrawGeometry(this.Background, null, outerGeometry);
                        }
                    }

                    break;
                case CircularBackgroundType.CustomBackgroundGeometry:
                    {
                        // The geometry is read once so the bounds and the drawing use the same
                        // instance. A null geometry draws nothing and pushes no transform.
                        var backgroundGeometry = this.BackgroundGeometry;
                        if (null != backgroundGeometry)
                        {
                            backgroundRadius = radius * this.BackgroundRadiusRatio;
                            // The bounds are in the geometry's own coordinate space, so any path
                            // can be used; it is moved and resized below to fit the background
                            // circle.
                            var geoBounds = backgroundGeometry.Bounds;
                            var width = geoBounds.Width;
                            var height = geoBounds.Height;
                            var left = geoBounds.Left;
                            var top = geoBounds.Top;

                            // The bounds centre is the point that will be moved onto the control
                            // centre.
                            var originX = left + width / 2;
                            var originY = top + height / 2;

                            // The offset that carries the bounds centre onto the control centre.
                            // Bounds at (0, 0) sized 50 by 20 have their centre at (25, 10); in a
                            // 200 by 200 control the offset is (75, 90).
                            var resultX = center.X - originX;
                            var resultY = center.Y - originY;

                            // Each axis is scaled on its own so the bounds become a square of side
                            // 2 * backgroundRadius, and the aspect ratio is not kept. With
                            // backgroundRadius 80 the 50 by 20 bounds from above get factors 3.2
                            // and 8 and end up 160 by 160.
                            var ratioX = (backgroundRadius * 2) / width;
                            var ratioY = (backgroundRadius * 2) / height;

                            // A TransformGroup applies its children in order, so the translation
                            // runs first and the scale, centred on the control centre, then grows
                            // the already-centred geometry without moving its centre.
                            var transformGroup = new System.Windows.Media.TransformGroup();
                            transformGroup.Children.Add(new System.Windows.Media.TranslateTransform(resultX, resultY));
                            transformGroup.Children.Add(new System.Windows.Media.ScaleTransform(ratioX, ratioY, center.X, center.Y));

                            // Everything drawn until the matching Pop is transformed, which is why
                            // the Pop sits in the finally block below.
                            drawingContext.PushTransform(transformGroup);

                            System.Windows.Media.Brush brush = null;
                            if (isBackgroundEffectEnabled)
                            {
                                // The effect gradient runs from the bottom-right to the top-left.
                                // It is mapped to the geometry's bounds, so it stretches along
                                // with the shape.
                                brush = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedBackgroundColor, 0f), ColorScaling.ShadeColor(specifiedBackgroundColor, 4f), ValmeMex.Windows.Media.LinearGradientType.BottomRightToTopLeft);
                            }
                            else
                            {
                                // Without the effect Background is used as it is, whatever brush
                                // type it has.
                                brush = this.Background;
                            }

                            // Drawing is the only step between push and pop.
                            try
                            {
                                drawingContext.DrawGeometry(brush, null, backgroundGeometry);
                            }
                            finally
                            {
                                // Popping in finally keeps the transform stack balanced even if
                                // drawing throws, so later drawing, including the base class's, is
                                // not left scaled.
                                drawingContext.Pop();
                            }
                        }
                    }

                    break;
                case CircularBackgroundType.CustomBackgroundImage:
                    // Draws nothing when no image is set.
                    if (null != this.BackgroundImageSource)
                    {
                        // The image goes into a square centred on the control whose side is 1.414
                        // times backgroundRadius. With backgroundRadius 80 the side is 113.12 and
                        // the left edge lies 56.56 left of the centre.
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        var imgDrawing = new ImageDrawing(this.BackgroundImageSource, new Rect(center.X - 1.414 * backgroundRadius / 2, center.Y - 1.414 * backgroundRadius / 2, 1.414 * backgroundRadius, 1.414 * backgroundRadius));
                        // ImageDrawing stretches the image to fill its rectangle, so an image that
                        // is not square gets distorted. A ratio of 0 gives an empty rectangle.
                        drawingContext.DrawDrawing(imgDrawing);
                    }

                    break;
                case CircularBackgroundType.FanSideGradient:
                    {
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        // Fan backgrounds use an ArcBadge built from the centre and
                        // backgroundRadius instead of a disc, declared as Geometry so the call
                        // that draws it is the same.
                        Geometry outerGeometry = new ArcBadge(center, backgroundRadius);
                        if (isBackgroundEffectEnabled)
                        {
                            var backgroundBrush1 = new RadialGradientBrush();
                            // The radial gradient is centred toward the upper left, at (0.25,
                            // 0.25) of the shape's bounding box.
                            backgroundBrush1.GradientOrigin = backgroundBrush1.Center = new Point(0.25, 0.25);
                            backgroundBrush1.RadiusX = backgroundBrush1.RadiusY = 1.0;
                            // Stops are a ShadeColor variant, a ScaleColor variant at 0.5 and the
                            // solid colour at 1, the same set the top-gradient fan uses.
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(specifiedBackgroundColor, 5f), 0));
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(specifiedBackgroundColor, 3f), 0.5));
                            backgroundBrush1.GradientStops.Add(new GradientStop(specifiedBackgroundColor, 1));

                            var pen = new System.Windows.Media.Pen();
                            pen.Brush = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ShadeColor(specifiedBackgroundColor, 2f), ColorScaling.ScaleColor(specifiedBackgroundColor, 0f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            pen.Thickness = stickWidth * 0.3;
                            // Fill and a 0.3-stick outline in one call.
                            drawingContext.DrawGeometry(backgroundBrush1, pen, outerGeometry);
                        }
                        else
                        {
                            // Plain fill of the fan shape with Background.
                            drawingContext.DrawGeometry(this.Background, null, outerGeometry);
                        }
                    }

                    break;
                case CircularBackgroundType.FanTopGradient:
                    {
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        // Identical to the side-gradient fan except that the gradient centre sits
                        // at (0.5, 0.25), horizontally centred.
                        Geometry outerGeometry = new ArcBadge(center, backgroundRadius);
                        if (isBackgroundEffectEnabled)
                        {
                            var backgroundBrush1 = new RadialGradientBrush();
                            backgroundBrush1.GradientOrigin = backgroundBrush1.Center = new Point(0.5, 0.25);
                            backgroundBrush1.RadiusX = backgroundBrush1.RadiusY = 1.0;
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(specifiedBackgroundColor, 5f), 0));
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(specifiedBackgroundColor, 3f), 0.5));
                            backgroundBrush1.GradientStops.Add(new GradientStop(specifiedBackgroundColor, 1));

                            var pen = new System.Windows.Media.Pen();
                            pen.Brush = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ShadeColor(specifiedBackgroundColor, 2f), ColorScaling.ScaleColor(specifiedBackgroundColor, 0f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            pen.Thickness = stickWidth * 0.3;
                            // Fill and outline together, as in the other fan case.
                            drawingContext.DrawGeometry(backgroundBrush1, pen, outerGeometry);
                        }
                        else
                        {
                            // Plain fill of the fan shape with Background.
                            drawingContext.DrawGeometry(this.Background, null, outerGeometry);
                        }
                    }

                    break;
                case CircularBackgroundType.SemicircularOrb:
                    {
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        // Semicircular backgrounds use a QuadrantArc from the centre and
                        // backgroundRadius.
                        Geometry outerGeometry = new QuadrantArc(center, backgroundRadius);
                        // In the orb style the effect is a single radial fill with no outline pen,
                        // unlike the other two semicircular styles.
                        if (isBackgroundEffectEnabled)
                        {
                            var backgroundBrush1 = new RadialGradientBrush();
                            backgroundBrush1.GradientOrigin = backgroundBrush1.Center = new Point(0.5, 0.25);
                            backgroundBrush1.RadiusX = backgroundBrush1.RadiusY = 1.0;
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(specifiedBackgroundColor, 5f), 0));
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(specifiedBackgroundColor, 3f), 0.5));
                            backgroundBrush1.GradientStops.Add(new GradientStop(specifiedBackgroundColor, 1));
                            drawingContext.DrawGeometry(backgroundBrush1, null, outerGeometry);
                        }
                        else
                        {
                            // Plain fill of the semicircular shape with Background.
                            drawingContext.DrawGeometry(this.Background, null, outerGeometry);
                        }
                    }

                    break;
                case CircularBackgroundType.SemicircularSideGradient:
                    {
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        Geometry outerGeometry = new QuadrantArc(center, backgroundRadius);
                        if (isBackgroundEffectEnabled)
                        {
                            var backgroundBrush1 = new RadialGradientBrush();
                            // The gradient centre sits toward the upper left, as in the
                            // side-gradient fan.
                            backgroundBrush1.GradientOrigin = backgroundBrush1.Center = new Point(0.25, 0.25);
                            backgroundBrush1.RadiusX = backgroundBrush1.RadiusY = 1.0;
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(specifiedBackgroundColor, 5f), 0));
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(specifiedBackgroundColor, 3f), 0.5));
                            backgroundBrush1.GradientStops.Add(new GradientStop(specifiedBackgroundColor, 1));

                            var pen = new System.Windows.Media.Pen();
                            pen.Brush = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ShadeColor(specifiedBackgroundColor, 2f), ColorScaling.ScaleColor(specifiedBackgroundColor, 0f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            pen.Thickness = stickWidth * 0.3;
                            // Fill and 0.3-stick outline drawn together.
                            drawingContext.DrawGeometry(backgroundBrush1, pen, outerGeometry);
                        }
                        else
                        {
                            // Plain fill of the semicircular shape with Background.
                            drawingContext.DrawGeometry(this.Background, null, outerGeometry);
                        }
                    }

                    break;
                case CircularBackgroundType.SemicircularTopGradient:
                    {
                        backgroundRadius = radius * this.BackgroundRadiusRatio;
                        Geometry outerGeometry = new QuadrantArc(center, backgroundRadius);
                        if (isBackgroundEffectEnabled)
                        {
                            var backgroundBrush1 = new RadialGradientBrush();
                            // Same stops as the side-gradient case, centred horizontally instead.
                            backgroundBrush1.GradientOrigin = backgroundBrush1.Center = new Point(0.5, 0.25);
                            backgroundBrush1.RadiusX = backgroundBrush1.RadiusY = 1.0;
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(specifiedBackgroundColor, 5f), 0));
                            backgroundBrush1.GradientStops.Add(new GradientStop(ColorScaling.ScaleColor(specifiedBackgroundColor, 3f), 0.5));
                            backgroundBrush1.GradientStops.Add(new GradientStop(specifiedBackgroundColor, 1));

                            var pen = new System.Windows.Media.Pen();
                            pen.Brush = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ShadeColor(specifiedBackgroundColor, 2f), ColorScaling.ScaleColor(specifiedBackgroundColor, 0f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            pen.Thickness = stickWidth * 0.3;
                            // Fill and outline drawn together.
                            drawingContext.DrawGeometry(backgroundBrush1, pen, outerGeometry);
                        }
                        else
                        {
                            // Plain fill of the semicircular shape with Background.
                            drawingContext.DrawGeometry(this.Background, null, outerGeometry);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Renders the frame rim.
        /// </summary>
        /// <param name="drawingContext"> The drawing context. </param>
        protected virtual void RenderFrameRim(DrawingContext drawingContext)
        {
            // A None rim draws nothing; the background drawn next then sits alone.
            if (CircularRimType.None == this.RimType)
            {
                return;
            }

            // Centre, radius and stickWidth are computed here the same way as in
            // RenderFrameBackground. The background is sized as a fraction of this same radius, so
            // a change to one computation has to be copied to the other.
            var center = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
            var radius = this.Radius.GetPixels(Math.Min(this.ActualWidth / 2, this.ActualHeight / 2));
            var stickWidth = radius / 13;

            // As with the background, the effect is only used when RimBrush is a SolidColorBrush.
            // Any other brush, or null, leaves it false and every case fills with RimBrush as it
            // is.
            var isRimEffectEnabled = false;
            var specifiedRimColor = System.Windows.Media.Colors.Transparent;
            var rimBrush = this.RimBrush as System.Windows.Media.SolidColorBrush;
            if (null != rimBrush)
            {
                isRimEffectEnabled = this.IsRimEffectEnabled;
                specifiedRimColor = rimBrush.Color;
            }

            // Most rim shapes span a square of side 2 * radius around the centre; CustomRimImage
            // is the exception. A rim type with no case draws nothing.
            switch (this.RimType)
            {
                case CircularRimType.CircularGearRim:
                    {
                        // toothLength is a fixed 5 pixels that does not grow with the gauge. The
                        // StarShape is fitted into the 2 * radius square.
                        var toothLength = 5.0;
                        Geometry outerGeometry = new StarShape(
                            new Rect(center.X - radius, center.Y - radius, radius * 2, radius * 2),
                            toothLength,
                            12);
                        if (isRimEffectEnabled)
                        {
                            // This disc is inset by toothLength - 2, which is a fixed 3 px whatever
                            // the radius. It is drawn before the gear shape, so the gear fill
                            // covers it wherever the two overlap.
                            var innerRadius = radius - (toothLength - 2);
                            var innerGeometry = new EllipseGeometry(center, innerRadius, innerRadius);
                            var innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 4f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            drawingContext.DrawGeometry(innerBrush, null, innerGeometry);

                            // The gear shape is then drawn over the inset disc, with its own
                            // diagonal gradient and a 1-pixel outline in the plain rim colour.
                            System.Windows.Media.Brush rimBrush1 =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            drawingContext.DrawGeometry(
                                rimBrush1, new System.Windows.Media.Pen(new System.Windows.Media.SolidColorBrush(specifiedRimColor), 1), outerGeometry);

                            // A further disc inset by 1.6 stick widths is drawn over the gear's
                            // centre. With radius 130 and stickWidth 10 it has a radius of 114;
                            // the background drawn later covers it further in.
                            innerRadius = radius - (stickWidth * 1.6);

                            outerGeometry = new EllipseGeometry(center, innerRadius, innerRadius);

                            innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Without the effect only the gear outline is filled with RimBrush,
                            // without the inner discs.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.CircularMediumRim:
                    {
                        // The medium rim is made of concentric discs each drawn over the one
                        // before. With the effect enabled and radius 130, stickWidth 10, they have
                        // radii 130, 124 and 122, so only rings of 6 and 2 pixels of the first two
                        // stay visible.
                        var outerGeometry = new EllipseGeometry(center, radius, radius);
                        if (isRimEffectEnabled)
                        {
                            var outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 4f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            // First layer: the full disc with a top-left to bottom-right gradient
                            // between two ColorScaling variants of the rim colour.
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            var innerRadius = radius - (stickWidth * 0.6);
                            var innerGeometry = new EllipseGeometry(center, innerRadius, innerRadius);

                            // The middle disc's gradient runs the opposite diagonal, so its ring
                            // contrasts with the outer one.
                            var innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            drawingContext.DrawGeometry(innerBrush, null, innerGeometry);

                            innerRadius = radius - (stickWidth * 0.8);

                            innerGeometry = new EllipseGeometry(center, innerRadius, innerRadius);

                            innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 1f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            // The innermost disc is visible only outside the background disc
                            // painted later by RenderFrameBackground.
                            drawingContext.DrawGeometry(innerBrush, null, innerGeometry);
                        }
                        else
                        {
                            // Without the effect one plain disc of the full radius is filled with
                            // RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.CircularNoRimMediumGradient:
                    {
                        // One full disc with no inner layers; the frame's ratio then decides how
                        // much of it stays visible around the background.
                        var outerGeometry = new EllipseGeometry(center, radius, radius);
                        if (isRimEffectEnabled)
                        {
                            // A vertical gradient between two ColorScaling variants; a fourth
                            // argument of 1 is passed to CreateBrush as well.
                            var outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 5f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopToBottom, 1);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Plain disc filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.CircularNoRimSideGradient:
                    {
                        var outerGeometry = new EllipseGeometry(center, radius, radius);
                        if (isRimEffectEnabled)
                        {
                            // A single full disc with a diagonal gradient and no inner layers.
                            var outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 4f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Plain disc filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.CircularThickRim:
                    {
                        // Three layers, as in the medium rim, but the insets are 0.8 and 1.2 stick
                        // widths. With radius 130 and stickWidth 10 the radii are 130, 122 and
                        // 118, giving visible rings of 8 and 4 pixels.
                        var outerGeometry = new EllipseGeometry(center, radius, radius);
                        if (isRimEffectEnabled)
                        {
                            var outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 4f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            var innerRadius = radius - (stickWidth * 0.8);
                            var innerGeometry = new EllipseGeometry(center, innerRadius, innerRadius);

                            var innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            // The middle ring reverses the diagonal of the outer one.
                            drawingContext.DrawGeometry(innerBrush, null, innerGeometry);

                            innerRadius = radius - (stickWidth * 1.2);
                            innerGeometry = new EllipseGeometry(center, innerRadius, innerRadius);

                            innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 1f), ValmeMex.Windows.Media.LinearGradientType.TopToBottom);
                            // The innermost layer switches to a vertical gradient.
                            drawingContext.DrawGeometry(innerBrush, null, innerGeometry);
                        }
                        else
                        {
                            // Plain disc filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.CircularThinRim:
                    {
                        // Three layers with insets of 0.4 and 1.2 stick widths; with radius 130
                        // and stickWidth 10 the radii are 130, 126 and 118.
                        var outerGeometry = new EllipseGeometry(center, radius, radius);
                        if (isRimEffectEnabled)
                        {
                            var outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 4f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            var innerRadius = radius - (stickWidth * 0.4);

                            var innerGeometry = new EllipseGeometry(center, innerRadius, innerRadius);

                            // The two inner layers use a ScaleColor variant with factor 2 instead
                            // of 0, and the first of them passes a fourth argument of 1 to
                            // CreateBrush.
                            var innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 2f), ColorScaling.ShadeColor(specifiedRimColor, 1f), ValmeMex.Windows.Media.LinearGradientType.TopToBottom, 1);
                            drawingContext.DrawGeometry(innerBrush, null, innerGeometry);

                            innerRadius = radius - (stickWidth * 1.2);
                            innerGeometry = new EllipseGeometry(center, innerRadius, innerRadius);

                            innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 2f), ColorScaling.ShadeColor(specifiedRimColor, 1f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            drawingContext.DrawGeometry(innerBrush, null, innerGeometry);
                        }
                        else
                        {
                            // Plain disc filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.ClippedRectangle:
                    {
                        // The corner size is a tenth of the square's side, 0.2 * radius; radius
                        // 100 gives 20. The last argument of the RoundedRectangle constructor is
                        // true here and in the other clipped shapes.
                        var clippedRadius = radius * 2 * 10 / 100;
                        Geometry outerGeometry = new RoundedRectangle(
                            new Rect(center.X - radius, center.Y - radius, radius * 2, radius * 2),
                            clippedRadius,
                            clippedRadius,
                            true);
                        if (isRimEffectEnabled)
                        {
                            var outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            // First layer: the clipped rectangle at full size with a diagonal
                            // gradient.
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            // The second rectangle is inset by only 0.2 stick widths, and its
                            // corner size is recomputed from the inset radius so the bevel stays
                            // proportional. With radius 130 and stickWidth 10 the inset radius is
                            // 128 and the corner 25.6.
                            var innerRadius = radius - (stickWidth * 0.2);

                            clippedRadius = innerRadius * 2 * 10 / 100;
                            outerGeometry = new RoundedRectangle(
                                new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2, innerRadius * 2),
                                clippedRadius,
                                clippedRadius,
                                true);

                            var innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);

                            // Two discs follow, reusing the same two brushes at the full and inset
                            // radius, so a round ring with the same two tones sits inside the
                            // rectangle.
                            outerGeometry = new EllipseGeometry(center, radius, radius);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            outerGeometry = new EllipseGeometry(center, innerRadius, innerRadius);

                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Without the effect only the clipped rectangle is filled with
                            // RimBrush, without the inner discs.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.CustomRimImage:
                    // Draws nothing when no rim image is set.
                    if (null != this.RimImageSource)
                    {
                        // The rectangle works out to the whole control, from (0, 0) sized
                        // ActualWidth by ActualHeight, so this rim style ignores Radius and
                        // stretches the image over the full area.
                        var imgDrawing = new ImageDrawing(
                            this.RimImageSource,
                            new Rect(center.X - this.ActualWidth / 2, center.Y - this.ActualHeight / 2, this.ActualWidth, this.ActualHeight));
                        drawingContext.DrawDrawing(imgDrawing);
                    }

                    break;
                case CircularRimType.CustomRimGeometry:
                    {
                        // Same centring and scaling as the custom background geometry, except that
                        // the target square has side 2 * radius instead of 2 * backgroundRadius.
                        // Nothing is drawn when the geometry is null.
                        var rimGeometry = this.RimGeometry;
                        if (null != rimGeometry)
                        {
                            var geoBounds = rimGeometry.Bounds;
                            var width = geoBounds.Width;
                            var height = geoBounds.Height;
                            var left = geoBounds.Left;
                            var top = geoBounds.Top;

                            var originX = left + width / 2;
                            var originY = top + height / 2;

                            // Bounds at (10, 10) sized 100 by 100 have their centre at (60, 60);
                            // in a 300 by 300 control the offset is (90, 90).
                            var resultX = center.X - originX;
                            var resultY = center.Y - originY;

                            // With radius 130 those bounds get a factor of 2.6 on both axes and
                            // fill a 260-pixel square; bounds that are not square are stretched
                            // unevenly.
                            var ratioX = (radius * 2) / width;
                            var ratioY = (radius * 2) / height;

                            var transformGroup = new System.Windows.Media.TransformGroup();
                            transformGroup.Children.Add(new System.Windows.Media.TranslateTransform(resultX, resultY));
                            // The translation runs first, then the scale around the control
                            // centre, so the centred shape grows in place.
                            transformGroup.Children.Add(new System.Windows.Media.ScaleTransform(ratioX, ratioY, center.X, center.Y));

                            // The transform stays in effect until the Pop in the finally block.
                            drawingContext.PushTransform(transformGroup);
                            System.Windows.Media.Brush brush;
                            if (isRimEffectEnabled)
                            {
                                brush = ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 4f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            }
                            else
                            {
                                // Without the effect RimBrush is used as it is, whatever brush
                                // type it has.
                                brush = this.RimBrush;
                            }

                            try
                            {
                                drawingContext.DrawGeometry(brush, null, rimGeometry);
                            }
                            finally
                            {
                                // Pairs with the PushTransform above so the background and base
                                // drawing that follow are not scaled.
                                drawingContext.Pop();
                            }
                        }
                    }

                    break;
                case CircularRimType.FanClippedRectangle:
                    {
                        // The fan frame is a clipped rectangle starting radius above the centre, 2
                        // * radius wide and two thirds of that tall, so it ends a third of the
                        // radius below the centre. With radius 150 it is 300 by 200, its bottom
                        // lies 50 below the centre, and the corner size is 21.
                        var clippedRadius = radius * 2 * 7 / 100;
                        Geometry outerGeometry = new RoundedRectangle(
                            new Rect(center.X - radius, center.Y - radius, radius * 2, (radius * 2 * 2) / 3),
                            clippedRadius,
                            clippedRadius,
                            true);
                        if (isRimEffectEnabled)
                        {
                            System.Windows.Media.Brush outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            // First layer: the full fan frame with a diagonal gradient.
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            // The inset frame is 0.2 stick widths smaller, and its corner size and
                            // height are recomputed from the inset radius.
                            var innerRadius = radius - (stickWidth * 0.2);

                            clippedRadius = innerRadius * 2 * 7 / 100;
                            outerGeometry = new RoundedRectangle(
                                new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2, (innerRadius * 2 * 2) / 3),
                                clippedRadius,
                                clippedRadius,
                                true);

                            System.Windows.Media.Brush innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);

                            // Two ArcBadge layers follow, inset 0.6 and 0.8 stick widths, using
                            // the outer and then the inner brush so the fan background area gets
                            // the same two-tone edge.
                            innerRadius = radius - (stickWidth * 0.6);

                            outerGeometry = new ArcBadge(center, innerRadius);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            innerRadius = radius - (stickWidth * 0.8);

                            outerGeometry = new ArcBadge(center, innerRadius);

                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Without the effect only the frame rectangle is filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.FanRoundedRectangle:
                    {
                        // This version uses WPF's RectangleGeometry with rounded corners of radius
                        // 0.2 * radius on both axes, in place of the clipped corners, inside the
                        // same two-thirds-height rectangle.
                        var roundRadius = radius * 2 * 10 / 100;
                        Geometry outerGeometry = new RectangleGeometry(
                            new Rect(center.X - radius, center.Y - radius, radius * 2, (radius * 2 * 2) / 3),
                            roundRadius,
                            roundRadius);
                        if (isRimEffectEnabled)
                        {
                            System.Windows.Media.Brush outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            // First layer: the full rounded frame with a diagonal gradient.
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            // Inset by 0.2 stick widths, with the corner radius recomputed from
                            // the inset radius.
                            var innerRadius = radius - (stickWidth * 0.2);

                            roundRadius = innerRadius * 2 * 10 / 100;
                            outerGeometry = new RectangleGeometry(
                                new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2, (innerRadius * 2 * 2) / 3),
                                roundRadius,
                                roundRadius);

                            System.Windows.Media.Brush innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);

                            innerRadius = radius - (stickWidth * 0.6);

                            // The ArcBadge layers use the same insets and brush order as the
                            // clipped fan.
                            outerGeometry = new ArcBadge(center, innerRadius);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            innerRadius = radius - (stickWidth * 0.8);

                            outerGeometry = new ArcBadge(center, innerRadius);

                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Without the effect only the rounded frame is filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.RoundedRectangle:
                    {
                        // A full square of side 2 * radius with rounded corners of 0.2 * radius;
                        // radius 100 gives corners of 20.
                        var roundRadius = radius * 2 * 10 / 100;
                        Geometry outerGeometry = new RectangleGeometry(
                            new Rect(center.X - radius, center.Y - radius, radius * 2, radius * 2), roundRadius, roundRadius);
                        if (isRimEffectEnabled)
                        {
                            var outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            // Outer square first, then the square inset 0.2 stick widths with a
                            // recomputed corner radius.
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            var innerRadius = radius - (stickWidth * 0.2);

                            roundRadius = innerRadius * 2 * 10 / 100;
                            outerGeometry = new RectangleGeometry(
                                new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2, innerRadius * 2), roundRadius, roundRadius);

                            var innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 0f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);

                            // As in the clipped rectangle, two discs at the full and inset radius
                            // reuse the two brushes to draw a ring inside the square.
                            outerGeometry = new EllipseGeometry(center, radius, radius);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            outerGeometry = new EllipseGeometry(center, innerRadius, innerRadius);

                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Without the effect only the rounded square is filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.SemicircularClippedRectangle:
                    {
                        // The semicircular frame is a clipped rectangle three quarters as tall as
                        // it is wide. With radius 100 it is 200 by 150, its bottom lies 50 below
                        // the centre, and the corner size is 14.
                        var clippedRadius = radius * 2 * 7 / 100;
                        Geometry outerGeometry = new RoundedRectangle(
                            new Rect(center.X - radius, center.Y - radius, radius * 2, radius * 2 * 0.75), clippedRadius, clippedRadius, true);
                        if (isRimEffectEnabled)
                        {
                            System.Windows.Media.Brush outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            // First layer: the full frame with a diagonal gradient.
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            // Inset frame at 0.2 stick widths, with the corner size and height
                            // recomputed from the inset radius.
                            var innerRadius = radius - (stickWidth * 0.2);

                            clippedRadius = innerRadius * 2 * 7 / 100;
                            outerGeometry = new RoundedRectangle(
                                new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2, innerRadius * 2 * 0.75),
                                clippedRadius,
                                clippedRadius,
                                true);

                            System.Windows.Media.Brush innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);

                            // QuadrantArc layers at insets of 0.8 and 1.0 stick widths follow,
                            // using the outer and then the inner brush.
                            innerRadius = radius - (stickWidth * 0.8);

                            outerGeometry = new QuadrantArc(center, innerRadius);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            innerRadius = radius - (stickWidth * 1.0);

                            outerGeometry = new QuadrantArc(center, innerRadius);

                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Without the effect only the frame rectangle is filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.SemicircularRoundedRectangle:
                    {
                        // Rounded-corner version of the three-quarter-height frame, using
                        // RectangleGeometry with corner radius 0.2 * radius.
                        var roundRadius = radius * 2 * 10 / 100;
                        Geometry outerGeometry = new RectangleGeometry(
                            new Rect(center.X - radius, center.Y - radius, radius * 2, radius * 2 * 0.75), roundRadius, roundRadius);
                        if (isRimEffectEnabled)
                        {
                            System.Windows.Media.Brush outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            // First layer: the full frame, then the frame inset by 0.2 stick
                            // widths.
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            var innerRadius = radius - (stickWidth * 0.2);

                            roundRadius = innerRadius * 2 * 10 / 100;
                            outerGeometry = new RectangleGeometry(
                                new Rect(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2, innerRadius * 2 * 0.75),
                                roundRadius,
                                roundRadius);

                            System.Windows.Media.Brush innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);

                            // QuadrantArc layers at the same insets as the clipped semicircular
                            // frame.
                            innerRadius = radius - (stickWidth * 0.8);

                            outerGeometry = new QuadrantArc(center, innerRadius);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            innerRadius = radius - (stickWidth * 1.0);

                            outerGeometry = new QuadrantArc(center, innerRadius);

                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Without the effect only the rounded frame is filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.SemicircularThickRim:
                    {
                        // The semicircular thick rim has no rectangle; it is a QuadrantArc of the
                        // full radius.
                        Geometry outerGeometry = new QuadrantArc(center, radius);
                        if (isRimEffectEnabled)
                        {
                            var outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);

                            // A second QuadrantArc inset 0.8 stick widths is drawn over the first
                            // with the opposite diagonal; with stickWidth 10 the visible band is 8
                            // pixels.
                            var innerRadius = radius - (stickWidth * 0.8);

                            outerGeometry = new QuadrantArc(center, innerRadius);

                            var innerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopRightToBottomLeft);
                            drawingContext.DrawGeometry(innerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Without the effect the single QuadrantArc is filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
                case CircularRimType.SemicircularThinRim:
                    {
                        // A single QuadrantArc of the full radius with no inner layers, drawn with
                        // a gradient when the effect applies.
                        Geometry outerGeometry = new QuadrantArc(center, radius);
                        if (isRimEffectEnabled)
                        {
                            var outerBrush =
                                ValmeMex.Windows.Media.LinearGradientBrushExtension.CreateBrush(ColorScaling.ScaleColor(specifiedRimColor, 3f), ColorScaling.ShadeColor(specifiedRimColor, 2f), ValmeMex.Windows.Media.LinearGradientType.TopLeftToBottomRight);
                            drawingContext.DrawGeometry(outerBrush, null, outerGeometry);
                        }
                        else
                        {
                            // Plain QuadrantArc filled with RimBrush.
                            drawingContext.DrawGeometry(this.RimBrush, null, outerGeometry);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Validates that a value is between 0 and 1.
        /// </summary>
        /// <param name="value"> The object to validate. </param>
        /// <returns> true if the value is between 0 and 1 inclusive; otherwise, false. </returns>
        private static bool ValidateIsBetween0And1(object value)
        {
            // WPF runs this check before a BackgroundRadiusRatio value is stored; when it fails,
            // SetValue throws an ArgumentException. The registered default and every ratio that
            // OnFrameTypeChanged assigns fall within 0 to 1. A ratio of 1 makes the background
            // reach the rim's outer radius.
            return ValidationHelper.ValidateDoubleIsBetweenInclusive(value, 0.0, 1.0);
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        /// <value> The radius. </value>
        public Unit Radius
        {
            // Radius is registered as an attached, inherited property that affects arrange and
            // render, with a default of Unit.Percentage(100) and Unit.ValidateIsPositive as its
            // validation callback. Both render methods resolve it against half the smaller side of
            // the control.
            get
            {
                return (Unit)this.GetValue(RadiusProperty);
            }

            set
            {
                // XAML and bindings call SetValue on the property directly and skip this wrapper,
                // so any logic added here would not always run; change callbacks are the place for
                // it.
                this.SetValue(RadiusProperty, value);
            }
        }

        /// <summary>
        /// Read only by the CustomBackgroundGeometry background type. The geometry can use any
        /// coordinates, because rendering recentres it and stretches its bounds to the background
        /// circle's diameter.
        /// </summary>
        public Geometry BackgroundGeometry
        {
            get
            {
                return (Geometry)this.GetValue(BackgroundGeometryProperty);
            }

            set
            {
                this.SetValue(BackgroundGeometryProperty, value);
            }
        }

        /// <summary>
        /// Read only by the CustomBackgroundImage background type, which stretches it into a square
        /// centred on the control.
        /// </summary>
        public ImageSource BackgroundImageSource
        {
            get
            {
                return (ImageSource)this.GetValue(BackgroundImageSourceProperty);
            }

            set
            {
                this.SetValue(BackgroundImageSourceProperty, value);
            }
        }

        /// <summary>
        /// The background size as a fraction of the resolved radius, limited to 0 through 1. Each
        /// FrameType change overwrites it, so a value set before FrameType is lost.
        /// </summary>
        public double BackgroundRadiusRatio
        {
            get
            {
                return (double)this.GetValue(BackgroundRadiusRatioProperty);
            }

            set
            {
                this.SetValue(BackgroundRadiusRatioProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the type of the background.
        /// </summary>
        /// <value> The type of the background. </value>
        public CircularBackgroundType BackgroundType
        {
            // Setting this on its own only changes the background layer; the next FrameType change
            // replaces it.
            get
            {
                return (CircularBackgroundType)this.GetValue(BackgroundTypeProperty);
            }

            set
            {
                this.SetValue(BackgroundTypeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the type of the frame.
        /// </summary>
        /// <value> The type of the frame. </value>
        public CircularFrameType FrameType
        {
            // A change runs FrameTypeChangedCallback, which sets BackgroundType, RimType and
            // BackgroundRadiusRatio.
            get
            {
                return (CircularFrameType)this.GetValue(FrameTypeProperty);
            }

            set
            {
                this.SetValue(FrameTypeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the glass type.
        /// </summary>
        /// <value> The type of the glass. </value>
        public CircularGlassType GlassType
        {
            // A change rebuilds the glass element through GlassTypePropertyChanged.
            get
            {
                return (CircularGlassType)this.GetValue(GlassTypeProperty);
            }

            set
            {
                this.SetValue(GlassTypeProperty, value);
            }
        }

        /// <summary>
        /// Read only by the CustomRimGeometry rim type; its bounds are stretched to a square of
        /// side 2 * radius around the control centre.
        /// </summary>
        public Geometry RimGeometry
        {
            get
            {
                return (Geometry)this.GetValue(RimGeometryProperty);
            }

            set
            {
                this.SetValue(RimGeometryProperty, value);
            }
        }

        /// <summary>
        /// Read only by the CustomRimImage rim type, which stretches it over the whole control
        /// regardless of Radius.
        /// </summary>
        public ImageSource RimImageSource
        {
            get
            {
                return (ImageSource)this.GetValue(RimImageSourceProperty);
            }

            set
            {
                this.SetValue(RimImageSourceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the type of the rim.
        /// </summary>
        /// <value> The type of the rim. </value>
        public CircularRimType RimType
        {
            // Setting this on its own only changes the rim layer; the next FrameType change
            // replaces it.
            get
            {
                return (CircularRimType)this.GetValue(RimTypeProperty);
            }

            set
            {
                this.SetValue(RimTypeProperty, value);
            }
        }

        /// <summary>
        /// Gets the radius.
        /// </summary>
        /// <param name="obj"> The element. </param>
        /// <returns> The radius. </returns>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static Unit GetRadius(DependencyObject obj)
        {
            // Because Radius inherits, an element inside a gauge reads the nearest ancestor's
            // value unless one is set on it directly. The browsable attribute with
            // IncludeDescendants lets designers offer the property on descendants, not only direct
            // children.
            return (Unit)obj.GetValue(RadiusProperty);
        }

        /// <summary>
        /// Sets the radius.
        /// </summary>
        /// <param name="obj"> The element. </param>
        /// <param name="value"> The radius. </param>
        public static void SetRadius(DependencyObject obj, Unit value)
        {
            // The value goes through Unit.ValidateIsPositive first, and a value that fails makes
            // SetValue throw an ArgumentException.
            obj.SetValue(RadiusProperty, value);
        }

        #endregion Properties
    }
}
