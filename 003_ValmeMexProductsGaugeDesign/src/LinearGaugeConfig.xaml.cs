/*
 * Builds a designer property panel for a linear gauge from the gauge's ModelItem. The constructor
 * loads the XAML controls and then binds each to one gauge property through a single
 * BindingHelper. The properties come from three levels. GaugeBase supplies fill, rim brush and the
 * two effect switches, and RectangularGaugeBase supplies background type, frame type and
 * background size ratio. LinearGauge supplies glass type and orientation.
 */
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearGaugeConfig.xaml
    /// </summary>
    public partial class LinearGaugeConfig : UserControl
    {
        public LinearGaugeConfig(ModelItem item)
        {
            // Creates the named controls that the binding calls below rely on.
            this.InitializeComponent();
            BindingHelper helper = new BindingHelper();
            helper.BindGradientPicker(this.fillColor, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.GaugeBase.BackgroundProperty]); 
            helper.BindGradientPicker(this.rimBrush, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.GaugeBase.RimBrushProperty]);
            // The background effect and, further down, the rim effect each get their own check box
            // bound to a separate property.
            helper.BindCheckBox(this.enableBackgroundEffect, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.GaugeBase.IsBackgroundEffectEnabledProperty]);
            helper.BindCombo(this.backgroundtype, item.Properties[ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.BackgroundTypeProperty]);
            helper.BindCombo(this.frametype, item.Properties[ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.FrameTypeProperty]);
            // The background size ratio is the only numeric setting here and uses a plain slider.
            helper.BindSlider(this.backgroundSizeRatio, item.Properties[ValmeMex.Windows.Controls.Gauge.RectangularGaugeBase.BackgroundSizeRatioProperty]);
            helper.BindCombo(this.glasstype, item.Properties[ValmeMex.Windows.Controls.Gauge.LinearGauge.GlassTypeProperty]);
            helper.BindCheckBox(this.enableRimEffect, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.GaugeBase.IsRimEffectEnabledProperty]);
            helper.BindCombo(this.Orientation, item.Properties[ValmeMex.Windows.Controls.Gauge.LinearGauge.OrientationProperty]);
        }
    }
}
