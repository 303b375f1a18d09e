namespace ValmeMex.Windows.Controls.Gauge
{
    using ValmeMex.Windows.Controls.Gauge.Primitives;

    /// <summary>
    /// The true flag passed to the base is kept as it stands.
    /// </summary>
    public class LinearTickSetCollection : LogicalChildrenCollection<LinearTickSet>
    {
        public LinearTickSetCollection(ILogicalParent parent)
            : base(parent, true)
        { }
    }
}
