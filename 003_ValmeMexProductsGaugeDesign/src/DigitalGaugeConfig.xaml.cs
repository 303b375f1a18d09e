/*
 * Builds the digital gauge configuration panel. The constructor binds most controls to the
 * designed gauge's properties through a BindingHelper and handles character padding itself.
 * Padding is a Thickness edited by four sliders, so it is read once into a field. Each slider then
 * changes one side of that copy and writes the whole Thickness back.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Interaction;
using System.Windows.Threading;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Policy;
using ValmeMex;
using ValmeMex.Windows;
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using System.Windows.Markup;

#region UI Designer of DigitalGauge
namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for DigitalGaugeConfig.xaml
    /// </summary>
    public partial class DigitalGaugeConfig : UserControl, IComponentConnector
    {
        /// <summary>
        /// Working copy of the gauge's CharacterPadding, filled only in the constructor. Thickness
        /// is a struct, so edits here reach the model only through SetValue, and the untouched
        /// sides written back always come from this copy.
        /// </summary>
        private Thickness _th = new Thickness();
        /// <summary>
        /// The designed gauge, kept so the padding handlers can write to it after construction.
        /// </summary>
        private ModelItem _item = null;

        public DigitalGaugeConfig(ModelItem item)
        {
            InitializeComponent();

            _item = item;

            // After construction the helper is referenced only through the handlers it attaches to
            // the controls.
            BindingHelper helper = new BindingHelper();
            helper.BindGradientPicker(background, item.Properties[GaugeBase.BackgroundProperty]);
            helper.BindGradientPicker(rimBrush, item.Properties[GaugeBase.RimBrushProperty]);
            helper.BindCombo(backgroundType, item.Properties[RectangularGaugeBase.BackgroundTypeProperty]);
            helper.BindCombo(frameType, item.Properties[RectangularGaugeBase.FrameTypeProperty]);
            helper.BindSlider(backgroundSizeRatio, item.Properties[RectangularGaugeBase.BackgroundSizeRatioProperty]);
            helper.BindCombo(glassType, item.Properties[DigitalGauge.GlassTypeProperty]);
            
            helper.BindCombo(characterType, item.Properties[DigitalGauge.CharacterTypeProperty]);
            helper.BindGradientPicker(foreground, item.Properties[DigitalGauge.ForegroundProperty]);
            helper.BindGradientPicker(dimmedBrush, item.Properties[DigitalGauge.DimmedBrushProperty]);
            helper.BindSlider(characterHeight, item.Properties[DigitalGauge.CharacterHeightProperty]);
            // Character count goes through the integer text box, so non-numeric input leaves the
            // count unchanged.
            helper.BindTextBoxInt(charactercount, item.Properties[DigitalGauge.CharacterCountProperty]);
            // The value is bound as raw text, so the gauge receives exactly what is typed.
            helper.BindTextBoxString(displayValue, item.Properties[DigitalGauge.ValueProperty]);
            helper.BindCheckBox(EnableCenterEffect, item.Properties[GaugeBase.IsBackgroundEffectEnabledProperty]);
            helper.BindCheckBox(EnableRimEffect, item.Properties[GaugeBase.IsRimEffectEnabledProperty]);

            helper.BindSlider(spacing, item.Properties[DigitalGauge.CharacterSpacingProperty]);
            helper.BindSlider(WidthHeightRatio, item.Properties[DigitalGauge.CharacterWidthRatioProperty]);
            helper.BindSlider(skewx, item.Properties[DigitalGauge.SkewAngleXProperty]);
            helper.BindSlider(skewy, item.Properties[DigitalGauge.SkewAngleYProperty]);

            helper.BindCombo(ledState, item.Properties[DigitalGauge.LedStateProperty]);
            helper.BindCombo(scrollingState, item.Properties[DigitalGauge.ScrollStateProperty]);

            // Expects CharacterPadding to hold a Thickness. The sliders are set before their
            // handlers are attached, so these assignments write nothing back.
            _th = (Thickness)item.Properties[DigitalGauge.CharacterPaddingProperty].Value.GetCurrentValue();
            topm.Value = _th.Top;
            leftm.Value = _th.Left;
            rightm.Value = _th.Right;
            bottomm.Value = _th.Bottom;

            topm.ValueChanged += new RoutedPropertyChangedEventHandler<double>(topm_ValueChanged);
            leftm.ValueChanged += new RoutedPropertyChangedEventHandler<double>(leftm_ValueChanged);
            rightm.ValueChanged += new RoutedPropertyChangedEventHandler<double>(rightm_ValueChanged);
            bottomm.ValueChanged += new RoutedPropertyChangedEventHandler<double>(bottomm_ValueChanged);
        }

        private void bottomm_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Only Bottom changes; the other three sides come from _th. For example, padding with
            // left 2, top 3, right 4 and bottom 5, with this slider moved to 6, stores left 2, top
            // 3, right 4 and bottom 6.
            _th.Bottom = e.NewValue;
            _item.Properties[DigitalGauge.CharacterPaddingProperty].SetValue(_th);            
        }

        private void rightm_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Same pattern as the bottom slider, for the right side.
            _th.Right = e.NewValue;
            _item.Properties[DigitalGauge.CharacterPaddingProperty].SetValue(_th);
        }

        private void leftm_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            _th.Left = e.NewValue;
            _item.Properties[DigitalGauge.CharacterPaddingProperty].SetValue(_th);
        }

        private void topm_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            // Same pattern as the bottom slider, for the top side.
            _th.Top = e.NewValue;
            _item.Properties[DigitalGauge.CharacterPaddingProperty].SetValue(_th);
        }
    }
    #endregion
}
