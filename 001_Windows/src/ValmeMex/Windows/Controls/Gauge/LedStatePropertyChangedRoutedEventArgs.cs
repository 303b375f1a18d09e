/*
 * Carries the old and new LedState of a Led in its LedStateChanged routed event, while the generic
 * base type holds the values.
 */
namespace ValmeMex.Windows.Controls.Gauge
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using ValmeMex.Windows.Controls.Gauge;
    using ValmeMex.Windows.Controls.Gauge.Automation.Peers;
    using ValmeMex.Windows.Controls.Gauge.Primitives;
    using ValmeMex.Windows.Data;

    public class LedStatePropertyChangedRoutedEventArgs :
        PropertyChangedRoutedEventArgs<LedState>
    {
        #region Constructors (2) 

        public LedStatePropertyChangedRoutedEventArgs(LedState oldValue, LedState newValue)
            : base(oldValue, newValue)
        {
        }

        /// <summary>
        /// Led.OnLedStateChanged uses this overload and passes LedStateChangedEvent, so the args
        /// can be raised directly.
        /// </summary>
        public LedStatePropertyChangedRoutedEventArgs(RoutedEvent routedEvent, LedState oldValue, LedState newValue)
            : base(routedEvent, oldValue, newValue)
        {
        }

        #endregion Constructors 
    }
}
