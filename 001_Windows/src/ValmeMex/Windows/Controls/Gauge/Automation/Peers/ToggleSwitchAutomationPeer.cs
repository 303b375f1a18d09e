/*
 * Exposes a ToggleSwitch to UI Automation through the Toggle pattern. It maps the nullable
 * IsChecked value to On, Off or Indeterminate, and a Toggle request runs the control's own
 * OnToggle. RaiseToggleStateChanged reports a change as a ToggleState property event and skips it
 * when the nullable values are equal.
 */
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Runtime.CompilerServices;

namespace ValmeMex.Windows.Controls.Gauge.Automation.Peers
{
    public class ToggleSwitchAutomationPeer : GaugeBaseAutomationPeer, IToggleProvider
    {
        public ToggleSwitchAutomationPeer(ToggleSwitch owner)
            : base(owner)
        {
        }

        /// <summary>
        /// true maps to On and false to Off. null matches neither comparison, so it yields
        /// Indeterminate.
        /// </summary>
        static ToggleState ToToggleState(bool? isChecked)
        {
            if (false == isChecked)
                return ToggleState.Off;

            if (true == isChecked)
                return ToggleState.On;

            return ToggleState.Indeterminate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void RaiseToggleStateChanged(bool? oldValue, bool? newValue)
        {
            // The nullable values are compared before conversion, so null to false counts as a
            // change (Indeterminate to Off).
            if (oldValue != newValue)
                this.RaisePropertyChangedEvent(TogglePatternIdentifiers.ToggleStateProperty, ToToggleState(oldValue), ToToggleState(newValue));
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            return (PatternInterface.Toggle == patternInterface) ? this : null;
        }

        void IToggleProvider.Toggle()
        {
            ToggleSwitch toggleSwitch = (ToggleSwitch)Owner;
            // Automation toggles go through the same OnToggle path as the control itself, so any
            // state rules there apply to them too.
            toggleSwitch.OnToggle();
        }

        ToggleState IToggleProvider.ToggleState
        {
            get
            {
                ToggleSwitch toggleSwitch = (ToggleSwitch)Owner;
                return ToToggleState(toggleSwitch.IsChecked);
            }
        }
    }
}
