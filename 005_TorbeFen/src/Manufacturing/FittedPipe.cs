/*
 * A WPF user control whose constructor only loads the visual tree from its XAML partial.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Manufacturing
{
    public partial class FittedPipe : UserControl
    {
        public FittedPipe()
        {
            InitializeComponent();
        }
    }
}
