/*
 * Declares tick labels placed at the major intervals of their tick set. They carry the same
 * StartValue, EndValue, SkipValues and minimum and maximum visibility properties as the major tick
 * marks. Each property is added to an existing registration with AddOwner, so a label and a mark
 * share one property identifier. GetValues passes all five to a base helper that yields the values
 * to label.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using System.Windows;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// Labels every MajorInterval of the tick set between StartValue and EndValue (NaN: the ends of
    /// the range), with the labels at the minimum and maximum shown by their visibilities.
    /// </summary>
    public class CircularTickLabelMajor : CircularTickLabelBase
    {
        /// <summary>
        /// Borrowed from RangeBase with a NaN default here; because AddOwner keeps a single
        /// identifier, RangeBase.EndValueProperty also reads or sets this property on a label.
        /// </summary>
        public static readonly DependencyProperty EndValueProperty = RangeBase.EndValueProperty.AddOwner(typeof(CircularTickLabelMajor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Both end visibilities default to Always, so the labels at the minimum and maximum show
        /// unless set otherwise.
        /// </summary>
        public static readonly DependencyProperty MaximumTickVisibilityProperty = CircularTickMarkMajor.MaximumTickVisibilityProperty.AddOwner(typeof(CircularTickLabelMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty MinimumTickVisibilityProperty = CircularTickMarkMajor.MinimumTickVisibilityProperty.AddOwner(typeof(CircularTickLabelMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// The default is null, so no list of values to skip is given.
        /// </summary>
        public static readonly DependencyProperty SkipValuesProperty = CircularTickMarkMajor.SkipValuesProperty.AddOwner(typeof(CircularTickLabelMajor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty StartValueProperty = RangeBase.StartValueProperty.AddOwner(typeof(CircularTickLabelMajor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        public double EndValue
        {
            get { return (double)GetValue(EndValueProperty); }
            set { SetValue(EndValueProperty, value); }
        }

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

        protected override DoubleCollection GetValues()
        {
            // The label and the major tick mark call the same helper with the same five arguments
            // in the same order, so equal settings put a label on exactly each mark.
            return GetTickMarkValuesFromGivenProperties(StartValue, EndValue, SkipValues, MaximumTickVisibility, MinimumTickVisibility);
        }
    }
}
