/*
 * Builds the designer configuration panel for a circular gauge. The constructor passes each named
 * control of the XAML panel, with the matching property entry of the edited ModelItem, to the
 * BindingHelper method for that control's kind. The effect toggles and brushes use GaugeBase
 * identifiers, while frame, background, glass, radius and background radius ratio use
 * CircularGauge identifiers.
 */
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.HelperControl;
using Microsoft.Windows.Design.Model;
using System.Windows;
using System.Windows.Controls;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularGaugeConfig.xaml
    /// </summary>
    public partial class CircularGaugeConfig : UserControl
    {
        public CircularGaugeConfig(ModelItem item)
        {
            // Creates the named controls that the bindings below use, so it has to come first.
            InitializeComponent();
            BindingHelper b = new BindingHelper();
            b.BindCheckBox(EnableEffect, item.Properties[GaugeBase.IsBackgroundEffectEnabledProperty]);
            b.BindCombo(FrameType, item.Properties[CircularGauge.FrameTypeProperty]);
            b.BindCheckBox(EnableRimEffect, item.Properties[GaugeBase.IsRimEffectEnabledProperty]);
            b.BindGradientPicker(BackgroundPicker, item.Properties[GaugeBase.BackgroundProperty]);
            b.BindGradientPicker(FramePicker, item.Properties[GaugeBase.RimBrushProperty]);

            // Radius is a Unit and uses the unit slider; the background radius ratio is a plain
            // double.
            b.BindUnitSlider(radius, item.Properties[CircularGauge.RadiusProperty]);
            b.BindCombo(BackgroundType, item.Properties[CircularGauge.BackgroundTypeProperty]);
            b.BindCombo(GlassType, item.Properties[CircularGauge.GlassTypeProperty]);
            b.BindSlider(backgroundRadiusRatio, item.Properties[CircularGauge.BackgroundRadiusRatioProperty]);
        }       
    }
}
