/*
 * Designer panel for a major linear tick mark. After the XAML controls load, eight controls are
 * linked to the fill, border, size, shape and placement properties of the given ModelItem. Its
 * bindings are identical to those of the minor tick panel.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.HelperControl;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearTickMarkMajorConfig.xaml
    /// </summary>
    public partial class LinearTickMarkMajorConfig : UserControl
    {
        public LinearTickMarkMajorConfig(ModelItem item)
        {
            // This runs first so the controls named below exist when they are bound.
            InitializeComponent();
            BindingHelper h = new BindingHelper();

            h.BindGradientPicker(fillColor, item.Properties[LinearTickMarkBase.BackgroundProperty]);
            h.BindGradientPicker(borderColor, item.Properties[TickBase.BorderBrushProperty]);
            h.BindSlider(borderThickness, item.Properties[TickBase.BorderWidthProperty]);
            // Width maps to the tick's ascent and height to its extent, both through unit sliders.
            h.BindUnitSlider(tickWidth, item.Properties[LinearTickMarkBase.TickMarkAscentProperty]);
            h.BindUnitSlider(tickHeight, item.Properties[LinearTickMarkBase.TickMarkExtentProperty]);
            h.BindCombo(tickType, item.Properties[LinearTickMarkBase.TickMarkTypeProperty]);
            h.BindUnitSlider(offsetFromScale, item.Properties[TickBase.ScaleOffsetProperty]);
            // Placement relative to the scale is chosen in a combo box, while the offset above is
            // set with a unit slider.
            h.BindCombo(position, item.Properties[TickBase.ScalePlacementProperty]);

        }
    }
}
