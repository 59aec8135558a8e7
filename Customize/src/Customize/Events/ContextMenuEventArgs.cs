using System;
using LorneNex;

namespace Customize.Events
{
    /// <summary>
    /// Carries the menu that changed, which is the model's ContextMenu list box itself.
    /// </summary>
    public class ContextMenuEventArgs : EventArgs
    {
        private ListBox contextMenu;

        public ContextMenuEventArgs(ListBox contextMenu)
        {
            this.contextMenu = contextMenu;
        }

        public ListBox ContextMenu
        {
            get { return contextMenu; }
            set { contextMenu = value; }
        }
    }
}
