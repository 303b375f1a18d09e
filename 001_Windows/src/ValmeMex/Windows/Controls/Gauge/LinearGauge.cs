using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ValmeMex.Windows.Controls.Gauge
{
    /// <summary>
    /// Represents a linear gauge.
    /// </summary>
    [ContentProperty("Scales")]
    public class LinearGauge : RectangularGaugeBase
    {
        /// <summary>
        /// Identifies the <see cref="Orientation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.RegisterAttached("Orientation", typeof(Orientation), typeof(LinearGauge), new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Gets or sets an <see cref="System.Windows.Controls.Orientation"/> that specifies the orientation of the gauge.
        /// </summary>
        /// <value>
        /// An <see cref="System.Windows.Controls.Orientation"/> that specifies the orientation of the gauge. The default value is <see cref="System.Windows.Controls.Orientation.Horizontal"/>.
        /// </value>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Created once in the constructor and never replaced, so the Scales getter never returns
        /// null and bindings to it stay valid.
        /// </summary>
        private LinearScaleCollection scales;

        /// <summary>
        /// Gets a <see cref="LinearScaleCollection"/> that contains the linear scales in the gauge.
        /// </summary>
        /// <value>
        /// A <see cref="LinearScaleCollection"/> that contains the linear scales in the gauge.
        /// </value>
        public LinearScaleCollection Scales
        {
            get { return scales; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearGauge"/> class.
        /// </summary>
        public LinearGauge()
            : base()
        {
            // The gauge passes itself as the logical parent, so scales added here join this
            // gauge's logical tree.
            scales = new LinearScaleCollection(this);

        }

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system. 
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Each scale gets the whole final size; only its origin differs, as chosen by
            // GetLocation for that scale.
            foreach (LinearScale scale in Scales)
            {
                // Scales that are null are skipped here, but MeasureOverride calls Measure on
                // every entry without this check.
                if (scale != null)
                    scale.Arrange(new Rect(this.GetLocation(scale, finalSize), finalSize));
            }

            // The base arrange runs after the scales are placed, and its returned size is the one
            // reported to the parent.
            return base.ArrangeOverride(finalSize);
        }

        #region Overridden Properties

        /// <summary>
        /// Gets the frame angle of the Dial. Exposed by <see cref="RectangularGaugeBase"/> class.
        /// </summary>
        protected override double FrameAngle
        {
            // A horizontal gauge reports a frame angle of 90 and a vertical one 0;
            // RectangularGaugeBase uses this value to turn its frame.
            get
            {
                if (this.Orientation == Orientation.Horizontal)
                    return 90;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Sets the value of the <see cref="LinearGauge.OrientationProperty"/> attached property to a specified <see cref="Orientation"/> value.
        /// </summary>
        /// <param name="obj">The object to which the <see cref="LinearGauge.OrientationProperty"/> attached property is written.</param>
        /// <param name="value">The <see cref="Orientation"/> to set.</param>
        public static void SetOrientation(DependencyObject obj, Orientation value)
        {
            obj.SetValue(OrientationProperty, value);
        }

        ///<summary>
        ///Gets the value value of the <see cref="LinearGauge.OrientationProperty"/> attached property from a given dependency object.
        ///</summary>
        ///<returns>
        ///The <see cref="Orientation"/> of the rendering direction of the gauge.The default value is <see cref="Orientation.Horizontal"/>.
        ///</returns>
        ///<param name="obj">The dependency object from which the <see cref="LinearGauge.OrientationProperty"/> attached property is read.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static Orientation GetOrientation(DependencyObject obj)
        {
            return (Orientation)obj.GetValue(OrientationProperty);
        }

        /// <summary>
        /// Gets an enumerator to the logical children. Overridden in <see cref="RectangularGaugeBase" />.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                // The scales are added to the base class's logical children, so resource lookup
                // and inherited values such as Orientation reach them.
                return LogicalTreeHelperExtended.Merge(base.LogicalChildren, this.Scales);
            }
        }

        #endregion

        #region Layout Methods

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="LinearGauge"/>-derived class.
        /// </summary>
        /// <param name="availableSize">The available size that parent element can give to the child elements.</param>
        /// <returns>The size that this element determines it needs during layout, based on its calculations of child element sizes.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Every scale is measured against the full available size before the base measure, so
            // each scale's desired size is ready when the base class computes its own.
            foreach (LinearScale scale in Scales)
            {
                scale.Measure(availableSize);
            }

            return base.MeasureOverride(availableSize);
        }

        #endregion
    }
}
