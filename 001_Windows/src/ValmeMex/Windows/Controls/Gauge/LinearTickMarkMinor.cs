/*
 * Supplies the minor tick marks of a linear gauge from a start value, an end value and values to
 * skip, with no end-tick visibility settings. It gives these marks a smaller default size than the
 * major marks. SkipValues is the same property identity used by the major marks and labels.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;
    using System.Windows;
    using System.Windows.Media;

    public class LinearTickMarkMinor : LinearTickMarkBase
    {
        public static readonly System.Windows.DependencyProperty EndValueProperty = RangeBase.EndValueProperty.AddOwner(typeof(LinearTickMarkMinor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly System.Windows.DependencyProperty SkipValuesProperty = LinearTickMarkMajor.SkipValuesProperty.AddOwner(typeof(LinearTickMarkMinor), new FrameworkPropertyMetadata((DoubleCollection)null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly System.Windows.DependencyProperty StartValueProperty = RangeBase.StartValueProperty.AddOwner(typeof(LinearTickMarkMinor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Overrides the inherited size defaults once, for this type and its subclasses, as WPF
        /// requires. The defaults are 4 pixels of ascent and 2 of extent, against 8 and 3 for the
        /// major marks.
        /// </summary>
        static LinearTickMarkMinor()
        {
            TickMarkAscentProperty.OverrideMetadata(typeof(LinearTickMarkMinor), new FrameworkPropertyMetadata(Unit.Pixel(4.0), FrameworkPropertyMetadataOptions.AffectsRender));
            TickMarkExtentProperty.OverrideMetadata(typeof(LinearTickMarkMinor), new FrameworkPropertyMetadata(Unit.Pixel(2.0), FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public LinearTickMarkMinor()
        { }

        public double EndValue
        {
            get { return (double)GetValue(EndValueProperty); }
            set { SetValue(EndValueProperty, value); }
        }

        /// <summary>
        /// Uses the three-argument helper overload, so no end-tick visibility reaches the helper
        /// from this class.
        /// </summary>
        protected override DoubleCollection GetValues()
        { return GetTickMarkValuesFromGivenProperties(this.StartValue, this.EndValue, this.SkipValues); }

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
