/*
 * Exposes a DigitalDisplayBase to UI Automation as a custom control named after the owner's
 * runtime type; the peer itself answers the Value pattern.
 */
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

internal sealed partial class GaugeValueAutomationPeer : FrameworkElementAutomationPeer, IValueProvider
{
    public GaugeValueAutomationPeer(DigitalDisplayBase owner)
        : base(owner)
    {

    }

    protected override AutomationControlType GetAutomationControlTypeCore()
    {
        return AutomationControlType.Custom;
    }

    protected override string GetClassNameCore()
    {
        return this.Owner.GetType().Name;
    }

    public override object GetPattern(PatternInterface patternInterface)
    {
        if (PatternInterface.Value == patternInterface)
            return this;
        // Every other pattern gets null.
        return null;
    }
}
