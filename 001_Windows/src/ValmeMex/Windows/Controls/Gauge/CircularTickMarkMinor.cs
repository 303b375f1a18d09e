/*
 * Declares tick marks at the minor intervals of their tick set. They lie between StartValue and
 * EndValue, borrowed from RangeBase, and skip the SkipValues borrowed from the major tick mark.
 * They are smaller than major marks by default. GetValues calls the base helper without the
 * visibility arguments, so the ends at the minimum and maximum have no separate switch here.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using System.Windows;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// Marks every MinorInterval of the tick set that is not on a MajorInterval, between StartValue
    /// and EndValue (NaN: the ends of the range).
    /// </summary>
    public class CircularTickMarkMinor : CircularTickMarkBase
    {
        public static readonly DependencyProperty EndValueProperty = RangeBase.EndValueProperty.AddOwner(typeof(CircularTickMarkMinor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// This shares the major mark's identifier, so CircularTickMarkMajor.SkipValuesProperty
        /// also reads or sets it on a minor mark.
        /// </summary>
        public static readonly DependencyProperty SkipValuesProperty = CircularTickMarkMajor.SkipValuesProperty.AddOwner(typeof(CircularTickMarkMinor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty StartValueProperty = RangeBase.StartValueProperty.AddOwner(typeof(CircularTickMarkMinor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        static CircularTickMarkMinor()
        {
            // The minor defaults are a 2 px ascent and a 4 px extent, half the major mark's 8 px
            // extent.
            TickMarkAscentProperty.OverrideMetadata(typeof(CircularTickMarkMinor), new FrameworkPropertyMetadata(Unit.Pixel(2), FrameworkPropertyMetadataOptions.AffectsRender));
            TickMarkExtentProperty.OverrideMetadata(typeof(CircularTickMarkMinor), new FrameworkPropertyMetadata(Unit.Pixel(4), FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public double EndValue
        {
            get { return (double)GetValue(EndValueProperty); }
            set { SetValue(EndValueProperty, value); }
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
            // This is the three-argument overload with no end visibilities, the same call the
            // minor label makes.
            return GetTickMarkValuesFromGivenProperties(StartValue, EndValue, SkipValues);
        }
    }
}
