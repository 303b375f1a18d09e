/*
 * Supplies the UI Automation peer shared by gauge controls. It reports the Custom control type and
 * uses the owner's runtime type name as the class name, so peers derived from it inherit both
 * answers.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace ValmeMex.Windows.Controls.Gauge.Automation.Peers
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    public class GaugeBaseAutomationPeer : FrameworkElementAutomationPeer
    {
        public GaugeBaseAutomationPeer(GaugeBase owner)
            : base(owner)
        { 
        }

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
