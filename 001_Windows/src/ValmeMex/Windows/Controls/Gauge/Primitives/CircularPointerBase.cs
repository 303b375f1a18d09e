namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System;
    using System.Windows;

    /// <summary>
    /// Base of the pointers of a circular scale. Every angle is in degrees, clockwise from the right;
    /// ValueAngle is counted from the scale's StartAngle.
    /// </summary>
    public abstract class CircularPointerBase : PointerBase
    {
        /// <summary>
        /// The way the pointer turns to a new value on a full-circle scale: always clockwise, always
        /// counterclockwise, the shorter way, or (Normal) along the values. On a scale of less than
        /// a full circle it always moves along the values.
        /// </summary>
        public static readonly DependencyProperty PointerDirectionProperty = DependencyProperty.Register(
            "PointerDirection", typeof(CircularPointerDirection), typeof(CircularPointerBase),
            new FrameworkPropertyMetadata(CircularPointerDirection.Clockwise));

        public CircularPointerDirection PointerDirection
        {
            get { return (CircularPointerDirection)GetValue(PointerDirectionProperty); }
            set { SetValue(PointerDirectionProperty, value); }
        }

        /// <summary>
        /// The angle of the displayed value from StartAngle.
        /// </summary>
        public double ValueAngle
        {
            get { return CalculateAngle(DisplayedValue); }
        }

        /// <summary>
        /// The radius in pixels of the outer edge of the scale bar.
        /// </summary>
        public double Radius
        {
            get { return Scale == null ? 0 : Scale.GetRadiusPixels(); }
        }

        /// <summary>
        /// The thickness in pixels of the scale bar.
        /// </summary>
        public double ScaleBarExtent
        {
            get { return Scale == null ? 0 : Scale.GetBarExtentPixels(); }
        }

        public double StartAngle
        {
            get { return Scale == null ? 0 : Scale.StartAngle; }
        }

        public double SweepAngle
        {
            get { return Scale == null ? 360 : Scale.SweepAngle; }
        }

        private CircularScale Scale
        {
            get { return CircularScale.FromElement(this); }
        }

        private bool IsFullCircle
        {
            get { return SweepAngle >= 360 && TickSet != null && !TickSet.IsLogarithmic && Maximum > Minimum; }
        }

        /// <summary>
        /// The angle of a value from StartAngle. On a full circle a value beyond the range goes on
        /// round; elsewhere it stops at the end of the scale.
        /// </summary>
        protected double CalculateAngle(double value)
        {
            if (TickSet == null)
            {
                return 0;
            }

            double range = Maximum - Minimum;
            if (IsFullCircle && (value < Minimum || value > Maximum))
            {
                value = Minimum + (((value - Minimum) % range) + range) % range;
            }

            return TickSet.GetFraction(value) * SweepAngle;
        }

        protected override void MoveToValue(double oldValue, double newValue)
        {
            CircularPointerDirection direction = PointerDirection;
            if (!IsInitialized || !IsFullCircle || direction == CircularPointerDirection.Normal)
            {
                base.MoveToValue(oldValue, newValue);
                return;
            }

            // The move starts from the displayed value brought back into the range, and its length
            // is chosen by the direction; the angle grows with the value unless the set is reversed.
            double range = Maximum - Minimum;
            double from = Minimum + (((DisplayedValue - Minimum) % range) + range) % range;
            double delta = newValue - from;
            bool clockwiseIsUp = !IsReversed;
            if (Math.Abs(delta) < range * 1e-9)
            {
                delta = 0;
            }
            else if (direction == CircularPointerDirection.ShortestDistance)
            {
                delta = delta > range / 2 ? delta - range : (delta < -range / 2 ? delta + range : delta);
            }
            else if ((direction == CircularPointerDirection.Clockwise) == clockwiseIsUp)
            {
                delta = delta < 0 ? delta + range : delta;
            }
            else
            {
                delta = delta > 0 ? delta - range : delta;
            }

            BeginAnimation(DisplayedValueProperty, null);
            SetValue(DisplayedValueProperty, from);
            base.MoveToValue(oldValue, from + delta);
        }

        /// <summary>
        /// The value at the angle of the point around the centre; a point in the gap of a partial
        /// scale takes the nearer end.
        /// </summary>
        protected override double GetValueFromPoint(Point point)
        {
            if (TickSet == null || SweepAngle <= 0)
            {
                return double.NaN;
            }

            Point center = new Point(ActualWidth / 2, ActualHeight / 2);
            double angle = AngleMath.AngleDifference(StartAngle, AngleMath.AngleBetween(center, point));
            double sweep = Math.Min(SweepAngle, 360);
            if (angle > sweep)
            {
                angle = (angle - sweep < 360 - angle) ? sweep : 0;
            }

            return TickSet.GetValueAt(angle / sweep);
        }
    }
}
