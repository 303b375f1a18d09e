using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge.Primitives;


namespace ValmeMex.Products.Gauge.Design
{
    public class TreeInfo
    {
        public System.Windows.Controls.TreeViewItem parentTree;
        public Microsoft.Windows.Design.Model.ModelItem parentModel;
        public Microsoft.Windows.Design.Model.ModelItem curItem;
    }

    /// <summary>
    /// Interaction logic for LedConfig.xaml
    /// </summary>
    public partial class LedConfig : System.Windows.Controls.UserControl
    {
        public LedConfig(ModelItem item)
        {
            // InitializeComponent must run first, because the named controls passed to the helper
            // are only assigned once the XAML is loaded.
            InitializeComponent();
            // Each call ties one editor control to one property of the selected model item, so
            // edits go through the designer's model.
            BindingHelper helper = new BindingHelper();
            helper.BindGradientPicker(this.background, item.Properties[GaugeBase.BackgroundProperty]);
            helper.BindGradientPicker(this.rimBrush, item.Properties[GaugeBase.RimBrushProperty]);
            helper.BindCheckBox(this.EnableCenterEffect, item.Properties[GaugeBase.IsBackgroundEffectEnabledProperty]);
            helper.BindCheckBox(this.EnableRimEffect, item.Properties[GaugeBase.IsRimEffectEnabledProperty]);

            // The combo boxes here and below take enum-typed properties of the Led; BindCombo
            // fills their item lists with the enum's values.
            helper.BindCombo(backgroundType, item.Properties[ValmeMex.Windows.Controls.Gauge.Led.BackgroundTypeProperty]);
            helper.BindCombo(this.frameType, item.Properties[ValmeMex.Windows.Controls.Gauge.Led.RimTypeProperty]);

            // Sliders carry numeric properties: the background radius ratio is a double, the
            // radius a Unit.
            helper.BindSlider(backgroundSizeRatio, item.Properties[ValmeMex.Windows.Controls.Gauge.Led.BackgroundRadiusRatioProperty]);
            helper.BindCombo(this.glassType, item.Properties[ValmeMex.Windows.Controls.Gauge.Led.GlassTypeProperty]);
            helper.BindUnitSlider(radius, item.Properties[ValmeMex.Windows.Controls.Gauge.Led.RadiusProperty]);
            // The LED state is edited from a combo box, so every state value the combo offers is
            // written straight to the control.
            helper.BindCombo(this.ledState, item.Properties[ValmeMex.Windows.Controls.Gauge.Led.LedStateProperty]);
        }
    }
}
