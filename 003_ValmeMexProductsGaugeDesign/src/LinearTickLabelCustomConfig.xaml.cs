/*
 * Builds the designer panel for a custom linear tick label. One BindingHelper ties each named
 * control to a property of the edited ModelItem. The panel covers the same settings as the
 * major-label panel, plus the label's own value and text.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Controls.Gauge;
namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearTickLabelCustomConfig.xaml
    /// </summary>
    public partial class LinearTickLabelCustomConfig : System.Windows.Controls.UserControl
    {
        public LinearTickLabelCustomConfig(ModelItem item)
        {
            InitializeComponent();
            BindingHelper helper = new BindingHelper();
            helper.BindSlider(angle, item.Properties[TickBase.AngleProperty]);
            helper.BindGradientPicker(fontColor, item.Properties[LinearTickLabelBase.ForegroundProperty]);
            helper.BindSlider(fontSize, item.Properties[LinearTickLabelBase.FontSizeProperty]);
            helper.BindUnitSlider(offsetFromScale, item.Properties[TickBase.ScaleOffsetProperty]);
            helper.BindCombo(position, item.Properties[TickBase.ScalePlacementProperty]);
            helper.BindCombo(fontfamily, item.Properties[LinearTickLabelBase.FontFamilyProperty]);
            // Value and Text use different helpers, BindTextBox and BindTextBoxString. They are
            // the only properties here taken from LinearTickLabelCustom rather than from its base
            // types.
            helper.BindTextBox(value,item.Properties[LinearTickLabelCustom.ValueProperty]);
            helper.BindTextBoxString(text, item.Properties[LinearTickLabelCustom.TextProperty]);
        }
    }
}
