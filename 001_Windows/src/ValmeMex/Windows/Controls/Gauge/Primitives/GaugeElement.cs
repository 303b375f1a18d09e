namespace ValmeMex.Windows.Controls.Gauge.Primitives
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Base of the elements a gauge draws as its own children, such as the glass overlay and the
    /// digital display.
    /// </summary>
    public class GaugeElement : FrameworkElement
    {
        /// <summary>
        /// Sets the drawing order of a gauge child; GaugeBase draws higher values above lower ones.
        /// </summary>
        public static void SetZIndex(UIElement element, int value)
        {
            Panel.SetZIndex(element, value);
        }
    }
}
