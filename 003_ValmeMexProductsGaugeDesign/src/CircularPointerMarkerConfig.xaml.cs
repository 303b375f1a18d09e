/*
 * Builds a designer panel for a circular pointer marker by binding each named control to one
 * property of the edited model item. All binding happens once, in the constructor, through a
 * single BindingHelper.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;

namespace ValmeMex.Products.Gauge.Design{
    using ValmeMex.Windows.Controls.Gauge;
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// Interaction logic for CircularPointerMarkerConfig.xaml
    /// </summary>
    public partial class CircularPointerMarkerConfig : UserControl {
        public CircularPointerMarkerConfig(ModelItem item) {
            // Runs first so that the named controls exist before any binding uses them.
            InitializeComponent();
            BindingHelper helper = new BindingHelper();            
            // Interaction maps to general hit-test visibility, so disabling it affects the whole
            // element, not a pointer-specific setting.
            helper.BindCheckBox(this.enableinteract, item.Properties[UserControl.IsHitTestVisibleProperty]);
            helper.BindGradientPicker(this.fillColor, item.Properties[PointerBase.BackgroundProperty]);
            helper.BindGradientPicker(this.bordercolor, item.Properties[PointerBase.BorderBrushProperty]);
            helper.BindSlider(this.borderthickness, item.Properties[PointerBase.BorderWidthProperty]);
            helper.BindCheckBox(this.enableShadow, item.Properties[PointerBase.HasDropShadowProperty]);
            // The pointer value is edited as free text rather than through a slider.
            helper.BindTextBox(this.displayValue, item.Properties[PointerBase.ValueProperty]);
            // Length, height and scale offset take unit sliders, while border width takes a plain
            // slider.
            helper.BindUnitSlider(this.markerLength, item.Properties[PointerBase.PointerAscentProperty]);
            helper.BindUnitSlider(this.markerHeight, item.Properties[PointerBase.PointerExtentProperty]);
            helper.BindUnitSlider(this.offsetfromscale, item.Properties[PointerBase.ScaleOffsetProperty]);
            helper.BindCombo(this.position, item.Properties[PointerBase.ScalePlacementProperty]);
            // Marker type is the only property declared on CircularPointerMarker itself; the
            // others are shared pointer properties.
            helper.BindCombo(this.markerType, item.Properties[CircularPointerMarker.MarkerTypeProperty]);       
        }
    }
}
