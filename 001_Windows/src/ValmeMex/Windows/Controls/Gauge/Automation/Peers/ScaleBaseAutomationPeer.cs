/*
 * Supplies the UI Automation peer for scales. It reports the Custom control type and uses the
 * owning control's runtime type name as its class name, and it offers no value pattern.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace ValmeMex.Windows.Controls.Gauge.Automation.Peers
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    public class ScaleBaseAutomationPeer : FrameworkElementAutomationPeer
    {
        public ScaleBaseAutomationPeer(ScaleBase owner)
            : base(owner)
        { }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        protected override string GetClassNameCore()
        {
            return Owner.GetType().Name;
        }
    }
}
