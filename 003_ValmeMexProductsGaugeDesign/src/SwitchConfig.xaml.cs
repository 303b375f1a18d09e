using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for SwitchConfig.xaml
    /// </summary>
    public partial class SwitchConfig : System.Windows.Controls.UserControl
    {
        public SwitchConfig(ModelItem item)
        {
            // The controls must exist before they are handed to the helper.
            InitializeComponent();
            _item = item;
            BindingHelper helper = new BindingHelper();
            helper.BindGradientPicker(this.background, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.BackgroundProperty]);
            helper.BindGradientPicker(this.rimBrush, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.RimBrushProperty]);
            // The focus brush is bound in addition to the background and rim brushes that the LED
            // panel also has.
            helper.BindGradientPicker(this.focusBrush, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.FocusBrushProperty]);
            
            helper.BindCheckBox(this.EnableRimEffect, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.IsRimEffectEnabledProperty]);

            helper.BindCombo(backgroundType, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.BackgroundTypeProperty]);
            helper.BindCombo(this.frameType, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.RimTypeProperty]);
            
            helper.BindSlider(backgroundSizeRatio, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.BackgroundRadiusRatioProperty]);
            // The three-state flag and the switch-state combo are bound independently, so the
            // combo can offer a state the flag does not allow.
            helper.BindCheckBox(this.isThreeStates, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.IsThreeStatesProperty]);
            // Whether the switch is focused is a design-time property of the switch here, not
            // keyboard focus on this panel.
            helper.BindCheckBox(this.isSwitchFocused, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.IsSwitchFocusedProperty]);
            helper.BindSlider(radius, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.RadiusProperty]);
            // The switch state is written straight to the Switch property chosen in the combo box.
            helper.BindCombo(switchState, item.Properties[ValmeMex.Windows.Controls.Gauge.Switch.SwitchStateProperty]);

            
        }
        Thickness _th = new Thickness();
        ModelItem _item = null;
    }
}
