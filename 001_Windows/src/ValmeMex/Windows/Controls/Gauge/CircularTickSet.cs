namespace ValmeMex.Windows.Controls.Gauge
{
    using System.Collections;
    using System.Windows;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// A tick set of a circular scale, holding its ranges, ticks and pointers (drawn in that order).
    /// </summary>
    public class CircularTickSet : TickSetBase
    {
        private readonly CircularRangeCollection ranges;
        private readonly CircularTickCollection ticks;
        private readonly CircularPointerCollection pointers;

        public CircularTickSet()
        {
            // Ranges first and pointers last, so pointers are drawn above ticks and ranges.
            this.ranges = new CircularRangeCollection(this);
            this.ticks = new CircularTickCollection(this);
            this.pointers = new CircularPointerCollection(this);
        }

        public CircularPointerCollection Pointers
        {
            get { return this.pointers; }
        }

        public CircularRangeCollection Ranges
        {
            get { return this.ranges; }
        }

        public CircularTickCollection Ticks
        {
            get { return this.ticks; }
        }

        protected override IEnumerator LogicalChildren
        {
            get { return LogicalTreeHelperExtended.Merge(new object[] { base.LogicalChildren, this.Pointers, this.Ranges, this.Ticks }); }
        }

        /// <summary>
        /// Every child is laid over the whole area and places itself by the scale.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect finalRect = new Rect(finalSize);
            foreach (RangeBase range in this.Ranges)
            {
                range.Arrange(finalRect);
            }

            foreach (TickBase tick in this.Ticks)
            {
                tick.Arrange(finalRect);
            }

            foreach (PointerBase pointer in this.Pointers)
            {
                pointer.Arrange(finalRect);
            }

            return base.ArrangeOverride(finalSize);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in this.Ranges)
            {
                child.Measure(availableSize);
            }

            foreach (UIElement child in this.Ticks)
            {
                child.Measure(availableSize);
            }

            foreach (UIElement child in this.Pointers)
            {
                child.Measure(availableSize);
            }

            return base.MeasureOverride(availableSize);
        }
    }
}
