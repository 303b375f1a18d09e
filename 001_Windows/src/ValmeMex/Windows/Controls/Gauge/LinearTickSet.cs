/*
 * Hosts a linear gauge's pointers, ranges and ticks in three collections, each created with the
 * set as its parent. All of them are laid out over the set's whole area. Measure and arrange both
 * walk the pointers, then the ranges, then the ticks. LogicalChildren reports the same three
 * collections, so they appear as logical children.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;
    using System.Collections;
    using System.Windows;

    public class LinearTickSet : TickSetBase
    {
        private LinearPointerCollection pointers;
        private LinearRangeCollection ranges;
        private LinearTickCollection ticks;

        public LinearTickSet()
        {
            this.pointers = new LinearPointerCollection(this);
            this.ranges = new LinearRangeCollection(this);
            this.ticks = new LinearTickCollection(this);
        }

        /// <summary>
        /// Every child gets the same rectangle, anchored at the origin and sized to finalSize. For
        /// example, a 200 by 40 set arranges each child at 0,0 with size 200 by 40.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect finalRect = new Rect(new Point(0.0, 0.0), finalSize);
            foreach (LinearPointerBase pointer in this.Pointers)
            {
                pointer.Arrange(finalRect);
            }
            foreach (LinearRange range in this.Ranges)
            {
                range.Arrange(finalRect);
            }
            foreach (LinearTickBase tick in this.Ticks)
            {
                tick.Arrange(finalRect);
            }
            return base.ArrangeOverride(finalSize);
        }

        protected override IEnumerator LogicalChildren
        {
            get { return LogicalTreeHelperExtended.Merge(new object[] { base.LogicalChildren, this.Pointers, this.Ranges, this.Ticks }); }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Children are measured with no size limit. The set's own desired size comes from the
            // base call, not from the children.
            Size size = new Size(double.PositiveInfinity, double.PositiveInfinity);
            foreach (LinearPointerBase pointer in this.Pointers)
            {
                pointer.Measure(size);
            }
            foreach (LinearRange range in this.Ranges)
            {
                range.Measure(size);
            }
            foreach (LinearTickBase tick in this.Ticks)
            {
                tick.Measure(size);
            }
            return base.MeasureOverride(availableSize);
        }

        public LinearPointerCollection Pointers
        {
            get { return this.pointers; }
        }

        public LinearRangeCollection Ranges
        {
            get { return this.ranges; }
        }

        public LinearTickCollection Ticks
        {
            get { return this.ticks; }
        }
    }
}
