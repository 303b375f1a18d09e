/*
 * Builds the designer panel for a major circular tick mark. The XAML controls are created first,
 * and then each one is paired with a ModelProperty of the edited item through a shared
 * BindingHelper. These are the same eight bindings as in the custom tick panel, but without a
 * value field.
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
    /// Interaction logic for CircularTickMarkMajorConfig.xaml
    /// </summary>

    public partial class CircularTickMarkMajorConfig : UserControl
    {

        public CircularTickMarkMajorConfig(ModelItem item)
        {
            // This sets up the named controls from XAML, so it must precede the binding calls that
            // pass them to the helper.
            InitializeComponent();

            BindingHelper helper = new BindingHelper();

            // Fill, tick width, height and type are read from CircularTickMarkBase. Border, offset
            // and placement are read from TickBase.
            helper.BindGradientPicker(this.fillColor, item.Properties[CircularTickMarkBase.BackgroundProperty]);
            helper.BindGradientPicker(this.borderColor, item.Properties[TickBase.BorderBrushProperty]);
            helper.BindSlider(this.borderThickness, item.Properties[TickBase.BorderWidthProperty]);
            helper.BindUnitSlider(this.tickWidth, item.Properties[CircularTickMarkBase.TickMarkAscentProperty]);
            helper.BindUnitSlider(this.tickHeight, item.Properties[CircularTickMarkBase.TickMarkExtentProperty]);
            helper.BindCombo(this.tickType, item.Properties[CircularTickMarkBase.TickMarkTypeProperty]);
            helper.BindUnitSlider(this.offsetFromScale, item.Properties[TickBase.ScaleOffsetProperty]);
            helper.BindCombo(this.position, item.Properties[TickBase.ScalePlacementProperty]);

        }

    }
}
