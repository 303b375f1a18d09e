/*
 * Designer panel for a linear scale. Once its XAML is loaded, it links two unit sliders, a slider
 * and two gradient pickers to the thickness, length, fill and border properties of the given
 * ModelItem.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Controls.Gauge ;
using ValmeMex.HelperControl;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearScaleConfig.xaml
    /// </summary>
    public partial class LinearScaleConfig : UserControl
    {
        public LinearScaleConfig(ModelItem item)
        {
            // This runs first so the named controls exist before they are bound.
            InitializeComponent();
            BindingHelper h = new BindingHelper();
            
            // Bar thickness is declared on LinearScale itself, while the four properties below
            // come from ScaleBase.
            h.BindUnitSlider(scaleThickness, item.Properties[LinearScale.BarAscentProperty]);
            h.BindGradientPicker(fillColor, item.Properties[ScaleBase.BackgroundProperty]);
            h.BindGradientPicker(borderColor, item.Properties[ScaleBase.BorderBrushProperty]);
            h.BindSlider(borderThickness, item.Properties[ScaleBase.BorderWidthProperty]);
            h.BindUnitSlider(length, item.Properties[ScaleBase.BarExtentProperty]);

           
        }
    }
}
