/*
 * Designer panel for a circular tick set. After loading its XAML, it links five text boxes and two
 * check boxes to the range, interval, logarithmic and direction properties of the given ModelItem.
 */
using System.Windows;
using System.Windows.Controls;
using ValmeMex.Windows.Controls.Gauge.Primitives;
using Microsoft.Windows.Design.Model;

namespace ValmeMex.Products.Gauge.Design
{
    /// <summary>
    /// Interaction logic for CircularTickSetConfig.xaml
    /// </summary>
    public partial class CircularTickSetConfig : UserControl
    {
        public CircularTickSetConfig(ModelItem item)
        {
            // This must come first so the named controls exist when they are bound.
            InitializeComponent();
            BindingHelper h = new BindingHelper();

            // The start box maps to Minimum and the end box maps to Maximum.
            h.BindTextBox(startValue, item.Properties[TickSetBase.MinimumProperty]);
            h.BindTextBox(endValue, item.Properties[TickSetBase.MaximumProperty]);
            h.BindTextBox(majorstep, item.Properties[TickSetBase.MajorIntervalProperty]);
            h.BindTextBox(minorStep, item.Properties[TickSetBase.MinorIntervalProperty]);
            h.BindCheckBox(isLogarithmic, item.Properties[TickSetBase.IsLogarithmicProperty]);
            h.BindCheckBox(isReversed, item.Properties[TickSetBase.IsReversedProperty]);
            // The base box is bound whatever the logarithmic check box says, and nothing here
            // enables or disables it.
            h.BindTextBox(logarithmicBase, item.Properties[TickSetBase.LogarithmicBaseProperty]);
        }
    }
}
