/*
 * Builds the designer panel for a linear range. It creates the XAML controls, then hands each one
 * with the matching ModelProperty of the edited item to a single BindingHelper. The properties
 * come from RangeBase and LinearRange.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.HelperControl;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearRangeConfig.xaml
    /// </summary>

    public partial class LinearRangeConfig : UserControl
    {
        public LinearRangeConfig(ModelItem item)
        {
            // The binding calls use controls that only exist after this runs, so it stays first.
            InitializeComponent();

            BindingHelper helper = new BindingHelper();
            
            // StartAscent and EndAscent are declared on LinearRange. Every other property bound in
            // this constructor is declared on RangeBase.
            helper.BindSlider(this.startValue, item.Properties[RangeBase.StartValueProperty]);
            helper.BindSlider(this.endValue, item.Properties[RangeBase.EndValueProperty]);
            helper.BindGradientPicker(this.fillColor, item.Properties[RangeBase.BackgroundProperty]);
            helper.BindUnitSlider(this.startWidth, item.Properties[LinearRange.StartAscentProperty]);
            helper.BindUnitSlider(this.endWidth, item.Properties[LinearRange.EndAscentProperty]);
            helper.BindUnitSlider(this.offsetFromScale, item.Properties[RangeBase.ScaleOffsetProperty]);
            helper.BindCombo(this.position, item.Properties[RangeBase.ScalePlacementProperty]);
            helper.BindSlider(this.borderThickness, item.Properties[RangeBase.BorderWidthProperty]);
        }

    }
}
