using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Windows.Controls.Gauge
{
    /// <summary>
    /// Represents a collection of <see cref="LinearPointerBase"/> elements.
    /// </summary>
    public class LinearPointerCollection : LogicalChildrenCollection<LinearPointerBase>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinearPointerCollection"/> class.
        /// </summary>
        public LinearPointerCollection(ILogicalParent parent)
            : base(parent, true)
        {

        }
    }
}
