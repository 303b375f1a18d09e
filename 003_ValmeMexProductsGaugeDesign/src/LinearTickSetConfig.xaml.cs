/*
 * Builds a designer property panel for a linear tick set from the tick set's ModelItem. The
 * constructor loads the XAML controls and binds them through one BindingHelper. Text boxes edit
 * the range bounds, the major and minor intervals and the logarithmic base, and check boxes edit
 * the logarithmic and reversed switches. Every property used is declared on TickSetBase.
 */
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for LinearTickSetConfig.xaml
    /// </summary>
    public partial class LinearTickSetConfig : UserControl
    {
        public LinearTickSetConfig(ModelItem item)
        {
            // Creates the named controls that the bindings below need.
            this.InitializeComponent();
            BindingHelper helper = new BindingHelper();
            // Minimum and Maximum, like both step sizes, are edited as text, not through sliders.
            helper.BindTextBox(this.startValue, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.MinimumProperty]);
            helper.BindTextBox(this.endValue, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.MaximumProperty]);
            helper.BindTextBox(this.majorstep, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.MajorIntervalProperty]);
            helper.BindTextBox(this.minorStep, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.MinorIntervalProperty]);
            helper.BindCheckBox(this.isLogarithmic, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.IsLogarithmicProperty]);
            helper.BindCheckBox(this.isReversed, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.IsReversedProperty]);
            helper.BindTextBox(this.logarithmicBase, item.Properties[ValmeMex.Windows.Controls.Gauge.Primitives.TickSetBase.LogarithmicBaseProperty]);
        }
    }
}
