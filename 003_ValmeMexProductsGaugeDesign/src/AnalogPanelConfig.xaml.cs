/*
 * Builds the designer configuration panel for an analog panel gauge. The constructor takes the
 * ModelItem of the gauge being edited and hands each named control of the XAML panel to a
 * BindingHelper method, together with the matching entry from the item's property collection. It
 * looks properties up by dependency property identifier: first those declared on GaugeBase, then
 * RectangularGaugeBase, then AnalogPanel. The helper method for each control follows the control's
 * kind: gradient picker, check box, combo, slider, unit slider or integer text box.
 */
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.HelperControl;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Extensibility;
using Microsoft.Windows.Design.Model;
using System.Windows;
using System.Windows.Controls;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for AnalogPanelConfig.xaml
    /// </summary>
    public partial class AnalogPanelConfig : UserControl
    {
        public AnalogPanelConfig(ModelItem item)
        {
            // Must run before the bindings, since it creates the named controls from the XAML, and
            // they are null until then.
            InitializeComponent();
            // One helper instance serves every binding in this constructor.
            BindingHelper b = new BindingHelper();
            b.BindGradientPicker(background, item.Properties[GaugeBase.BackgroundProperty]);
            b.BindGradientPicker(rimBrush, item.Properties[GaugeBase.RimBrushProperty]);
            b.BindCheckBox(EnableCenterEffect, item.Properties[GaugeBase.IsBackgroundEffectEnabledProperty]);
            b.BindCheckBox(EnableRimEffect, item.Properties[GaugeBase.IsRimEffectEnabledProperty]);
            b.BindCombo(backgroundType, item.Properties[RectangularGaugeBase.BackgroundTypeProperty]);
            b.BindCombo(frameType, item.Properties[RectangularGaugeBase.FrameTypeProperty]);
            b.BindSlider(backgroundSizeRatio, item.Properties[RectangularGaugeBase.BackgroundSizeRatioProperty]);
            b.BindCombo(glassType, item.Properties[AnalogPanel.GlassTypeProperty]);
            b.BindGradientPicker(foreground, item.Properties[AnalogPanel.ForegroundProperty]);
            b.BindGradientPicker(dimmedBrush, item.Properties[AnalogPanel.DimmedBrushProperty]);
            // Character count and the displayed value go through the integer text box binding.
            b.BindTextBoxInt(charactercount, item.Properties[AnalogPanel.CharacterCountProperty]);
            b.BindTextBoxInt(displayValue, item.Properties[AnalogPanel.ValueProperty]);
            b.BindUnitSlider(characterSize, item.Properties[AnalogPanel.CharacterSizeProperty]);
            b.BindSlider(spacing, item.Properties[AnalogPanel.CharacterSpacingProperty]);
            b.BindCombo(rollingDirection, item.Properties[AnalogPanel.RollingDirectionProperty]);
            b.BindCombo(rollingMethod, item.Properties[AnalogPanel.RollingMethodProperty]);
        }
    }
}
