/*
 * Draws a single LED indicator inside the circular gauge area and animates its brightness
 * according to LedState. Changes to state, blink interval and on or off opacity all funnel into
 * UpdateLedOpacity. Before initialization that method sets the protected LedOpacity directly;
 * afterwards it runs a storyboard on it. OnRender draws the chosen shape twice, a full-opacity
 * background and a foreground pushed at LedOpacity, so each animation frame repaints the LED. A
 * LedState change also raises a bubbling LedStateChanged routed event and notifies an existing
 * automation peer.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using ValmeMex.Windows.Controls.Gauge.Automation.Peers;
    using ValmeMex.Windows.Controls.Gauge.Primitives;
    using ValmeMex.Windows.Data;

    public class Led : CircularGaugeBase
    {
        #region Fields (24) 

        /// <summary>
        /// One storyboard is reused for the LED's lifetime. UpdateLedOpacity clears and refills its
        /// children rather than creating a new one.
        /// </summary>
        private Storyboard ledStoryboard;

        /// <summary>
        /// The event bubbles, so a containing element can handle state changes of every Led below
        /// it.
        /// </summary>
        public static readonly RoutedEvent LedStateChangedEvent =
            EventManager.RegisterRoutedEvent("LedStateChanged", RoutingStrategy.Bubble,
            typeof(EventHandler<LedStatePropertyChangedRoutedEventArgs>), typeof(Led));

        /// <summary>
        /// Defaults to 500 ms and is validated as a positive time span. A change rebuilds the
        /// storyboard so the blink period and fade length follow the new value.
        /// </summary>
        public static readonly DependencyProperty BlinkIntervalProperty =
            DependencyProperty.Register("BlinkInterval", typeof(Duration), typeof(Led),
            new FrameworkPropertyMetadata(
                new Duration(TimeSpan.FromMilliseconds(500)),
                FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(OnLedOpacityPropertyChanged)),
            new ValidateValueCallback(ValidationHelper.ValidateDurationIsPositiveTimeSpan));

        /// <summary>
        /// When true, solid-color brushes are rendered as a radial gradient; other brush types are
        /// drawn unchanged either way.
        /// </summary>
        public static readonly DependencyProperty IsLedEffectEnabledProperty =
            DependencyProperty.Register("IsLedEffectEnabled", typeof(bool),
            typeof(GaugeBase),
            new FrameworkPropertyMetadata(
                true,
                FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty LedBackgroundProperty =
            DependencyProperty.Register("LedBackground", typeof(Brush),
            typeof(Led),
            new FrameworkPropertyMetadata(
                Brushes.DarkGray,
                FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty LedForegroundProperty =
            DependencyProperty.Register("LedForeground", typeof(Brush),
            typeof(Led),
            new FrameworkPropertyMetadata(
                Brushes.DarkRed,
                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Used only when LedType is CustomGeometry; it is moved and scaled into the LED bounds at
        /// render time.
        /// </summary>
        public static readonly DependencyProperty LedGeometryProperty =
            DependencyProperty.Register("LedGeometry", typeof(Geometry),
            typeof(Led),
            new FrameworkPropertyMetadata(
                (Geometry)null,
                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The value the foreground is drawn at, driven by UpdateLedOpacity. AffectsRender makes
        /// each animation tick repaint the LED.
        /// </summary>
        protected static readonly DependencyProperty LedOpacityProperty =
            DependencyProperty.Register("LedOpacity", typeof(double), typeof(Led),
            new FrameworkPropertyMetadata(
                1.0,
                FrameworkPropertyMetadataOptions.AffectsRender),
                new ValidateValueCallback(IsLedOpacityValid));

        /// <summary>
        /// Fraction of the gauge radius given to the LED. With the default 0.5 and a 50 px gauge
        /// radius, the LED radius is 25 px.
        /// </summary>
        public static readonly DependencyProperty LedRadiusRatioProperty =
            DependencyProperty.Register("LedRadiusRatio", typeof(double), typeof(Led),
            new FrameworkPropertyMetadata(
                0.5,
                FrameworkPropertyMetadataOptions.AffectsRender),
                new ValidateValueCallback(IsLedRadiusRatioValid));

        /// <summary>
        /// Defaults to On. Every change restarts the opacity animation and raises LedStateChanged.
        /// </summary>
        public static readonly DependencyProperty LedStateProperty =
            DependencyProperty.Register("LedState", typeof(LedState), typeof(Led),
            new FrameworkPropertyMetadata(
                LedState.On,
                new PropertyChangedCallback(OnLedStatePropertyChanged)));

        public static readonly DependencyProperty LedTypeProperty =
            DependencyProperty.Register("LedType", typeof(LedType), typeof(Led),
            new FrameworkPropertyMetadata(
                LedType.Circle,
                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The on and off opacities do not affect render themselves. A change rebuilds the
        /// animation, and the animation moves LedOpacity, which does.
        /// </summary>
        public static readonly DependencyProperty LedOffOpacityProperty =
            DependencyProperty.Register("LedOffOpacity", typeof(double), typeof(Led),
            new FrameworkPropertyMetadata(
                0.4,
                new PropertyChangedCallback(OnLedOpacityPropertyChanged)),
                new ValidateValueCallback(IsLedOpacityValid));

        public static readonly DependencyProperty LedOnOpacityProperty =
            DependencyProperty.Register("LedOnOpacity", typeof(double), typeof(Led),
            new FrameworkPropertyMetadata(
                1.0,
                new PropertyChangedCallback(OnLedOpacityPropertyChanged)),
                new ValidateValueCallback(IsLedOpacityValid));

        #endregion Fields 

        #region Constructors (2) 

        static Led()
        {
            // Led instances default to no circular background, so only the LED itself is drawn
            // unless a background type is set.
            CircularGaugeBase.BackgroundTypeProperty.OverrideMetadata(typeof(Led),
                new FrameworkPropertyMetadata(
                    CircularBackgroundType.None,
                    FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public Led()
        {
            // IsInitialized is still false here, so this sets LedOpacity to the on or off value
            // directly without starting the storyboard.
            this.UpdateLedOpacity();
        }

        #endregion Constructors 

        #region Events and Delegates (1) 

        [Description("Occurs when the LedState property is changed.")]
        public event EventHandler<LedStatePropertyChangedRoutedEventArgs> LedStateChanged
        {
            // The CLR event wraps the routed event, so handlers attached here receive the bubbling
            // events raised by OnLedStateChanged.
            add { AddHandler(LedStateChangedEvent, value); }
            remove { RemoveHandler(LedStateChangedEvent, value); }
        }


        #endregion Events and Delegates 

        #region Event injections (2) 

        private static void OnLedOpacityPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Led led = d as Led;
            // Shared by BlinkInterval, LedOffOpacity and LedOnOpacity. Each of them only changes
            // what the storyboard does, so the animation is rebuilt.
            if (led != null)
            {
                led.UpdateLedOpacity();
            }
        }

        private static void OnLedStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Led led = d as Led;
            if (led != null)
            {
                // Opacity is updated first, then the routed event is raised, then automation is
                // notified. FromElement returns a peer only if one already exists, so no peer is
                // created here.
                led.UpdateLedOpacity();
                led.OnLedStateChanged((LedState)e.OldValue, (LedState)e.NewValue);

                LedAutomationPeer peer = UIElementAutomationPeer.FromElement(led) as LedAutomationPeer;
                if (peer != null)
                {
                    peer.RaiseLedStateChanged((LedState)e.OldValue, (LedState)e.NewValue);
                }
            }
        }

        #endregion Event injections 

        #region Properties (12) 

        public Duration BlinkInterval
        {
            get { return (Duration)GetValue(BlinkIntervalProperty); }
            set { SetValue(BlinkIntervalProperty, value); }
        }

        public bool IsLedEffectEnabled
        {
            get { return (bool)GetValue(IsLedEffectEnabledProperty); }
            set { SetValue(IsLedEffectEnabledProperty, value); }
        }

        public Brush LedBackground
        {
            get { return (Brush)GetValue(LedBackgroundProperty); }
            set { SetValue(LedBackgroundProperty, value); }
        }

        public Brush LedForeground
        {
            get { return (Brush)GetValue(LedForegroundProperty); }
            set { SetValue(LedForegroundProperty, value); }
        }

        public Geometry LedGeometry
        {
            get { return (Geometry)GetValue(LedGeometryProperty); }
            set { SetValue(LedGeometryProperty, value); }
        }

        public double LedOffOpacity
        {
            get { return (double)GetValue(LedOffOpacityProperty); }
            set { SetValue(LedOffOpacityProperty, value); }
        }

        public double LedOnOpacity
        {
            get { return (double)GetValue(LedOnOpacityProperty); }
            set { SetValue(LedOnOpacityProperty, value); }
        }

        protected double LedOpacity
        {
            get { return (double)GetValue(LedOpacityProperty); }
            set { SetValue(LedOpacityProperty, value); }
        }

        public double LedRadiusRatio
        {
            get { return (double)GetValue(LedRadiusRatioProperty); }
            set { SetValue(LedRadiusRatioProperty, value); }
        }

        public LedState LedState
        {
            get { return (LedState)GetValue(LedStateProperty); }
            set { SetValue(LedStateProperty, value); }
        }

        public LedType LedType
        {
            get { return (LedType)GetValue(LedTypeProperty); }
            set { SetValue(LedTypeProperty, value); }
        }

        #endregion Properties 

        #region Methods (9) 

        /// <summary>
        /// Returns class-specific AutomationPeer subclass.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new LedAutomationPeer(this);
        }

        /// <summary>
        /// A state set in markup arrives before initialization; the animation for it starts here.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.UpdateLedOpacity();
        }

        protected virtual void OnLedStateChanged(LedState oldValue, LedState newValue)
        {
            // Source is set to this Led so handlers further up the tree see it as the origin of
            // the event.
            LedStatePropertyChangedRoutedEventArgs args = new LedStatePropertyChangedRoutedEventArgs(
                Led.LedStateChangedEvent, oldValue, newValue);
            args.Source = this;
            this.RaiseEvent(args);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Base gauge content is drawn first, so the LED appears on top of it.
            base.OnRender(drawingContext);
            this.RenderLed(drawingContext);
        }

        protected virtual void RenderLed(DrawingContext drawingContext)
        {
            // The LED is centred in the control, and Radius resolves against half the smaller
            // side. Example: a 200 by 100 control centres at (100, 50) and resolves against 50; a
            // 50 px radius with LedRadiusRatio 0.5 gives ledRadius 25 and bounds (75, 25, 50, 50).
            Point screenCenter = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
            double gaugeRadius = this.Radius.GetPixels(Math.Min(this.ActualWidth / 2, this.ActualHeight / 2));
            double ledRadius = gaugeRadius * this.LedRadiusRatio;

            // A gradient is built only for a SolidColorBrush while the effect is enabled, and its
            // color is kept for shading. Any other brush, or a disabled effect, is drawn
            // unchanged.
            bool isForegroundSimpleBrush = false;
            Color foregroundColor = Colors.Transparent;
            SolidColorBrush foregroundSimpleBrush = this.LedForeground as SolidColorBrush;
            if (foregroundSimpleBrush != null)
            {
                isForegroundSimpleBrush = this.IsLedEffectEnabled;
                foregroundColor = foregroundSimpleBrush.Color;
            }

            bool isBackgroundSimpleBrush = false;
            Color backgroundColor = Colors.Transparent;
            SolidColorBrush backgroundSimpleBrush = this.LedBackground as SolidColorBrush;
            if (backgroundSimpleBrush != null)
            {
                isBackgroundSimpleBrush = this.IsLedEffectEnabled;
                backgroundColor = backgroundSimpleBrush.Color;
            }

            // A square around the centre whose side is the LED diameter; Diamond uses it directly
            // and CustomGeometry is fitted into it.
            Rect bounds = new Rect(screenCenter.X - ledRadius, screenCenter.Y - ledRadius,
                2 * ledRadius, 2 * ledRadius);

            Geometry geometry = null;
            switch (this.LedType)
            {
                case LedType.ArrowUp:
                    geometry = new ArrowTab(screenCenter, ledRadius, PointerSide.Up);
                    break;

                case LedType.ArrowDown:
                    geometry = new ArrowTab(screenCenter, ledRadius, PointerSide.Down);
                    break;

                case LedType.ArrowRight:
                    geometry = new ArrowTab(screenCenter, ledRadius, PointerSide.Right);
                    break;

                case LedType.ArrowLeft:
                    geometry = new ArrowTab(screenCenter, ledRadius, PointerSide.Left);
                    break;

                case LedType.CustomGeometry:
                    geometry = this.LedGeometry;
                    if (geometry != null)
                    {
                        Rect geometryBounds = geometry.Bounds;

                        // dx and dy move the centre of the geometry's bounds onto the LED centre.
                        double dx = bounds.Left + bounds.Width / 2 - (geometryBounds.Left + geometryBounds.Width / 2);
                        double dy = bounds.Top + bounds.Height / 2 - (geometryBounds.Top + geometryBounds.Height / 2);

                        // radius is ledRadius divided by the square root of two, so 2 * radius is
                        // the side of the square inscribed in the LED circle. Example: ledRadius
                        // 25 gives a side of about 35.36. A 10 by 20 geometry is then scaled by
                        // about 3.54 in X and 1.77 in Y, so its aspect ratio is not kept.
                        double radius = Math.Sqrt(Math.Pow(ledRadius, 2) / 2);
                        double scaleX = radius * 2 / geometryBounds.Width;
                        double scaleY = radius * 2 / geometryBounds.Height;

                        // The transform is set on a new group wrapping LedGeometry, so the user's
                        // geometry object and its own Transform are left untouched.
                        GeometryGroup newGeometryGroup = new GeometryGroup();
                        newGeometryGroup.Children.Add(geometry);
                        geometry = newGeometryGroup;

                        // The translation runs before the scale, and the scale is centred on the
                        // LED centre, so the shape grows in place after it has been moved there.
                        TransformGroup transformGroup = new TransformGroup();
                        transformGroup.Children.Add(new TranslateTransform(dx, dy));
                        transformGroup.Children.Add(new ScaleTransform(scaleX, scaleY,
                            bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2));

                        geometry.Transform = transformGroup;
                    }
                    break;

                case LedType.Circle:
                    geometry = new EllipseGeometry(screenCenter, ledRadius, ledRadius);
                    break;

                case LedType.ClippedRectangle:
                    geometry = new RoundedRectangle(screenCenter, ledRadius,
                        ledRadius * 0.3, ledRadius * 0.3, true);
                    break;

                case LedType.Diamond:
                    geometry = new DiamondShape(bounds);
                    break;

                case LedType.Fan:
                    geometry = new ArcBadge(screenCenter, ledRadius);
                    break;

                case LedType.Rectangle:
                    geometry = new RoundedRectangle(screenCenter, ledRadius, 0, 0, false);
                    break;

                case LedType.RoundedRectangle:
                    geometry = new RoundedRectangle(screenCenter, ledRadius,
                        ledRadius * 0.3, ledRadius * 0.3, false);
                    break;

                case LedType.Semicircular:
                    geometry = new QuadrantArc(screenCenter, ledRadius);
                    break;

                case LedType.SwordBluntDown:
                    geometry = new PointerShapeGeometry(screenCenter, ledRadius, Bluntness.Blunt, PointerSide.Down);
                    break;

                case LedType.SwordBluntLeft:
                    geometry = new PointerShapeGeometry(screenCenter, ledRadius, Bluntness.Blunt, PointerSide.Left);
                    break;

                case LedType.SwordBluntRight:
                    geometry = new PointerShapeGeometry(screenCenter, ledRadius, Bluntness.Blunt, PointerSide.Right);
                    break;

                case LedType.SwordBluntUp:
                    geometry = new PointerShapeGeometry(screenCenter, ledRadius, Bluntness.Blunt, PointerSide.Up);
                    break;

                case LedType.SwordSharpDown:
                    geometry = new PointerShapeGeometry(screenCenter, ledRadius, Bluntness.Sharp, PointerSide.Down);
                    break;

                case LedType.SwordSharpLeft:
                    geometry = new PointerShapeGeometry(screenCenter, ledRadius, Bluntness.Sharp, PointerSide.Left);
                    break;

                case LedType.SwordSharpRight:
                    geometry = new PointerShapeGeometry(screenCenter, ledRadius, Bluntness.Sharp, PointerSide.Right);
                    break;

                case LedType.SwordSharpUp:
                    geometry = new PointerShapeGeometry(screenCenter, ledRadius, Bluntness.Sharp, PointerSide.Up);
                    break;

                case LedType.TeardropDown:
                    geometry = new DirectionalPointer(screenCenter, ledRadius, PointerSide.Down);
                    break;

                case LedType.TeardropLeft:
                    geometry = new DirectionalPointer(screenCenter, ledRadius, PointerSide.Left);
                    break;

                case LedType.TeardropRight:
                    geometry = new DirectionalPointer(screenCenter, ledRadius, PointerSide.Right);
                    break;

                case LedType.TeardropUp:
                    geometry = new DirectionalPointer(screenCenter, ledRadius, PointerSide.Up);
                    break;

                case LedType.TriangleBluntDown:
                    geometry = new SidedCallout(screenCenter, ledRadius, Bluntness.Blunt, PointerSide.Down);
                    break;

                case LedType.TriangleBluntLeft:
                    geometry = new SidedCallout(screenCenter, ledRadius, Bluntness.Blunt, PointerSide.Left);
                    break;

                case LedType.TriangleBluntRight:
                    geometry = new SidedCallout(screenCenter, ledRadius, Bluntness.Blunt, PointerSide.Right);
                    break;

                case LedType.TriangleBluntUp:
                    geometry = new SidedCallout(screenCenter, ledRadius, Bluntness.Blunt, PointerSide.Up);
                    break;

                case LedType.TriangleSharpDown:
                    geometry = new SidedCallout(screenCenter, ledRadius, Bluntness.Sharp, PointerSide.Down);
                    break;

                case LedType.TriangleSharpLeft:
                    geometry = new SidedCallout(screenCenter, ledRadius, Bluntness.Sharp, PointerSide.Left);
                    break;

                case LedType.TriangleSharpRight:
                    geometry = new SidedCallout(screenCenter, ledRadius, Bluntness.Sharp, PointerSide.Right);
                    break;

                case LedType.TriangleSharpUp:
                    geometry = new SidedCallout(screenCenter, ledRadius, Bluntness.Sharp, PointerSide.Up);
                    break;
            }

            // The same one-pixel black outline is used for both layers.
            Pen pen = new Pen(Brushes.Black, 1);

            Brush backgroundBrush = null;
            if (isBackgroundSimpleBrush)
            {
                // The gradient is centred in the shape's box with a radius of 0.6 of its size. It
                // runs from the color shaded by 2 at the centre, through the color shaded by 1 at
                // 65%, to black at its edge.
                RadialGradientBrush brush = new RadialGradientBrush();
                brush.GradientOrigin = brush.Center = new Point(.5, .5);
                brush.RadiusX = brush.RadiusY = 0.6;
                brush.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(backgroundColor, 2f), 0));
                brush.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(backgroundColor, 1f), 0.65));
                brush.GradientStops.Add(new GradientStop(Colors.Black, 1));
                backgroundBrush = brush;
            }
            else
            {
                backgroundBrush = this.LedBackground;
            }
            
            // The background is drawn at full opacity, so the LED's shape stays visible when the
            // foreground fades to the off opacity.
            drawingContext.DrawGeometry(backgroundBrush, pen, geometry);

            Brush foregroundBrush = null;

            if (isForegroundSimpleBrush)
            {
                RadialGradientBrush brush = new RadialGradientBrush();
                brush.GradientOrigin = brush.Center = new Point(.5, .5);
                brush.RadiusX = brush.RadiusY = 0.6;
                brush.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(foregroundColor, 2f), 0));
                brush.GradientStops.Add(new GradientStop(ColorScaling.ShadeColor(foregroundColor, 1f), 0.65));
                brush.GradientStops.Add(new GradientStop(Colors.Black, 1));
                foregroundBrush = brush;
            }
            else
            {
                foregroundBrush = this.LedForeground;
            }

            // Only the foreground is faded. With an opaque foreground and the default off opacity
            // of 0.4, the background shows through at 60%.
            drawingContext.PushOpacity(this.LedOpacity);
            try
            {
                drawingContext.DrawGeometry(foregroundBrush, pen, geometry);
            }
            finally
            {
                // Pop runs in finally, so the opacity push stays balanced even if drawing throws.
                drawingContext.Pop();
            }
        }

        protected virtual void UpdateLedOpacity()
        {
            // Old animations are cleared before new ones are added, so each call leaves only the
            // animations for the current state.
            if (this.ledStoryboard == null)
            {
                this.ledStoryboard = new Storyboard();
            }
            else
            {
                this.ledStoryboard.Children.Clear();
            }

            if (this.IsInitialized)
            {
                double blinkIntervalMilliseconds = 0;
                if (this.BlinkInterval.HasTimeSpan)
                {
                    blinkIntervalMilliseconds = this.BlinkInterval.TimeSpan.TotalMilliseconds;
                }
                // Each fade lasts 20% of the blink interval but at least 50 ms: 500 ms gives 100
                // ms, and 200 ms gives 50 ms rather than 40 ms.
                Duration fadeDuration = new Duration(
                    TimeSpan.FromMilliseconds(Math.Max(blinkIntervalMilliseconds * 0.2, 50)));

                // A blink cycle fades to on from time 0 and fades to off from BlinkInterval; the
                // whole lasts twice BlinkInterval and repeats. With 500 ms the LED is fully on by
                // 100 ms, starts dimming at 500 ms, is off by 600 ms and restarts at 1000 ms.
                if (LedState.Blink == this.LedState)
                {
                    DoubleAnimation toOnOpacityAnimation = new DoubleAnimation();
                    // Only To is set, so each animation starts from the current animated opacity
                    // and a state change mid-blink fades smoothly.
                    toOnOpacityAnimation.To = this.LedOnOpacity;
                    toOnOpacityAnimation.Duration = fadeDuration;
                    Storyboard.SetTargetProperty(toOnOpacityAnimation, new PropertyPath(Led.LedOpacityProperty));
                    this.ledStoryboard.Children.Add(toOnOpacityAnimation);

                    DoubleAnimation toOffOpacityAnimation = new DoubleAnimation();
                    toOffOpacityAnimation.BeginTime = TimeSpan.FromMilliseconds(blinkIntervalMilliseconds);
                    toOffOpacityAnimation.To = this.LedOffOpacity;
                    toOffOpacityAnimation.Duration = fadeDuration;
                    Storyboard.SetTargetProperty(toOffOpacityAnimation, new PropertyPath(Led.LedOpacityProperty));
                    this.ledStoryboard.Children.Add(toOffOpacityAnimation);

                    this.ledStoryboard.Duration = new Duration(TimeSpan.FromMilliseconds(blinkIntervalMilliseconds * 2));
                    this.ledStoryboard.RepeatBehavior = RepeatBehavior.Forever;
                }
                else if (LedState.Off == this.LedState)
                {
                    DoubleAnimation toOffOpacityAnimation = new DoubleAnimation();
                    toOffOpacityAnimation.To = this.LedOffOpacity;
                    toOffOpacityAnimation.Duration = fadeDuration;
                    Storyboard.SetTargetProperty(toOffOpacityAnimation, new PropertyPath(Led.LedOpacityProperty));
                    this.ledStoryboard.Children.Add(toOffOpacityAnimation);

                    // Duration and repeat left by an earlier Blink state are cleared, so the
                    // storyboard ends after one fade and holds the final value.
                    this.ledStoryboard.ClearValue(Storyboard.DurationProperty);
                    this.ledStoryboard.ClearValue(Storyboard.RepeatBehaviorProperty);
                }
                else if (LedState.On == this.LedState)
                {
                    DoubleAnimation toOnOpacityAnimation = new DoubleAnimation();
                    toOnOpacityAnimation.To = this.LedOnOpacity;
                    toOnOpacityAnimation.Duration = fadeDuration;
                    Storyboard.SetTargetProperty(toOnOpacityAnimation, new PropertyPath(Led.LedOpacityProperty));
                    this.ledStoryboard.Children.Add(toOnOpacityAnimation);

                    this.ledStoryboard.ClearValue(Storyboard.DurationProperty);
                    this.ledStoryboard.ClearValue(Storyboard.RepeatBehaviorProperty);
                }

                // SnapshotAndReplace takes over from the current animated value and replaces the
                // old animation. Passing true makes the storyboard controllable, and this Led is
                // the target for the property paths.
                this.ledStoryboard.Begin(this, HandoffBehavior.SnapshotAndReplace, true);
            }
            else
            {
                // Any animation is removed and the value is set locally. Blink and Off both start
                // at the off opacity until OnInitialized calls back here to start the storyboard.
                BeginAnimation(Led.LedOpacityProperty, null);
                this.LedOpacity = (LedState.On == this.LedState) ? this.LedOnOpacity : this.LedOffOpacity;
            }
        }

        private static bool IsLedOpacityValid(object value)
        {
            // Passes the bounds 0 and 1 to the shared double range check; the same bounds are used
            // for LedRadiusRatio below.
            return ValidationHelper.ValidateDoubleIsBetweenInclusive(value, 0, 1);
        }

        private static bool IsLedRadiusRatioValid(object value)
        {
            return ValidationHelper.ValidateDoubleIsBetweenInclusive(value, 0, 1);
        }
        #endregion Methods 
    }
}
