/*
 * Hosts a collection of circular scales as the gauge's XAML content. Layout measures each scale
 * with the full available size. Arranging gives each non-null scale the full final size at the
 * location returned by GetLocation, then defers to the base. The scales are merged with the base
 * logical children so they join the logical tree.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Windows.Controls.Gauge
{
    [ContentProperty("Scales")]
    public class CircularGauge : CircularGaugeBase
    {
        CircularScaleCollection scales;

        public CircularGauge()
        {
            // The collection is created once with this gauge as its owner. Scales has no setter,
            // so content is added into this instance.
            scales = new CircularScaleCollection(this);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (CircularScale scale in Scales)
            {
                if (null != scale)
                    scale.Arrange(new Rect(GetLocation(scale, finalSize), finalSize));
            }

            return base.ArrangeOverride(finalSize);
        }

        protected override IEnumerator LogicalChildren
        {
            get
            {
                // Merge combines the base's children with the scales, so both are enumerated as
                // logical children.
                return LogicalTreeHelperExtended.Merge(base.LogicalChildren, Scales);
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (CircularScale scale in Scales)
                scale.Measure(availableSize);

            return base.MeasureOverride(availableSize);
        }

        public CircularScaleCollection Scales 
        {
            get { return scales; }
        }
    }
}
