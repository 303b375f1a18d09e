/*
 * Builds the designer panel for major tick labels on a circular scale, binding each named control
 * of the XAML to a property of the edited ModelItem through BindingHelper. Angle, scale offset and
 * scale placement use TickBase identifiers, while color, font size, font family and text
 * orientation use CircularTickLabelBase identifiers.
 */
using ValmeMex.HelperControl;
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using Microsoft.Windows.Design.Model;
using System.Windows;
using System.Windows.Controls;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularTickLabelMajorConfig.xaml
    /// </summary>
    public partial class CircularTickLabelMajorConfig : UserControl
    {
        public CircularTickLabelMajorConfig(ModelItem item)
        {
            // Runs first so the named controls exist when they are bound.
            this.InitializeComponent();
            BindingHelper b = new BindingHelper();

            b.BindSlider(angle, item.Properties[TickBase.AngleProperty]);
            b.BindGradientPicker(fontColor, item.Properties[CircularTickLabelBase.ForegroundProperty]);
            b.BindSlider(fontSize, item.Properties[CircularTickLabelBase.FontSizeProperty]);
            b.BindUnitSlider(offsetFromScale, item.Properties[TickBase.ScaleOffsetProperty]);
            b.BindCombo(position, item.Properties[TickBase.ScalePlacementProperty]);
            b.BindCombo(fontfamily, item.Properties[CircularTickLabelBase.FontFamilyProperty]);
            b.BindCombo(orientation, item.Properties[CircularTickLabelBase.TextOrientationProperty]);
        }
    }
}
