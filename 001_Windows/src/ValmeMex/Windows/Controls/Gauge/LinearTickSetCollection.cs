namespace ValmeMex.Windows.Controls.Gauge
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// The items are logical and visual children of the parent.
    /// </summary>
    public class LinearTickSetCollection : LogicalChildrenCollection<LinearTickSet>
    {
        public LinearTickSetCollection(ILogicalParent parent)
            : base(parent, true)
        { }
    }
}
