/*
 * Builds the designer panel for a circular scale. It creates the XAML controls first, then gives
 * each control and the matching ModelProperty of the edited item to one shared BindingHelper. Most
 * of these properties are declared on ScaleBase, and the geometry ones on CircularScale.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.HelperControl;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularScaleConfig.xaml
    /// </summary>

    public partial class CircularScaleConfig : UserControl
    {
        public CircularScaleConfig(ModelItem item)
        {
            // This has to come first, because it assigns the named controls that the binding calls
            // below read; without it they would receive null.
            InitializeComponent();

            BindingHelper helper = new BindingHelper();

            helper.BindGradientPicker(this.fillColor, item.Properties[ScaleBase.BackgroundProperty]);
            helper.BindGradientPicker(this.borderColor, item.Properties[ScaleBase.BorderBrushProperty]);
            helper.BindSlider(this.borderThickness, item.Properties[ScaleBase.BorderWidthProperty]);
            // Radius, StartAngle and SweepAngle are looked up on CircularScale, while every other
            // property here is looked up on ScaleBase.
            helper.BindUnitSlider(this.radius, item.Properties[CircularScale.RadiusProperty]);
            helper.BindSlider(this.startAngle, item.Properties[CircularScale.StartAngleProperty]);
            helper.BindSlider(this.sweepAngle, item.Properties[CircularScale.SweepAngleProperty]);
            helper.BindUnitSlider(this.scaleThickness, item.Properties[ScaleBase.BarExtentProperty]);
        }
    }
}
