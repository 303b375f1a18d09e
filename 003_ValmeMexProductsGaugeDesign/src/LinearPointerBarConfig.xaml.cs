using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.HelperControl;
using Microsoft.Windows.Design.Model;
using System.Windows;
using System.Windows.Controls;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearPointerBarConfig.xaml
    /// </summary>
    public partial class LinearPointerBarConfig : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Panel for a linear bar pointer; thickness, extent and offset from the scale use the unit
        /// slider.
        /// </summary>
        public LinearPointerBarConfig(ModelItem item)
        {
            // Needed before binding so the named fields are set.
            InitializeComponent();
            BindingHelper b = new BindingHelper();

            b.BindGradientPicker(fillColor, item.Properties[PointerBase.BackgroundProperty]);
            b.BindUnitSlider(barThickness, item.Properties[PointerBase.PointerAscentProperty]);
            b.BindCheckBox(enableShadow, item.Properties[PointerBase.HasDropShadowProperty]);
            // Value uses the numeric text box binding, not the int or string variants.
            b.BindTextBox(displayValue, item.Properties[PointerBase.ValueProperty]);
            b.BindUnitSlider(offsetFromScale, item.Properties[PointerBase.ScaleOffsetProperty]);
            b.BindCombo(position, item.Properties[PointerBase.ScalePlacementProperty]);
            // Bar type is the only property here that comes from LinearPointerBar rather than
            // PointerBase.
            b.BindCombo(barType, item.Properties[LinearPointerBar.BarTypeProperty]);
            b.BindUnitSlider(pointerExtent, item.Properties[PointerBase.PointerExtentProperty]);
        }
    }
}
