/*
 * Passes one ToolStripItem to an event's handlers. The Item property can also be replaced after
 * construction.
 */
using System;
using System.Windows.Forms;

namespace Customize.Events
{
    public class MenuItemEventArgs : EventArgs
    {
        private ToolStripItem item;
        public MenuItemEventArgs(ToolStripItem item)
        {
            this.item = item;
        }
        public ToolStripItem Item
        {
            get { return item; }
            set { item = value; }
        }
     }
}
