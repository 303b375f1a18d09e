/*
 * Supplies a single label to the linear tick-label base: GetValues yields a one-item collection
 * holding Value, and GetText returns Text when it is set, otherwise the base class's text for that
 * value. Both properties reuse other classes' property identifiers through AddOwner, with their
 * own defaults, and any change to either redraws the label.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using System.Windows;
    using System.Windows.Media;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// One label at Value, showing Text, or the formatted value when Text is null.
    /// </summary>
    public class LinearTickLabelCustom : LinearTickLabelBase
    {
        public static readonly DependencyProperty TextProperty = CircularTickLabelCustom.TextProperty.AddOwner(typeof(LinearTickLabelCustom), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ValueProperty = PointerBase.ValueProperty.AddOwner(typeof(LinearTickLabelCustom), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// A new collection is built on each call, so a changed Value shows at the next render.
        /// </summary>
        protected override DoubleCollection GetValues()
        {
            return new DoubleCollection(new double[] { Value });
        }

        protected override string GetText(double value)
        {
            return Text ?? base.GetText(value);
        }
    }
}
