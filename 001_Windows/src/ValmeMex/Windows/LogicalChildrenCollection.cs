/*
 * Keeps an owner's logical children, and optionally its visual children, in step with the contents
 * of an observable collection. The insert, remove, replace and clear overrides tell the
 * ILogicalParent about each item. When visual tracking is on, they do the same for Visual items
 * through IVisualParent. Inserts notify the parent after the item is stored, and removals notify
 * it before the item is taken out. After each change the collection raises TreeCollectionChanged,
 * an event separate from the base CollectionChanged, once the parent has been told.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace ValmeMex.Windows
{
    public class LogicalChildrenCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Backing delegate for TreeCollectionChanged; it is null while nobody is subscribed.
        /// </summary>
        NotifyCollectionChangedEventHandler treeCollectionChanged;

        /// <summary>
        /// parent is never null after construction. visualParent stays null unless visual tracking
        /// was requested and the parent also implements IVisualParent.
        /// </summary>
        ILogicalParent parent; IVisualParent visualParent;

        /// <summary>
        /// Without the flag, Visual items are tracked only as logical children.
        /// </summary>
        public LogicalChildrenCollection(ILogicalParent parent) : this(parent, false)
        {
        }

        public LogicalChildrenCollection(ILogicalParent parent, bool areVisualChildren)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            this.parent = parent;

            // If the parent does not implement IVisualParent, the cast yields null. Visual items
            // are then tracked only logically, with no error raised.
            if (areVisualChildren)
            {
                visualParent = parent as IVisualParent;
            }
        }

        /// <summary>
        /// The accessors are synchronized on this instance, so concurrent subscribe and unsubscribe
        /// calls do not lose handlers.
        /// </summary>
        public event NotifyCollectionChangedEventHandler TreeCollectionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                treeCollectionChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                treeCollectionChanged -= value;
            }
        }

        protected override void ClearItems()
        {
            // Each item is detached before the base list is emptied, visual link first and then
            // logical. Non-Visual items get only the logical call.
            foreach (T item in Items)
            {
                if (visualParent != null)
                {
                    Visual visualItem = item as Visual;

                    if (visualItem != null)
                    {
                        visualParent.RemoveVisualChild(visualItem);
                    }
                }

                Parent.RemoveLogicalChild(item);
            }

            base.ClearItems();

            // A Reset carries no items, so listeners that need the old items must have tracked
            // them from earlier events.
            OnTreeCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void InsertItem(int index, T item)
        {
            // The item is stored before the parent is told, the reverse of RemoveItem. The
            // parent's add calls therefore happen once the item is already in the list.
            base.InsertItem(index, item);
            Parent.AddLogicalChild(item);

            if (visualParent != null)
            {
                Visual visualItem = item as Visual;

                if (visualItem != null)
                {
                    visualParent.AddVisualChild(visualItem);
                }
            }

            OnTreeCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        /// <summary>
        /// Raises TreeCollectionChanged with this collection as sender. Subclasses may override it
        /// to observe every change the overrides report.
        /// </summary>
        protected virtual void OnTreeCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (treeCollectionChanged != null)
            {
                treeCollectionChanged(this, e);
            }
        }

        protected override void RemoveItem(int index)
        {
            // The item is read before removal because the base call drops it, and the parent calls
            // and the event still need it.
            T removedItem = this[index];

            if (visualParent != null)
            {
                Visual visualItem = removedItem as Visual;

                if (visualItem != null)
                {
                    visualParent.RemoveVisualChild(visualItem);
                }
            }

            // The logical detach happens while the item is still in the list; only then is it
            // removed.
            Parent.RemoveLogicalChild(removedItem);
            base.RemoveItem(index);

            OnTreeCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removedItem, index));
        }

        public ILogicalParent Parent
        {
            get
            {
                return parent;
            }
        }

        protected override void SetItem(int index, T item)
        {
            // Assigning the same reference again, as in c[0] = c[0], skips every parent call and
            // TreeCollectionChanged, though the base SetItem still runs.
            if (!Object.ReferenceEquals(this[index], item))
            {
                T previousItem = this[index];

                if (visualParent != null)
                {
                    Visual previousVisualItem = previousItem as Visual;

                    if (previousVisualItem != null)
                    {
                        visualParent.RemoveVisualChild(previousVisualItem);
                    }
                }

                // The old item is fully detached, visual then logical, before the new one is
                // stored and attached, logical then visual. The Replace event carries both items.
                Parent.RemoveLogicalChild(previousItem);
                base.SetItem(index, item);
                Parent.AddLogicalChild(item);

                if (visualParent != null)
                {
                    Visual visualItem = item as Visual;

                    if (visualItem != null)
                    {
                        visualParent.AddVisualChild(visualItem);
                    }
                }

                OnTreeCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, previousItem, item, index));
            }
            else
            {
                base.SetItem(index, item);
            }
        }
    }
}
