using System.Runtime.CompilerServices;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

/// <summary>
/// The Value pattern of a digital display: its displayed text, read-only.
/// </summary>
internal sealed partial class GaugeValueAutomationPeer
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void RaiseTextChangedEvent(string oldValue, string newValue)
    {
        // Only a real change of the text is reported.
        if (oldValue != newValue)
            RaisePropertyChangedEvent(ValuePatternIdentifiers.ValueProperty, oldValue, newValue);
    }

    bool IValueProvider.IsReadOnly
    {
        get { return true; }
    }

    /// <summary>
    /// Ignored, because IsReadOnly is always true.
    /// </summary>
    void IValueProvider.SetValue(string value)
    {
    }

    string IValueProvider.Value
    {
        get { return ((DigitalDisplayBase)Owner).GetDisplayedText(); }
    }
}
