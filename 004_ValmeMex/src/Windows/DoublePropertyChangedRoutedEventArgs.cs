/*
 * Specializes the generic property-changed routed event arguments for double values, passing the
 * old and new values, and optionally the routed event, to the base.
 */
using System.Windows;

namespace ValmeMex.Windows
{
    public class DoublePropertyChangedRoutedEventArgs : PropertyChangedRoutedEventArgs<double>
    {
        /// <summary>
        /// Leaves the routed event null, so it must be assigned before the arguments are raised.
        /// </summary>
        public DoublePropertyChangedRoutedEventArgs(double oldValue, double newValue) : base(oldValue, newValue)
        {
        }
        public DoublePropertyChangedRoutedEventArgs(RoutedEvent routedEvent, double oldValue, double newValue) : base(routedEvent, oldValue, newValue)
        {
        }
    }
}
