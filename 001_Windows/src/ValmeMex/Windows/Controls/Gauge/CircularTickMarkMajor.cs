/*
 * Declares tick marks placed at the major intervals of their tick set. It registers the minimum
 * and maximum visibility and SkipValues properties; the major labels take all three over with
 * AddOwner, and both minor classes take SkipValues. StartValue and EndValue are borrowed from
 * RangeBase with a NaN default. The marks are larger by default than minor ones, and GetValues
 * hands all five settings to a base helper that picks the values to mark.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using System.Windows;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// Marks every MajorInterval of the tick set between StartValue and EndValue (NaN: the ends of
    /// the range), with the marks at the minimum and maximum shown by their visibilities.
    /// </summary>
    public class CircularTickMarkMajor : CircularTickMarkBase
    {
        public static readonly DependencyProperty EndValueProperty = RangeBase.EndValueProperty.AddOwner(typeof(CircularTickMarkMajor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Registered here rather than added, so this class owns these identifiers; both
        /// visibilities default to Always.
        /// </summary>
        public static readonly DependencyProperty MaximumTickVisibilityProperty = DependencyProperty.Register("MaximumTickVisibility", typeof(TickVisibility), typeof(CircularTickMarkMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty MinimumTickVisibilityProperty = DependencyProperty.Register("MinimumTickVisibility", typeof(TickVisibility), typeof(CircularTickMarkMajor), new FrameworkPropertyMetadata(TickVisibility.Always, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Null by default; the minor marks and all three label classes add themselves as owners of
        /// this same property.
        /// </summary>
        public static readonly DependencyProperty SkipValuesProperty = DependencyProperty.Register("SkipValues", typeof(DoubleCollection), typeof(CircularTickMarkMajor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty StartValueProperty = RangeBase.StartValueProperty.AddOwner(typeof(CircularTickMarkMajor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        static CircularTickMarkMajor()
        {
            // The major defaults are a 3 px ascent and an 8 px extent, against 2 px and 4 px for
            // minor marks, so major marks stand out.
            TickMarkAscentProperty.OverrideMetadata(typeof(CircularTickMarkMajor), new FrameworkPropertyMetadata(Unit.Pixel(3), FrameworkPropertyMetadataOptions.AffectsRender));
            TickMarkExtentProperty.OverrideMetadata(typeof(CircularTickMarkMajor), new FrameworkPropertyMetadata(Unit.Pixel(8), FrameworkPropertyMetadataOptions.AffectsRender));
        }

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
            // The arguments go in the same order the major label uses, so a mark and a label with
            // equal settings get equal values.
            return GetTickMarkValuesFromGivenProperties(StartValue, EndValue, SkipValues, MaximumTickVisibility, MinimumTickVisibility);
        }
    }
}
