/*
 * Builds a designer property panel for one custom circular tick label, given the ModelItem that
 * stands for the label being edited. The constructor loads the controls declared in the XAML, then
 * pairs each control with the matching property from item.Properties through one BindingHelper,
 * choosing the helper method by control kind: slider, unit slider, gradient picker, combo box or
 * text box. The panel keeps no state beyond those bindings.
 */
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularTickLabelCustomConfig.xaml
    /// </summary>
    public partial class CircularTickLabelCustomConfig : UserControl
    {
        public CircularTickLabelCustomConfig(ModelItem item)
        {
            // Runs first because it creates the named controls such as angle and text; binding
            // before it would hand the helper unset fields.
            this.InitializeComponent();
            BindingHelper helper = new BindingHelper();
            helper.BindSlider(this.angle, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.AngleProperty]);
            helper.BindGradientPicker(this.fontColor, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickLabelBase.ForegroundProperty]);
            helper.BindSlider(this.fontSize, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickLabelBase.FontSizeProperty]);
            helper.BindUnitSlider(this.offsetFromScale, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.ScaleOffsetProperty]);
            helper.BindCombo(this.position, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.ScalePlacementProperty]);
            helper.BindCombo(this.fontfamily, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickLabelBase.FontFamilyProperty]);
            helper.BindCombo(this.orientation, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickLabelBase.TextOrientationProperty]);
            helper.BindTextBox(this.value, item.Properties[ValmeMex.Windows.Controls.Gauge.CircularTickLabelCustom.ValueProperty]);
            // Text uses the string variant of the text-box binding, while Value above uses the
            // plain BindTextBox.
            helper.BindTextBoxString(this.text, item.Properties[ValmeMex.Windows.Controls.Gauge.CircularTickLabelCustom.TextProperty]);
        }

    }
}
