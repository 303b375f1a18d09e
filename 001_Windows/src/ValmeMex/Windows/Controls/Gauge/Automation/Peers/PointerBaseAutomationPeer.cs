/*
 * Exposes a gauge pointer to UI Automation as a read-only RangeValue pattern. Minimum, Maximum and
 * Value are read live from the owning PointerBase on each request. The three internal Raise
 * methods let the owner report changes as RangeValue property events, and each skips the event
 * when old and new values compare equal. Step sizes are reported as NaN, and SetValue has no
 * effect.
 */
using System.Runtime.CompilerServices;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;

namespace ValmeMex.Windows.Controls.Gauge.Automation.Peers
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    public class PointerBaseAutomationPeer : FrameworkElementAutomationPeer, IRangeValueProvider
    {
        public PointerBaseAutomationPeer(PointerBase owner)
            : base(owner)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RaiseMaximumChanged(double oldValue, double newValue)
        {
            // With doubles, NaN never equals NaN, so a NaN-to-NaN change still raises an event.
            // Other equal values do not.
            if (oldValue != newValue)
                this.RaisePropertyChangedEvent(RangeValuePatternIdentifiers.MaximumProperty, oldValue, newValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RaiseMinimumChanged(double oldValue, double newValue)
        {
            if (oldValue != newValue)
                this.RaisePropertyChangedEvent(RangeValuePatternIdentifiers.MinimumProperty, oldValue, newValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RaiseValueChanged(double oldValue, double newValue)
        {
            if (oldValue != newValue)
                this.RaisePropertyChangedEvent(RangeValuePatternIdentifiers.ValueProperty, oldValue, newValue);
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        protected override string GetClassNameCore()
        {
            return Owner.GetType().Name;
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            // RangeValue is the only pattern offered; any other pattern request gets null.
            return (PatternInterface.RangeValue == patternInterface) ? this : null;
        }

        #region IRangeValueProvider members
        bool IRangeValueProvider.IsReadOnly
        {
            get { return true; }
        }

        double IRangeValueProvider.LargeChange
        {
            // NaN reports no large step; SmallChange below answers the same way.
            get { return double.NaN; }
        }

        double IRangeValueProvider.Maximum
        {
            get
            {
                // The cast holds because the constructor only accepts a PointerBase owner.
                PointerBase pointer = (PointerBase)Owner;
                return pointer.Maximum;
            }
        }

        double IRangeValueProvider.Minimum
        {
            get
            {
                PointerBase pointer = (PointerBase)Owner;
                return pointer.Minimum;
            }
        }

        /// <summary>
        /// This is ignored, consistent with IsReadOnly being true.
        /// </summary>
        void IRangeValueProvider.SetValue(double value)
        {
        }

        double IRangeValueProvider.SmallChange
        {
            get { return double.NaN; }
        }

        double IRangeValueProvider.Value
        {
            get
            {
                PointerBase pointer = (PointerBase)Owner;
                return pointer.Value;
            }
        }
        #endregion
    }
}
