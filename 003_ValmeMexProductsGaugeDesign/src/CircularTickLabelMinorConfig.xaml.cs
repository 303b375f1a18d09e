/*
 * Fills the designer panel for minor circular tick labels. After the XAML loads, one BindingHelper
 * ties each named control to a dependency property of the edited model item. Sliders, a unit
 * slider, a gradient picker or combos are chosen according to the kind of value.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Metadata;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularTickLabelMinorConfig.xaml
    /// </summary>
    public partial class CircularTickLabelMinorConfig : UserControl
    {
        public CircularTickLabelMinorConfig(Microsoft.Windows.Design.Model.ModelItem item)
        {
            // This must come first, since it creates the controls such as angle and fontColor that
            // are bound below.
            this.InitializeComponent();

            BindingHelper bh = new BindingHelper();

            // Angle, scale offset and placement are read through the shared TickBase properties,
            // while font and colour come from CircularTickLabelBase.
            bh.BindSlider(this.angle, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.AngleProperty]);
            bh.BindGradientPicker(this.fontColor, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickLabelBase.ForegroundProperty]);
            bh.BindSlider(this.fontSize, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickLabelBase.FontSizeProperty]);
            bh.BindUnitSlider(this.offsetFromScale, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.ScaleOffsetProperty]);
            bh.BindCombo(this.position, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickBase.ScalePlacementProperty]);
            bh.BindCombo(this.fontfamily, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickLabelBase.FontFamilyProperty]);
            // Only this circular panel binds text orientation; the linear label panel stops at
            // font family.
            bh.BindCombo(this.orientation, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.CircularTickLabelBase.TextOrientationProperty]);
        }
    }
}
