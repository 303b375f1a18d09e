/*
 * Builds the designer panel for a major linear tick label. One BindingHelper ties each named
 * control to a property of the edited ModelItem. Angle, scale offset and placement come from
 * TickBase, and the font settings come from LinearTickLabelBase.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearTickLabelMajorConfig.xaml
    /// </summary>
    public partial class LinearTickLabelMajorConfig : System.Windows.Controls.UserControl
    {
        public LinearTickLabelMajorConfig(ModelItem item)
        {
            // This has to come first, because the control fields handed to the helper are null
            // until it runs.
            InitializeComponent();
            BindingHelper helper = new BindingHelper();
            helper.BindSlider(angle, item.Properties[TickBase.AngleProperty]);
            helper.BindGradientPicker(fontColor, item.Properties[LinearTickLabelBase.ForegroundProperty]);
            helper.BindSlider(fontSize, item.Properties[LinearTickLabelBase.FontSizeProperty]);
            helper.BindUnitSlider(offsetFromScale, item.Properties[TickBase.ScaleOffsetProperty]);
            helper.BindCombo(position, item.Properties[TickBase.ScalePlacementProperty]);
            helper.BindCombo(fontfamily, item.Properties[LinearTickLabelBase.FontFamilyProperty]);
        }
    }
}
