/*
 * Designer panel for a custom linear tick mark. It loads the XAML controls, then binds appearance,
 * size, shape and placement controls to the given ModelItem. These bindings match those of the
 * major and minor tick panels, plus one text box for the Value property declared on
 * LinearTickMarkCustom.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.HelperControl;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearTickMarkCustomConfig.xaml
    /// </summary>
    public partial class LinearTickMarkCustomConfig : UserControl
    {
        public LinearTickMarkCustomConfig(ModelItem item)
        {
            // This must run before the bindings, since the named controls are null until the XAML
            // is loaded.
            InitializeComponent();
            BindingHelper h = new BindingHelper();

            // Fill comes from LinearTickMarkBase but border brush and width come from TickBase, so
            // each lookup follows where that property is declared.
            h.BindGradientPicker(fillColor, item.Properties[LinearTickMarkBase.BackgroundProperty]);
            h.BindGradientPicker(borderColor, item.Properties[TickBase.BorderBrushProperty]);
            h.BindSlider(borderThickness, item.Properties[TickBase.BorderWidthProperty]);
            h.BindUnitSlider(tickWidth, item.Properties[LinearTickMarkBase.TickMarkAscentProperty]);
            h.BindUnitSlider(tickHeight, item.Properties[LinearTickMarkBase.TickMarkExtentProperty]);
            h.BindCombo(tickType, item.Properties[LinearTickMarkBase.TickMarkTypeProperty]);
            h.BindUnitSlider(offsetFromScale, item.Properties[TickBase.ScaleOffsetProperty]);
            h.BindCombo(position, item.Properties[TickBase.ScalePlacementProperty]);
            // This is the one binding that the major and minor tick panels do not have.
            h.BindTextBox(value, item.Properties[LinearTickMarkCustom.ValueProperty]);

        }
    }
}
