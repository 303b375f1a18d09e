/*
 * Supplies the minor tick labels of a linear gauge from a start value, an end value and optional
 * values to skip, which GetValues hands to the base helper. It has no end-tick visibility
 * settings, so the shorter helper overload is used.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;
    using System.Windows;
    using System.Windows.Media;

    public class LinearTickLabelMinor : LinearTickLabelBase
    {
        public static readonly System.Windows.DependencyProperty EndValueProperty = RangeBase.EndValueProperty.AddOwner(typeof(LinearTickLabelMinor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// This is the one SkipValues property first registered on CircularTickMarkMajor and passed
        /// on through LinearTickMarkMajor. Its default is null, so the helper gets null when no
        /// list is given.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SkipValuesProperty = LinearTickMarkMajor.SkipValuesProperty.AddOwner(typeof(LinearTickLabelMinor), new FrameworkPropertyMetadata((DoubleCollection)null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly System.Windows.DependencyProperty StartValueProperty = RangeBase.StartValueProperty.AddOwner(typeof(LinearTickLabelMinor), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        public LinearTickLabelMinor()
        { }

        public double EndValue
        {
            get { return (double)GetValue(EndValueProperty); }
            set { SetValue(EndValueProperty, value); }
        }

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
