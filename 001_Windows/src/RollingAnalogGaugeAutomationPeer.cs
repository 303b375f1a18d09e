/*
 * Exposes an AnalogPanel to UI Automation as a custom, read-only value control. The peer itself
 * serves the Value pattern and reports the panel's Value formatted with the current culture.
 * RaiseValueChanged lets the panel announce changes in that same format.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using ValmeMex.Windows.Controls.Gauge;

#region AutomationPeer

internal sealed class RollingAnalogGaugeAutomationPeer : System.Windows.Automation.Peers.FrameworkElementAutomationPeer, IValueProvider
{
    public RollingAnalogGaugeAutomationPeer(AnalogPanel owner)
        : base(owner)
    {

    }

    protected override System.Windows.Automation.Peers.AutomationControlType GetAutomationControlTypeCore()
    {
        return System.Windows.Automation.Peers.AutomationControlType.Custom;
    }

    protected override string GetClassNameCore()
    {
        return this.Owner.GetType().Name;
    }

    public override object GetPattern(System.Windows.Automation.Peers.PatternInterface patternInterface)
    {
        if (System.Windows.Automation.Peers.PatternInterface.Value == patternInterface)
            return this;
        return null;
    }

    /// <summary>
    /// Both numbers are formatted as the Value getter formats them, so clients see old and new
    /// values in one form.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void RaiseValueChanged(int oldValue, int newValue)
    {
        // Only a real change of the value is reported.
        if (oldValue != newValue)
            RaisePropertyChangedEvent(
                ValuePatternIdentifiers.ValueProperty,
                oldValue.ToString(CultureInfo.CurrentCulture),
                newValue.ToString(CultureInfo.CurrentCulture));
    }

    bool IValueProvider.IsReadOnly
    {
        get { return true; }
    }

    /// <summary>
    /// Ignores its argument, in line with IsReadOnly returning true.
    /// </summary>
    void IValueProvider.SetValue(string value)
    {
    }

    string IValueProvider.Value
    {
        // The cast holds because the only constructor takes an AnalogPanel.
        get { return ((AnalogPanel)Owner).Value.ToString(CultureInfo.CurrentCulture); }
    }
}

#endregion
