/*
 * A WPF user control whose only work is loading the elements from its XAML partial.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Manufacturing
{
    public partial class connectorpipe : UserControl
    {
        public connectorpipe()
        {
            InitializeComponent();
        }
    }
}
