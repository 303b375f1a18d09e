/*
 * Declares a WPF user control with no code of its own; everything visible is defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Manufacturing
{
    public partial class centrifugalpump : UserControl
    {
        public centrifugalpump()
        {
            InitializeComponent();
        }
    }
}
