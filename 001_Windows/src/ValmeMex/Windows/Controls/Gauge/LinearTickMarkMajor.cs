/*
 * Supplies the major tick marks of a linear gauge. GetValues passes the start, end, skip values
 * and the two end-tick visibility settings to the base helper, which returns the values where
 * marks go. The visibility and skip properties are borrowed from CircularTickMarkMajor, so linear
 * and circular major marks share one property identity. LinearTickLabelMajor and
 * LinearTickMarkMinor in turn borrow these properties from this class. A static constructor gives
 * the major marks their own default size.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;
    using System.Windows;
    using System.Windows.Media;

    public class LinearTickMarkMajor : LinearTickMarkBase
    {
        public static readonly System.Windows.DependencyProperty EndValueProperty = RangeBase.EndValueProperty.AddOwner(typeof(LinearTickMarkMajor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly System.Windows.DependencyProperty MaximumTickVisibilityProperty = CircularTickMarkMajor.MaximumTickVisibilityProperty.AddOwner(typeof(LinearTickMarkMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly System.Windows.DependencyProperty MinimumTickVisibilityProperty = CircularTickMarkMajor.MinimumTickVisibilityProperty.AddOwner(typeof(LinearTickMarkMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// A null default means the helper receives null when no values to skip are set.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SkipValuesProperty = CircularTickMarkMajor.SkipValuesProperty.AddOwner(typeof(LinearTickMarkMajor), new FrameworkPropertyMetadata((DoubleCollection)null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly System.Windows.DependencyProperty StartValueProperty = RangeBase.StartValueProperty.AddOwner(typeof(LinearTickMarkMajor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// OverrideMetadata may be called only once per type, and a static constructor runs once.
        /// The new defaults apply to LinearTickMarkMajor and types derived from it, while other
        /// tick marks keep the base defaults.
        /// </summary>
        static LinearTickMarkMajor()
        {
            // Major marks default to 8 pixels of ascent and 3 of extent, against 4 and 2 for
            // LinearTickMarkMinor. Values set directly on an instance still take precedence over
            // these defaults.
            TickMarkAscentProperty.OverrideMetadata(typeof(LinearTickMarkMajor), new FrameworkPropertyMetadata(Unit.Pixel(8.0), FrameworkPropertyMetadataOptions.AffectsRender));
            TickMarkExtentProperty.OverrideMetadata(typeof(LinearTickMarkMajor), new FrameworkPropertyMetadata(Unit.Pixel(3.0), FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public LinearTickMarkMajor()
        { }

        public double EndValue
        {
            get { return (double)GetValue(EndValueProperty); }
            set { SetValue(EndValueProperty, value); }
        }

        /// <summary>
        /// This is the same call as in LinearTickLabelMajor, so both compute from the same five
        /// inputs.
        /// </summary>
        protected override DoubleCollection GetValues()
        { return GetTickMarkValuesFromGivenProperties(this.StartValue, this.EndValue, this.SkipValues, this.MaximumTickVisibility, this.MinimumTickVisibility); }

        public TickVisibility MaximumTickVisibility
        {
            get { return (TickVisibility)GetValue(MaximumTickVisibilityProperty); }
            set { SetValue(MaximumTickVisibilityProperty, value); }
        }

        public TickVisibility MinimumTickVisibility
        {
            get { return (TickVisibility)GetValue(MinimumTickVisibilityProperty); }
            set { SetValue(MinimumTickVisibilityProperty, value); }
        }

        public DoubleCollection SkipValues
        {
            get { return (DoubleCollection)GetValue(SkipValuesProperty); }
            set { SetValue(SkipValuesProperty, value); }
        }

        public double StartValue
        {
            get { return (double)GetValue(StartValueProperty); }
            set { SetValue(StartValueProperty, value); }
        }
    }
}
