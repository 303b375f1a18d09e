/*
 * Builds the designer panel for a toggle switch. It binds each named control to a property of the
 * edited ModelItem through one BindingHelper, and takes every identifier from ToggleSwitch itself.
 * The set mirrors the LED panel for background, rim, type and radius. It adds a focus brush and a
 * three-state check box, and it has no background-effect check box.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for ToggleSwitchConfig.xaml
    /// </summary>
    public partial class ToggleSwitchConfig : System.Windows.Controls.UserControl
    {
        public ToggleSwitchConfig(ModelItem item)
        {
            // This creates the named controls, and every binding call below depends on it having
            // run.
            InitializeComponent();
            BindingHelper helper = new BindingHelper();
            helper.BindGradientPicker(this.background, item.Properties[ValmeMex.Windows.Controls.Gauge.ToggleSwitch.BackgroundProperty]);
            helper.BindGradientPicker(this.rimBrush, item.Properties[ValmeMex.Windows.Controls.Gauge.ToggleSwitch.RimBrushProperty]);
            helper.BindGradientPicker(this.focusBrush, item.Properties[ValmeMex.Windows.Controls.Gauge.ToggleSwitch.FocusBrushProperty]);
            
            helper.BindCheckBox(this.EnableRimEffect, item.Properties[ValmeMex.Windows.Controls.Gauge.ToggleSwitch.IsRimEffectEnabledProperty]);

            helper.BindCombo(backgroundType, item.Properties[ValmeMex.Windows.Controls.Gauge.ToggleSwitch.BackgroundTypeProperty]);
            helper.BindCombo(this.frameType, item.Properties[ValmeMex.Windows.Controls.Gauge.ToggleSwitch.RimTypeProperty]);
            
            // BackgroundRadiusRatio goes through a plain slider, while Radius below uses the Unit
            // slider, the same split as in the LED panel.
            helper.BindSlider(backgroundSizeRatio, item.Properties[ValmeMex.Windows.Controls.Gauge.ToggleSwitch.BackgroundRadiusRatioProperty]);
            helper.BindCheckBox(this.isThreeStates, item.Properties[ValmeMex.Windows.Controls.Gauge.ToggleSwitch.IsThreeStateProperty]);
            helper.BindUnitSlider(radius, item.Properties[ValmeMex.Windows.Controls.Gauge.ToggleSwitch.RadiusProperty]);
            // The switch state (checked, unchecked or, for three states, null) is written straight
            // to IsChecked from the combo box.
            helper.BindCombo(switchState, item.Properties[ValmeMex.Windows.Controls.Gauge.ToggleSwitch.IsCheckedProperty]);

            
        }
    }
}
