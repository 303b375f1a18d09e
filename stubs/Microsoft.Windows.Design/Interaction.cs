// Stand-in for the namespace Microsoft.Windows.Design.Interaction of Visual Studio's WPF designer
// (Microsoft.Windows.Design.Interaction.dll): the context menu of the selected control. The host
// shows the provider's Items and, when one is chosen, raises its Execute with the selection.
using System;
using System.Collections.ObjectModel;
using Microsoft.Windows.Design.Model;

namespace Microsoft.Windows.Design.Interaction
{
    /// <summary>
    /// Supplies context menu entries for the primary selection.
    /// </summary>
    public class PrimarySelectionContextMenuProvider
    {
        private readonly Collection<MenuAction> _items = new Collection<MenuAction>();

        /// <summary>
        /// Gets the menu entries.
        /// </summary>
        public Collection<MenuAction> Items
        {
            get { return _items; }
        }
    }

    /// <summary>
    /// One context menu entry.
    /// </summary>
    public class MenuAction
    {
        public MenuAction(string displayName)
        {
            DisplayName = displayName;
        }

        /// <summary>
        /// Gets the text of the entry.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Raised when the entry is chosen.
        /// </summary>
        public event EventHandler<MenuActionEventArgs> Execute;

        /// <summary>
        /// Chooses the entry for the given selection.
        /// </summary>
        public void RaiseExecute(Selection selection)
        {
            EventHandler<MenuActionEventArgs> handler = Execute;
            if (handler != null)
            {
                handler(this, new MenuActionEventArgs(selection));
            }
        }
    }

    /// <summary>
    /// Carries the selection to a menu entry's Execute handlers.
    /// </summary>
    public class MenuActionEventArgs : EventArgs
    {
        public MenuActionEventArgs(Selection selection)
        {
            Selection = selection;
        }

        /// <summary>
        /// Gets the selection the entry was chosen for.
        /// </summary>
        public Selection Selection { get; private set; }
    }

    /// <summary>
    /// The selected items of the design surface.
    /// </summary>
    public class Selection
    {
        public Selection(ModelItem primarySelection)
        {
            PrimarySelection = primarySelection;
        }

        /// <summary>
        /// Gets the item the selection is centred on.
        /// </summary>
        public ModelItem PrimarySelection { get; private set; }
    }
}
