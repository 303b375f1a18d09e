/*
 * Implemented by owners whose LogicalChildrenCollection reports each item it adds or removes.
 */
namespace ValmeMex.Windows
{
    public interface ILogicalParent
    {
        void AddLogicalChild(object child);
        void RemoveLogicalChild(object child);
    }
}
