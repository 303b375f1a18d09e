/*
 * Supplies the major tick labels of a linear gauge. GetValues passes a start value, an end value,
 * the values to skip and the visibility of the two end ticks to the base helper, which returns the
 * label values. All five dependency properties are shared with other gauge types through AddOwner.
 * Each is registered with AffectsRender, so any change makes the labels redraw.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;
    using System.Windows;
    using System.Windows.Media;

    public class LinearTickLabelMajor : LinearTickLabelBase
    {
        /// <summary>
        /// AddOwner reuses the range's EndValue property instead of registering a new one, so a
        /// single property identifier serves both ranges and labels. The NaN default means the
        /// helper receives NaN until a value is set.
        /// </summary>
        public static readonly System.Windows.DependencyProperty EndValueProperty = RangeBase.EndValueProperty.AddOwner(typeof(LinearTickLabelMajor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// This is taken from LinearTickMarkMajor, which took it from CircularTickMarkMajor. This
        /// field initializer therefore makes that class's static setup run first. The default is
        /// Always.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MaximumTickVisibilityProperty = LinearTickMarkMajor.MaximumTickVisibilityProperty.AddOwner(typeof(LinearTickLabelMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly System.Windows.DependencyProperty MinimumTickVisibilityProperty = LinearTickMarkMajor.MinimumTickVisibilityProperty.AddOwner(typeof(LinearTickLabelMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly System.Windows.DependencyProperty SkipValuesProperty = LinearTickMarkMajor.SkipValuesProperty.AddOwner(typeof(LinearTickLabelMajor), new FrameworkPropertyMetadata((DoubleCollection)null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly System.Windows.DependencyProperty StartValueProperty = RangeBase.StartValueProperty.AddOwner(typeof(LinearTickLabelMajor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        public LinearTickLabelMajor()
        { }

        public double EndValue
        {
            get { return (double)GetValue(EndValueProperty); }
            set { SetValue(EndValueProperty, value); }
        }

        /// <summary>
        /// Passes the same five inputs, in the same order, as LinearTickMarkMajor.GetValues. Labels
        /// and marks with equal property values therefore reach the helper with identical
        /// arguments.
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
