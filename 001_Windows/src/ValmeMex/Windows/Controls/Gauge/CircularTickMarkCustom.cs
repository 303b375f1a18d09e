/*
 * Declares a tick mark drawn at one Value, reusing the pointers' Value property with a default of
 * 0.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using System.Windows;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// One mark at Value.
    /// </summary>
    public class CircularTickMarkCustom : CircularTickMarkBase
    {
        public static readonly DependencyProperty ValueProperty = PointerBase.ValueProperty.AddOwner(typeof(CircularTickMarkCustom), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        protected override DoubleCollection GetValues()
        {
            // A single-item collection, so the base draws one mark at this value.
            return new DoubleCollection(new double[] { Value });
        }
    }
}
