/*
 * Marks a single tick at one chosen value on a linear gauge, taken from the Value property it
 * shares with PointerBase.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;
    using System.Windows;
    using System.Windows.Media;

    public class LinearTickMarkCustom : LinearTickMarkBase
    {
        public static readonly System.Windows.DependencyProperty ValueProperty = PointerBase.ValueProperty.AddOwner(typeof(LinearTickMarkCustom), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

        public LinearTickMarkCustom()
        { }

        /// <summary>
        /// Builds a new one-item collection on every call. A Value of 2.5 yields exactly [2.5], and
        /// with no value set the result is [0].
        /// </summary>
        protected override DoubleCollection GetValues()
        {
            DoubleCollection values = new DoubleCollection();
            values.Add(this.Value);
            return values;
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
