/*
 * Builds the designer panel for a circular range. The constructor takes the ModelItem of the range
 * being edited and gives one BindingHelper each named control together with the matching property
 * of that item. The shared range settings come from the RangeBase identifiers and the two extents
 * come from CircularRange, so the panel reads and writes the designer model rather than a live
 * gauge control.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Model;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Controls.Gauge;
namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularRangeConfig.xaml
    /// </summary>
    public partial class CircularRangeConfig : System.Windows.Controls.UserControl
    {
        public CircularRangeConfig(ModelItem item)
        {
            // This must run before any binding, because it creates the named controls that the
            // calls below pass to the helper.
            InitializeComponent();
            BindingHelper helper = new BindingHelper();
            helper.BindSlider(startValue, item.Properties[RangeBase.StartValueProperty]);
            helper.BindSlider(endValue, item.Properties[RangeBase.EndValueProperty]);
            helper.BindGradientPicker(fillColor, item.Properties[RangeBase.BackgroundProperty]);
            helper.BindGradientPicker(borderColor, item.Properties[RangeBase.BorderBrushProperty]);
            helper.BindSlider(borderThickness, item.Properties[RangeBase.BorderWidthProperty]);
            // The start and end extents and the scale offset use BindUnitSlider rather than
            // BindSlider, unlike the other numeric properties here.
            helper.BindUnitSlider(startWidth, item.Properties[CircularRange.StartExtentProperty]);
            helper.BindUnitSlider(endWidth, item.Properties[CircularRange.EndExtentProperty]);
            helper.BindUnitSlider(offsetFromScale, item.Properties[RangeBase.ScaleOffsetProperty]);
            helper.BindCombo(position, item.Properties[RangeBase.ScalePlacementProperty]);
        }
    }
}
