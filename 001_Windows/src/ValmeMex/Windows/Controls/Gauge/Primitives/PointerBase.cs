namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using ValmeMex.Windows.Controls.Gauge.Automation.Peers;
    using ValmeMex.Windows.Data;

    /// <summary>
    /// Base of the pointers of a tick set. A pointer shows its Value on its tick set's range and
    /// moves to a new value over a time between the dampening durations, longer for a longer way.
    /// One that CanDrag follows the mouse while the left button is held on it.
    /// </summary>
    public abstract class PointerBase : FrameworkElement
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(PointerBase),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        /// <summary>
        /// The size of the pointer across its direction; a percentage is of the scale (its radius
        /// for a circular scale).
        /// </summary>
        public static readonly DependencyProperty PointerAscentProperty = DependencyProperty.Register(
            "PointerAscent", typeof(Unit), typeof(PointerBase),
            new FrameworkPropertyMetadata(Unit.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The size of the pointer along its direction.
        /// </summary>
        public static readonly DependencyProperty PointerExtentProperty = DependencyProperty.Register(
            "PointerExtent", typeof(Unit), typeof(PointerBase),
            new FrameworkPropertyMetadata(Unit.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The gap between the pointer and the scale bar.
        /// </summary>
        public static readonly DependencyProperty ScaleOffsetProperty = DependencyProperty.Register(
            "ScaleOffset", typeof(Unit), typeof(PointerBase),
            new FrameworkPropertyMetadata(Unit.Pixel(0), FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ScalePlacementProperty = DependencyProperty.Register(
            "ScalePlacement", typeof(ScalePlacement), typeof(PointerBase),
            new FrameworkPropertyMetadata(ScalePlacement.Inside, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(
            "Background", typeof(Brush), typeof(PointerBase),
            new FrameworkPropertyMetadata(Brushes.DarkGray, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register(
            "BorderBrush", typeof(Brush), typeof(PointerBase),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderDashStyleProperty = DependencyProperty.Register(
            "BorderDashStyle", typeof(DashStyle), typeof(PointerBase),
            new FrameworkPropertyMetadata(DashStyles.Solid, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderWidthProperty = DependencyProperty.Register(
            "BorderWidth", typeof(double), typeof(PointerBase),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty HasDropShadowProperty = DependencyProperty.Register(
            "HasDropShadow", typeof(bool), typeof(PointerBase),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty CanDragProperty = DependencyProperty.Register(
            "CanDrag", typeof(bool), typeof(PointerBase),
            new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty DragCursorProperty = DependencyProperty.Register(
            "DragCursor", typeof(Cursor), typeof(PointerBase),
            new FrameworkPropertyMetadata(Cursors.Hand));

        public static readonly DependencyProperty DampeningMaximumDurationProperty = DependencyProperty.Register(
            "DampeningMaximumDuration", typeof(Duration), typeof(PointerBase),
            new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(750))),
            ValidationHelper.ValidateDurationIsPositiveTimeSpan);

        public static readonly DependencyProperty DampeningMinimumDurationProperty = DependencyProperty.Register(
            "DampeningMinimumDuration", typeof(Duration), typeof(PointerBase),
            new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(250))),
            ValidationHelper.ValidateDurationIsPositiveTimeSpan);

        /// <summary>
        /// The value the pointer is drawn at; it runs to Value over the dampening time.
        /// </summary>
        protected static readonly DependencyProperty DisplayedValueProperty = DependencyProperty.Register(
            "DisplayedValue", typeof(double), typeof(PointerBase),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// The minimum of the pointer's tick set (0 outside one).
        /// </summary>
        public double Minimum
        {
            get { return TickSet == null ? 0.0 : TickSet.Minimum; }
        }

        /// <summary>
        /// The maximum of the pointer's tick set (100 outside one).
        /// </summary>
        public double Maximum
        {
            get { return TickSet == null ? 100.0 : TickSet.Maximum; }
        }

        /// <summary>
        /// Whether the pointer's tick set runs from its maximum.
        /// </summary>
        public bool IsReversed
        {
            get { return TickSet != null && TickSet.IsReversed; }
        }

        public Unit PointerAscent
        {
            get { return (Unit)GetValue(PointerAscentProperty); }
            set { SetValue(PointerAscentProperty, value); }
        }

        public Unit PointerExtent
        {
            get { return (Unit)GetValue(PointerExtentProperty); }
            set { SetValue(PointerExtentProperty, value); }
        }

        public Unit ScaleOffset
        {
            get { return (Unit)GetValue(ScaleOffsetProperty); }
            set { SetValue(ScaleOffsetProperty, value); }
        }

        public ScalePlacement ScalePlacement
        {
            get { return (ScalePlacement)GetValue(ScalePlacementProperty); }
            set { SetValue(ScalePlacementProperty, value); }
        }

        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        public DashStyle BorderDashStyle
        {
            get { return (DashStyle)GetValue(BorderDashStyleProperty); }
            set { SetValue(BorderDashStyleProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        public bool HasDropShadow
        {
            get { return (bool)GetValue(HasDropShadowProperty); }
            set { SetValue(HasDropShadowProperty, value); }
        }

        public bool CanDrag
        {
            get { return (bool)GetValue(CanDragProperty); }
            set { SetValue(CanDragProperty, value); }
        }

        public Cursor DragCursor
        {
            get { return (Cursor)GetValue(DragCursorProperty); }
            set { SetValue(DragCursorProperty, value); }
        }

        public Duration DampeningMaximumDuration
        {
            get { return (Duration)GetValue(DampeningMaximumDurationProperty); }
            set { SetValue(DampeningMaximumDurationProperty, value); }
        }

        public Duration DampeningMinimumDuration
        {
            get { return (Duration)GetValue(DampeningMinimumDurationProperty); }
            set { SetValue(DampeningMinimumDurationProperty, value); }
        }

        /// <summary>
        /// The value the pointer is drawn at at this moment of its move to Value.
        /// </summary>
        protected double DisplayedValue
        {
            get { return (double)GetValue(DisplayedValueProperty); }
        }

        /// <summary>
        /// The tick set holding the pointer, or null.
        /// </summary>
        protected TickSetBase TickSet
        {
            get { return Parent as TickSetBase; }
        }

        /// <summary>
        /// The value at a point of the pointer, for dragging; NaN where the point gives no value.
        /// </summary>
        protected abstract double GetValueFromPoint(Point point);

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Ticks that share ValueProperty through AddOwner also come here.
            PointerBase pointer = d as PointerBase;
            if (pointer == null)
            {
                return;
            }

            pointer.MoveToValue((double)e.OldValue, (double)e.NewValue);

            PointerBaseAutomationPeer peer = UIElementAutomationPeer.FromElement(pointer) as PointerBaseAutomationPeer;
            if (peer != null)
            {
                peer.RaiseValueChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// Called by the tick set when its Minimum or Maximum changes.
        /// </summary>
        internal void OnRangeChanged(DependencyPropertyChangedEventArgs e)
        {
            MoveToValue(Value, Value);
            PointerBaseAutomationPeer peer = UIElementAutomationPeer.FromElement(this) as PointerBaseAutomationPeer;
            if (peer != null)
            {
                if (e.Property == TickSetBase.MinimumProperty)
                {
                    peer.RaiseMinimumChanged((double)e.OldValue, (double)e.NewValue);
                }
                else
                {
                    peer.RaiseMaximumChanged((double)e.OldValue, (double)e.NewValue);
                }
            }
        }

        /// <summary>
        /// Runs the displayed value to the new value. The time grows from the minimum duration for no
        /// way to the maximum duration for the whole range. Before the pointer is initialized, and
        /// while it is dragged, it jumps.
        /// </summary>
        protected virtual void MoveToValue(double oldValue, double newValue)
        {
            double from = DisplayedValue;
            double range = Math.Abs(Maximum - Minimum);
            double share = range > 0 ? Math.Min(1, Math.Abs(newValue - from) / range) : 1;
            TimeSpan time = GetDampeningTime(DampeningMinimumDuration, DampeningMaximumDuration, share);

            if (!IsInitialized || IsMouseCaptured || time <= TimeSpan.Zero)
            {
                BeginAnimation(DisplayedValueProperty, null);
                SetValue(DisplayedValueProperty, newValue);
                return;
            }

            DoubleAnimation animation = new DoubleAnimation(from, newValue, new Duration(time));
            animation.DecelerationRatio = 0.5;
            BeginAnimation(DisplayedValueProperty, animation, HandoffBehavior.SnapshotAndReplace);
        }

        /// <summary>
        /// The pen for the outline, or null when there is no brush or no width.
        /// </summary>
        protected Pen GetBorderPen()
        {
            return CreateBorderPen(BorderBrush, BorderWidth, BorderDashStyle);
        }

        internal static Pen CreateBorderPen(Brush brush, double width, DashStyle dashStyle)
        {
            if (brush == null || width == 0)
            {
                return null;
            }

            Pen pen = new Pen(brush, width);
            pen.DashStyle = dashStyle;
            return pen;
        }

        /// <summary>
        /// The time of a move that covers the given share (0 to 1) of the whole way: from the minimum
        /// duration for no way to the maximum duration for all of it.
        /// </summary>
        internal static TimeSpan GetDampeningTime(Duration minimumDuration, Duration maximumDuration, double share)
        {
            TimeSpan minimum = minimumDuration.TimeSpan;
            TimeSpan maximum = maximumDuration.TimeSpan;
            return TimeSpan.FromTicks(minimum.Ticks + (long)((maximum.Ticks - minimum.Ticks) * share));
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            SetValue(DisplayedValueProperty, Value);
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new PointerBaseAutomationPeer(this);
        }

        protected override void OnQueryCursor(QueryCursorEventArgs e)
        {
            base.OnQueryCursor(e);
            if (CanDrag && !e.Handled)
            {
                e.Cursor = DragCursor;
                e.Handled = true;
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (CanDrag && CaptureMouse())
            {
                e.Handled = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (IsMouseCaptured)
            {
                double value = GetValueFromPoint(e.GetPosition(this));
                if (!double.IsNaN(value))
                {
                    Value = value;
                }
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
                e.Handled = true;
            }
        }
    }
}
