/*
 * Builds the designer panel for a circular pointer needle. Once the XAML controls exist, one
 * BindingHelper pairs each control with one property of the ModelItem passed in. Edits in the
 * panel go through those pairings, and the panel keeps no other state.
 */
using System.Windows;
using System.Windows.Controls;
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using Microsoft.Windows.Design.Model;
using ValmeMex.HelperControl;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularPointerNeedleConfig.xaml
    /// </summary>
    public partial class CircularPointerNeedleConfig : UserControl
    {
        public CircularPointerNeedleConfig(ModelItem item)
        {
            // This must run before the bindings below, because the named controls are created from
            // the XAML here and are null until it runs.
            InitializeComponent();
            BindingHelper b = new BindingHelper();

            // The unqualified IsHitTestVisibleProperty is the identifier inherited from UIElement,
            // which the needle also carries, so it selects the needle's own property.
            b.BindCheckBox(enableInteract, item.Properties[IsHitTestVisibleProperty]);
            b.BindGradientPicker(fillColor, item.Properties[PointerBase.BackgroundProperty]);
            b.BindGradientPicker(borderColor, item.Properties[PointerBase.BorderBrushProperty]);
            b.BindSlider(borderThickness, item.Properties[PointerBase.BorderWidthProperty]);
            b.BindCheckBox(enableShadow, item.Properties[PointerBase.HasDropShadowProperty]);
            b.BindTextBox(displayValue, item.Properties[PointerBase.ValueProperty]);
            // Needle length maps to the pointer's extent and needle width to its ascent, both
            // through unit sliders.
            b.BindUnitSlider(needleLength, item.Properties[PointerBase.PointerExtentProperty]);
            b.BindUnitSlider(needleWidth, item.Properties[PointerBase.PointerAscentProperty]);
            b.BindCombo(needleType, item.Properties[CircularPointerNeedle.NeedleTypeProperty]);
        }
    }
    
}
