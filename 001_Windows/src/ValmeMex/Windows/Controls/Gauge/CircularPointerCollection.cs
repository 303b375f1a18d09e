using ValmeMex.Windows.Controls.Gauge;
using ValmeMex.Windows.Controls.Gauge.Primitives;

namespace ValmeMex.Windows.Controls.Gauge {

  /// <summary>
  /// Represents a collection of pointers.
  /// </summary>
  public class CircularPointerCollection : LogicalChildrenCollection<CircularPointerBase> {
    
    /// <summary>
    /// Initializes a new instance of the CircularPointerCollection class.
    /// </summary>
    /// <param name="parent">The parent.</param>
    public CircularPointerCollection(ILogicalParent parent) : base(parent, true) {
    }
  }
}
