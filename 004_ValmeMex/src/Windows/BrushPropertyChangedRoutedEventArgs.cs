using System.Windows;
using System.Windows.Media;

namespace ValmeMex.Windows
{
    /// <summary>
    /// Closed Brush form of the generic event data, so handlers can name a non-generic type.
    /// </summary>
    public class BrushPropertyChangedRoutedEventArgs : PropertyChangedRoutedEventArgs<Brush>
    {
        public BrushPropertyChangedRoutedEventArgs(Brush oldValue, Brush newValue) : base(oldValue, newValue)
        {
        }
        public BrushPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, Brush oldValue, Brush newValue) : base(routedEvent, oldValue, newValue)
        {
        }
    }
}
