/*
 * Designer panel for a minor linear tick mark. After the XAML controls load, eight controls are
 * linked to the fill, border, size, shape and placement properties of the given ModelItem. The
 * bindings are the same as those of the major tick panel.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.HelperControl;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearTickMarkMinorConfig.xaml
    /// </summary>
    public partial class LinearTickMarkMinorConfig : UserControl
    {
        public LinearTickMarkMinorConfig(ModelItem item)
        {
            // This must precede the bindings, because the named controls are only created when the
            // XAML loads.
            InitializeComponent();
            BindingHelper h = new BindingHelper();

            h.BindGradientPicker(fillColor, item.Properties[LinearTickMarkBase.BackgroundProperty]);
            h.BindGradientPicker(borderColor, item.Properties[TickBase.BorderBrushProperty]);
            h.BindSlider(borderThickness, item.Properties[TickBase.BorderWidthProperty]);
            // Width goes to ascent and height to extent, matching the major tick panel.
            h.BindUnitSlider(tickWidth, item.Properties[LinearTickMarkBase.TickMarkAscentProperty]);
            h.BindUnitSlider(tickHeight, item.Properties[LinearTickMarkBase.TickMarkExtentProperty]);
            h.BindCombo(tickType, item.Properties[LinearTickMarkBase.TickMarkTypeProperty]);
            h.BindUnitSlider(offsetFromScale, item.Properties[TickBase.ScaleOffsetProperty]);
            // The combo box selects the placement property, and the offset slider above supplies
            // the distance from the scale.
            h.BindCombo(position, item.Properties[TickBase.ScalePlacementProperty]);

        }
    }
}
