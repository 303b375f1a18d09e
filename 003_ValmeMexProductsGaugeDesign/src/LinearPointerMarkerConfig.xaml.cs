/*
 * Builds a designer property panel for a linear pointer marker from the marker's ModelItem. After
 * the XAML controls load, one BindingHelper ties each control to a pointer property. These cover
 * the WPF hit-test flag, the fill and border brushes, border width and drop shadow. They also
 * cover the shown value, marker size, scale offset and placement, and the marker shape. Most
 * properties are declared on PointerBase. Only the marker type comes from LinearPointerMarker, and
 * hit testing from UIElement.
 */
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearPointerMarkerConfig.xaml
    /// </summary>
    public partial class LinearPointerMarkerConfig : UserControl
    {
        public LinearPointerMarkerConfig(ModelItem item)
        {
            // Has to run before binding, since it creates the named controls passed below.
            this.InitializeComponent();
            BindingHelper helper = new BindingHelper();
            // In WPF, IsHitTestVisible decides whether the element takes part in hit testing, so
            // clearing this box keeps the pointer from receiving mouse input.
            helper.BindCheckBox(this.enableInteract, item.Properties[System.Windows.UIElement.IsHitTestVisibleProperty]);
            helper.BindGradientPicker(this.fillColor, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.PointerBase.BackgroundProperty]);
            helper.BindGradientPicker(this.borderColor, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.PointerBase.BorderBrushProperty]);
            helper.BindSlider(this.borderThickness, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.PointerBase.BorderWidthProperty]);
            helper.BindCheckBox(this.enableShadow, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.PointerBase.HasDropShadowProperty]);
            // The pointer's value is edited as text rather than with a slider.
            helper.BindTextBox(this.displayValue, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.PointerBase.ValueProperty]);
            // Width, height and scale offset use unit sliders, while border thickness uses a plain
            // slider.
            helper.BindUnitSlider(this.markerWidth, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.PointerBase.PointerExtentProperty]);
            // markerHeight is bound to the ascent property, while markerWidth above is bound to
            // the extent property.
            helper.BindUnitSlider(this.markerHeight, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.PointerBase.PointerAscentProperty]);
            helper.BindUnitSlider(this.offsetFromScale, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.PointerBase.ScaleOffsetProperty]);
            helper.BindCombo(this.position, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.PointerBase.ScalePlacementProperty]);
            helper.BindCombo(this.markerType, item.Properties[ValmeMex.Windows.Controls.Gauge.LinearPointerMarker.MarkerTypeProperty]);
        }
    }
}
