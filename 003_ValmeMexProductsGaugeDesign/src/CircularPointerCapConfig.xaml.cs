/*
 * Fills the pointer cap configuration panel: the constructor binds four of its controls to the
 * designed cap's properties through one BindingHelper, which writes later edits back.
 */
using System.Windows.Controls;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using ValmeMex.Windows.Controls.Gauge;
using Microsoft.Windows.Design.Model;
using System.Windows.Markup;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularPointerCapConfig.xaml
    /// </summary>
    public partial class CircularPointerCapConfig : UserControl, IComponentConnector
    {
        public CircularPointerCapConfig(ModelItem item)
        {
            InitializeComponent();
            // The helper is not stored; the event subscriptions it makes on the controls keep it
            // reachable while they are.
            BindingHelper helper = new BindingHelper();
            helper.BindGradientPicker(fillColor, item.Properties[PointerBase.BackgroundProperty]);
            helper.BindUnitSlider(capRadius, item.Properties[PointerBase.PointerExtentProperty]);
            helper.BindCheckBox(enableShadow, item.Properties[PointerBase.HasDropShadowProperty]);
            helper.BindCombo(capType, item.Properties[CircularPointerCap.CapTypeProperty]);
        }
    }
}
