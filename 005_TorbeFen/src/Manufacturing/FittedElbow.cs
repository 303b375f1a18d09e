/*
 * Declares a WPF user control that has no logic and is built only from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Manufacturing
{
    public partial class FittedElbow : UserControl
    {
        public FittedElbow()
        {
            InitializeComponent();
        }
    }
}
