/*
 * Exposes an Led's state to UI Automation through a read-only Value pattern whose text is the
 * LedState value's ToString result. RaiseLedStateChanged turns a state change into a Value
 * property event, and does nothing when the old and new states are equal.
 */
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Runtime.CompilerServices;

namespace ValmeMex.Windows.Controls.Gauge.Automation.Peers
{
    public class LedAutomationPeer : GaugeBaseAutomationPeer, IValueProvider
    {
        public LedAutomationPeer(Led owner)
            : base(owner)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RaiseLedStateChanged(LedState oldValue, LedState newValue)
        {
            if (oldValue != newValue)
                RaisePropertyChangedEvent(ValuePatternIdentifiers.ValueProperty, oldValue, newValue);
        }

        /// <summary>
        /// Value is the only pattern offered; any other pattern request gets null.
        /// </summary>
        public override object GetPattern(PatternInterface patternInterface)
        {
            return (PatternInterface.Value == patternInterface) ? this : null;
        }

        bool IValueProvider.IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// This is ignored, which matches IsReadOnly returning true.
        /// </summary>
        void IValueProvider.SetValue(string value)
        {
        }

        string IValueProvider.Value
        {
            get
            {
                // The cast holds because the constructor only accepts an Led as owner.
                Led led = (Led)Owner;
                return led.LedState.ToString();
            }
        }
    }
}
