/*
 * Builds the designer panel for a circular pointer bar. Once the XAML controls exist, each one is
 * passed, together with the matching property of the edited model item, to a BindingHelper method.
 * A single helper instance serves all six calls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.HelperControl;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularPointerBarConfig.xaml
    /// </summary>

    public partial class CircularPointerBarConfig : UserControl
    {
        public CircularPointerBarConfig(ModelItem item)
        {
            // This must run before the binding calls. It creates the named XAML controls such as
            // fillColor and barThickness, and until then those fields are null.
            InitializeComponent();

            BindingHelper helper = new BindingHelper();

            helper.BindGradientPicker(this.fillColor, item.Properties[PointerBase.BackgroundProperty]);
            helper.BindUnitSlider(this.barThickness, item.Properties[PointerBase.PointerExtentProperty]);
            helper.BindCheckBox(this.enableShadow, item.Properties[PointerBase.HasDropShadowProperty]);
            helper.BindTextBox(this.displayValue, item.Properties[PointerBase.ValueProperty]);
            helper.BindUnitSlider(this.offsetFromScale, item.Properties[PointerBase.ScaleOffsetProperty]);
            helper.BindCombo(this.position, item.Properties[PointerBase.ScalePlacementProperty]);

        }
    }
}
