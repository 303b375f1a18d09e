namespace ValmeMex.Windows.Controls.Gauge
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// The items are logical and visual children of the parent.
    /// </summary>
    public class LinearScaleCollection : LogicalChildrenCollection<LinearScale>
    {
        public LinearScaleCollection(ILogicalParent parent)
            : base(parent, true)
        { }
    }
}
