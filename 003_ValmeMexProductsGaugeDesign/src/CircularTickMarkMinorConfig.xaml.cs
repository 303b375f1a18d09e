/*
 * Builds a designer property panel for a minor circular tick mark from the ModelItem of that tick.
 * After loading its XAML controls, the constructor ties each one to a tick property through one
 * BindingHelper. Gradient pickers set the fill and border brushes, a slider sets border width, and
 * unit sliders set tick size and scale offset. Combo boxes pick the tick type and placement.
 */
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularTickMarkMinorConfig.xaml
    /// </summary>
    public partial class CircularTickMarkMinorConfig : UserControl
    {
        public CircularTickMarkMinorConfig(ModelItem item)
        {
            // Must precede the binding calls, which read the named controls this creates.
            InitializeComponent();
            BindingHelper helper = new BindingHelper();
            helper.BindGradientPicker(this.fillColor, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickMarkBase.BackgroundProperty]);
            helper.BindGradientPicker(this.borderColor, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.BorderBrushProperty]);
            helper.BindSlider(this.borderThickness, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.BorderWidthProperty]);
            // Going by the bound properties, tickWidth sets the tick's ascent, and tickHeight on
            // the next line sets its extent.
            helper.BindUnitSlider(this.tickWidth, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickMarkBase.TickMarkAscentProperty]);
            helper.BindUnitSlider(this.tickHeight, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickMarkBase.TickMarkExtentProperty]);
            helper.BindCombo(this.tickType, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickMarkBase.TickMarkTypeProperty]);
            // Offset and placement come from TickBase, while the brushes and tick shape come from
            // CircularTickMarkBase.
            helper.BindUnitSlider(this.offsetFromScale, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.ScaleOffsetProperty]);
            helper.BindCombo(this.position, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.ScalePlacementProperty]);
        }

    }
}
