/*
 * Builds the designer panel for a custom circular tick mark. After InitializeComponent creates the
 * controls, each control and the matching ModelProperty of the edited item go to one
 * BindingHelper. The properties come from CircularTickMarkBase, TickBase and
 * CircularTickMarkCustom. The binding list matches the major tick panel's, plus one extra value
 * binding.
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
    /// Interaction logic for CircularTickMarkCustomConfig.xaml
    /// </summary>

    public partial class CircularTickMarkCustomConfig : UserControl
    {

        public CircularTickMarkCustomConfig(ModelItem item)
        {
            // The named controls used below are only assigned here, so every binding call must
            // follow this line.
            InitializeComponent();

            BindingHelper helper = new BindingHelper();

            helper.BindGradientPicker(this.fillColor, item.Properties[CircularTickMarkBase.BackgroundProperty]);
            helper.BindGradientPicker(this.borderColor, item.Properties[TickBase.BorderBrushProperty]);
            helper.BindSlider(this.borderThickness, item.Properties[TickBase.BorderWidthProperty]);
            helper.BindUnitSlider(this.tickWidth, item.Properties[CircularTickMarkBase.TickMarkAscentProperty]);
            helper.BindUnitSlider(this.tickHeight, item.Properties[CircularTickMarkBase.TickMarkExtentProperty]);
            helper.BindCombo(this.tickType, item.Properties[CircularTickMarkBase.TickMarkTypeProperty]);
            helper.BindUnitSlider(this.offsetFromScale, item.Properties[TickBase.ScaleOffsetProperty]);
            helper.BindCombo(this.position, item.Properties[TickBase.ScalePlacementProperty]);
            // Unlike the major tick panel, this one also binds ValueProperty. That property is
            // taken from CircularTickMarkCustom rather than from a base type.
            helper.BindTextBox(this.value, item.Properties[CircularTickMarkCustom.ValueProperty]);
        }

    }
}
