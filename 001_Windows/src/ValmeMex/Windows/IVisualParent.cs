/*
 * Lets LogicalChildrenCollection attach and detach Visual items as visual children of its owner.
 */
using System.Windows.Media;

namespace ValmeMex.Windows
{
    public interface IVisualParent
    {
        void AddVisualChild(Visual child);
        void RemoveVisualChild(Visual child);
    }
}
