/*
 * Fills the designer panel for minor linear tick labels. After the XAML loads, one BindingHelper
 * ties each named control to a dependency property of the edited model item. Tick geometry comes
 * from TickBase and the text settings come from LinearTickLabelBase.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Metadata;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearTickLabelMinorConfig.xaml
    /// </summary>
    public partial class LinearTickLabelMinorConfig : UserControl
    {
        public LinearTickLabelMinorConfig(Microsoft.Windows.Design.Model.ModelItem item)
        {
            // This has to run before any binding, because it creates the named controls used
            // below.
            this.InitializeComponent();

            BindingHelper bh = new BindingHelper();

            bh.BindSlider(this.angle, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.AngleProperty]);
            bh.BindGradientPicker(this.fontColor, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.LinearTickLabelBase.ForegroundProperty]);
            bh.BindSlider(this.fontSize, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.LinearTickLabelBase.FontSizeProperty]);
            // The scale offset goes through the unit slider binding, unlike the plain sliders used
            // for angle and font size.
            bh.BindUnitSlider(this.offsetFromScale, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.ScaleOffsetProperty]);
            bh.BindCombo(this.position, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.ScalePlacementProperty]);
            bh.BindCombo(this.fontfamily, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.LinearTickLabelBase.FontFamilyProperty]);
        }
    }
}
