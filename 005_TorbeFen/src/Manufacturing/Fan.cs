/*
 * Defines a WPF user control whose content comes entirely from its paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Manufacturing
{
    public partial class Fan : UserControl
    {
        public Fan()
        {
            InitializeComponent();
        }
    }
} 
