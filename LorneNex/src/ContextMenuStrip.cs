/*
 * Defines a WinForms context menu whose items are customizable entries that can be reordered by
 * drag and drop and stored as XML through XPersist. Parse fills Items either from a menu element
 * (column count, sharing flag, caption, and item entries resolved through XPersist.DocCache) or
 * from a bare list of command and submenu elements. ToXML writes those values back, and Write
 * wraps that output in a menu element under settings/synapse/diagnosticApp/diagAppUI, commits it,
 * and then stores the shortcut. Delete removes the stored menu and its shortcut by guid. A click
 * handler must be set before Parse for loaded items to receive it. Add and Insert set Dirty, and
 * New and a successful Write clear it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Customize.Common;
using Interop.xpersistLib;
using MSXML2;

namespace LorneNex
{
    /// <summary>
    /// Every entry in Items is cast to ICustomizeItem by the drag and save code, so only items
    /// implementing it should be added.
    /// </summary>
    public class ContextMenuStrip : System.Windows.Forms.ContextMenuStrip
    {
        /// <summary>
        /// Backing store for Columns, starting at 1; the Columns setter also pushes the value into
        /// the table layout.
        /// </summary>
        private int columns = 1;

        protected string tagName = "menu";
        protected EventHandler clickHandler = null;

        public string ID { get; set; }
        public string ContentGUID { get; set; }
        public string Caption { get; set; }
        public Shortcut Shortcut { get; set; }
        public int FontSize { get; set; }
        public string FontFamily { get; set; }
        public string UserName { get; set; }
        public string SkinUrl { get; set; }
        public int Columns 
        { 
            get 
            { 
                return columns; 
            } 
            // The cast only gives table settings while LayoutStyle is Table, which is why both
            // constructors set LayoutStyle before assigning Columns. RowCount is fixed at 5
            // whatever the column count.
            set 
            { 
                columns = value; 
                ((TableLayoutSettings)this.LayoutSettings).ColumnCount = columns; 
                ((TableLayoutSettings)this.LayoutSettings).RowCount = 5; 
            } 
        }

        public bool Shared { get; set; }
        public System.Windows.Forms.Control BoundControl { get; set; }
        public Point BoundPoint { get; set; }
        public bool Dirty { get; set; }

        /// <summary>
        /// This constructor attaches no drag handlers and leaves ID empty, so a strip built here
        /// does not reorder by drag and drop, and its first Write generates a new guid.
        /// </summary>
        public ContextMenuStrip() : base()
        {
            ID = "";
            this.Name = "IDR_CONTEXTMENU";
            Caption = "menu";
            this.AllowDrop = true;
            Shortcut = new Shortcut();
            FontFamily = "SansSerif";
            FontSize = 8;
            Shared = false;
            Dirty = false;
            BoundControl = null;
            BoundPoint = new Point(0, 0);

            LayoutStyle = ToolStripLayoutStyle.Table;
            Columns = 1;

            // Sends the strip to the back of the z-order of its parent's controls.
            this.SendToBack();
        }

        public ContextMenuStrip(System.ComponentModel.IContainer container) : base(container)
        {
            // ID starts non-empty here, so Write(create: true) keeps "IDR_CONTEXTMENU" as the guid
            // instead of generating one.
            ID = "IDR_CONTEXTMENU";
            this.Name = "IDR_CONTEXTMENU";
            Caption = "Menu";
            Shortcut = new Shortcut();
            FontFamily = "SansSerif";
            FontSize = 8;
            Shared = false;
            this.AllowDrop = true;
            Dirty = false;

            // Only this constructor wires the four drag events, so drag reordering works just for
            // strips created with a container.
            this.DragEnter += new DragEventHandler(OnDragEnter);
            this.DragOver += new DragEventHandler(OnDragOver);
            this.DragLeave += new EventHandler(OnDragLeave);
            this.DragDrop += new DragEventHandler(OnDragDrop);

            BoundControl = null;
            BoundPoint = new Point(0, 0);

            this.SetAutoSizeMode(AutoSizeMode.GrowAndShrink);
            this.SetStyle(ControlStyles.ContainerControl, true);
            RenderMode = ToolStripRenderMode.ManagerRenderMode;
            LayoutStyle = ToolStripLayoutStyle.Table;

            Columns = 1;
        }

        /// <summary>
        /// The handler is only attached to items that a later Parse builds; items already present,
        /// or added through Add or Insert, are not rewired.
        /// </summary>
        public void SetClickEventHandler(EventHandler clickHandler)
        {
            this.clickHandler = clickHandler;
        }

        private void OnDragDrop(Object sender, DragEventArgs e)
        {
            // A dragged ToolStripItem is used as is; otherwise the data is read as a MenuItem and
            // takes this menu's font size before it is placed.
            ToolStripMenuItem item = (ToolStripMenuItem)e.Data.GetData(typeof(ToolStripItem));
            if (item == null)
            {
                item = (MenuItem)e.Data.GetData(typeof(MenuItem));
                ((MenuItem)item).FontSize = FontSize;
            }

            // remove original from tray before placing item at new location
            for (int i = 0; i < Items.Count; i++)
            {
                // Items are matched by ID, so a move within this menu removes the old copy first
                // and does not duplicate it. An item dragged in from elsewhere finds no match and
                // is only inserted.
                if (((ICustomizeItem) Items[i]).ID == ((ICustomizeItem) item).ID)
                {
                    Items.RemoveAt(i);
                    break;
                }
            }

            // find where to place new item
            Point boundPoint = this.PointToClient(new Point(e.X, e.Y));
            ToolStripItem boundItem = this.GetItemAt(boundPoint);

            // The index is taken after that removal, so it refers to the list as it will look once
            // the item is reinserted.
            // A point below the last row, over no item, counts as the end of the list.
            int targetIndex = boundItem == null ? Items.Count : Items.IndexOf(boundItem);

            // The client Y is reduced modulo 22 to pick a side. Y = 40 gives 18, which is above
            // 11, so the item goes after the target. Y = 30 gives 8, so it goes before. Y = 44
            // gives 0, which also counts as after.
            if (boundPoint.Y % 22 <= 1 || boundPoint.Y % 22 > 11)
            {
                // With no item under the point, targetIndex already equals Count, so targetIndex +
                // 1 is out of range and the item is appended instead.
                if (targetIndex + 1 < Items.Count)
                {
                    Items.Insert(targetIndex + 1, item);
                }
                else
                {
                    Items.Add(item);
                }
            }
            else
            {
                // Inserting at targetIndex puts the item before the target; when targetIndex
                // equals Count this appends.
                Items.Insert(targetIndex, item);
            }            
        }

        private void OnDragEnter(Object sender, DragEventArgs e)
        {
            // AllowedEffect is compared for equality, so a source that offers Copy and Move
            // together falls to the else branch and gets Move.
            if ((e.Data.GetData(typeof(MenuItem)) != null || e.Data.GetData(typeof(ToolStripItem)) != null) &&
                (e.AllowedEffect == DragDropEffects.Copy || e.AllowedEffect == DragDropEffects.Move))
            {                
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void OnDragLeave(object sender, EventArgs e)
        {
            // The indicator line is drawn straight onto the control with CreateGraphics, so a
            // repaint is what erases it once the drag leaves.
            Refresh();
        }

        private void OnDragOver(Object sender, DragEventArgs e)
        {
            if ((e.Data.GetData(typeof(MenuItem)) != null || e.Data.GetData(typeof(ToolStripItem)) != null) &&
                (e.AllowedEffect == DragDropEffects.Copy || e.AllowedEffect == DragDropEffects.Move))
            {
                e.Effect = DragDropEffects.Copy;

                //draw line
                Refresh();
                
                Point clientPoint = this.PointToClient(new Point(e.X, e.Y));
                ToolStripItem hoveredItem = this.GetItemAt(clientPoint);
                // Over padding or the empty space below the last row there is no edge to mark.
                if (hoveredItem == null)
                    return;
                int hoveredIndex = Items.IndexOf(hoveredItem);
                // ySummation adds item heights up to and including the hovered item, which gives
                // that item's lower edge, assuming items are stacked in one column.
                int ySummation = 0;
                int yTopRemainder = clientPoint.Y;
                int offset = 0;
                int itemHeight = hoveredItem.Size.Height;
                foreach (ToolStripItem item in Items)
                {
                    ySummation += item.Size.Height;
                    if (Items.IndexOf(hoveredItem) == Items.IndexOf(item))
                    {
                        break;
                    }
                }

                // A gap larger than half the item height means the pointer is in the upper half.
                // With items 22 high and the second one hovered, ySummation is 44. Y = 30 gives 14
                // > 11, so offset becomes 22 and the line moves to the item's top. Y = 40 gives 4,
                // so offset stays 0 and the line stays at the lower edge.
                if (ySummation - yTopRemainder > (itemHeight / 2))
                {
                    offset = itemHeight;
                }

                // The pen and the Graphics are both disposed when the block ends, so each
                // drag-over event creates and frees its own pair.
                using (Pen myPen  = new Pen(System.Drawing.Color.Blue, 3))
                using (Graphics graphics = CreateGraphics())
                {
                    // Writes a trace line to the console on every drag-over event.
                    Console.WriteLine(string.Format("i= {0} Y={1} ySummation={2} offset={3} itemHeight={4} {5} {6}", hoveredIndex, clientPoint.Y, ySummation, offset, itemHeight, hoveredItem is Separator, hoveredItem.Name));
                    graphics.DrawLine(myPen, hoveredItem.ContentRectangle.Left, hoveredItem.ContentRectangle.Top + ySummation - offset, hoveredItem.ContentRectangle.Right, hoveredItem.ContentRectangle.Top + ySummation - offset);
                }
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Resets the strip to an empty, unsaved menu. Because ID becomes empty, the next Write
        /// generates a fresh guid.
        /// </summary>
        public void New()
        {
            Shortcut.Menu = "";
            Shortcut.GUID = "";
            Caption = "";
            Dirty = false;
            Columns = 1;
            Items.Clear();
            ID = "";
        }

        public void Deselect()
        {
            // Restores the default background that Add gives new items.
            foreach (ToolStripItem item in Items)
            {
                item.BackColor = System.Drawing.SystemColors.Control;
            }
        }

        /// <summary>
        /// Returns the index from Items.Add and marks the menu as changed; the click handler is not
        /// attached here.
        /// </summary>
        public int Add(ToolStripItem item)
        {
            int position = Items.Add(item);
            Dirty = true;
            item.BackColor = System.Drawing.SystemColors.Control;

            return position;
        }

        /// <summary>
        /// Unlike Add, this does not reset the item's background colour.
        /// </summary>
        public void Insert(int index, ToolStripItem item)
        {
            Items.Insert(index, item);
            Dirty = true;
        }

        /// <summary>
        /// XPersist.init runs before any document access. The xpath is evaluated against the first
        /// node of x's nodeset, and the shortcut is read only when the path does not contain
        /// "resources".
        /// </summary>
        public void Read(string url, XmlObject x, string xpath)
        {
            try
            {
                XPersist.init();
                Parse(url, ((IXMLDOMNodeList)x.nodeset).get_item(0).selectSingleNode(xpath));
                if (!xpath.Contains("resources"))
                {
                    Shortcut.Read(x, xpath);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// With create true, the stored menu is deleted first and its ID is reused. With create
        /// false nothing is removed and a new guid is generated, so the menu is stored as an
        /// additional entry.
        /// </summary>
        public void Write(string url, bool create)
        {
            try
            {
                XPersist.init();
                XPersist.setup(XPersist.Login);

                //delete old
                if (create)
                    Delete();

                IXMLDOMNode mainNode = XPersist.doc.createNode(DOMNodeType.NODE_ELEMENT, "menu", "");

                //add guid
                IXMLDOMAttribute attribute = XPersist.doc.createAttribute("guid");
                // For example, create true with ID "abc" keeps "abc"; create false, or an empty
                // ID, produces the fixed prefix followed by a new UID from XPersist.Login.
                attribute.text = (create && ID != null && ID != "") ? ID : string.Format("com.belbevel.Menu.{0}", XPersist.Login.GenerateUID());
                mainNode.attributes.setNamedItem(attribute);
                // ID takes the stored guid so that Shortcut.Menu and any later Delete refer to
                // this saved node.
                ID = attribute.text;

                // ToXML appends columnCount, shareWithOthers and content as children of mainNode,
                // and mainNode is then attached under diagAppUI.
                IXMLDOMNode node = ToXML(XPersist.doc, mainNode, create);
                ((IXMLDOMNodeList)XPersist.Login.nodeset).get_item(0).selectSingleNode("settings/synapse/diagnosticApp/diagAppUI").appendChild(node);
                
                XPersist.Commit(XPersist.Login.GetTransaction());

                // The shortcut is written only after the menu commit, and it points at the guid
                // just saved.
                Shortcut.Menu = ID;
                Shortcut.Write(XPersist.Accelerators);
                Dirty = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Nothing happens when ID is empty. The shortcut is only looked for after the menu node is
        /// found, and the commit runs only in that case.
        /// </summary>
        public void Delete()
        {
            try
            {
                if (ID != null && ID != "")
                {
                    IXMLDOMNode root = ((IXMLDOMNodeList)XPersist.Login.nodeset).get_item(0).selectSingleNode("settings/synapse/diagnosticApp/diagAppUI");
                    // The menu node is found by its guid attribute among the direct menu children
                    // of diagAppUI.
                    IXMLDOMNode node = ((IXMLDOMNodeList)XPersist.Login.nodeset).get_item(0).selectSingleNode(string.Format("settings/synapse/diagnosticApp/diagAppUI/menu[@guid='{0}']", ID));
                    if (node != null)
                    {
                       
                        root.removeChild(node);
                        if (Shortcut.GUID != null && Shortcut.GUID != "")
                        {
                            // The shortcut is looked up as a direct child of the same diagAppUI
                            // root, which is why it is removed through root.
                            IXMLDOMNode shortcutNode = ((IXMLDOMNodeList)XPersist.Login.nodeset).get_item(0).selectSingleNode(string.Format("settings/synapse/diagnosticApp/diagAppUI/shortcut[@guid='{0}']", Shortcut.GUID));
                            if (shortcutNode != null)
                            {
                                root.removeChild(shortcutNode);
                            }
                        }

                        XPersist.Commit(XPersist.Login.GetTransaction());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }        

        public void Parse(string url, IXMLDOMNode node)
        {
            try
            {
                // Items are cleared first, so Parse replaces the whole menu instead of merging
                // into it.
                this.Items.Clear();
                // The node may be the menu element itself or its parent; when neither applies, the
                // fallback branch below handles it.
                IXMLDOMNode menuNode = node.nodeName == "menu" ? node : node.selectSingleNode("menu");

                // When the node is neither a menu nor holds one, the node is treated as a plain
                // list of command and submenu elements. Any other child names are ignored.
                if (menuNode == null)
                {
                    foreach (IXMLDOMNode item in node.childNodes)
                    {
                        switch (item.nodeName.ToLower())
                        {
                            case "command":
                                MenuItem menuItem = new MenuItem();
                                menuItem.Parse(item);
                                Items.Add(menuItem);
                                // The click handler is attached only when one was set earlier
                                // through SetClickEventHandler.
                                if (clickHandler != null)
                                {
                                    menuItem.Click += clickHandler;
                                }

                                break;
                            case "submenu":
                                MenuItem subItem = new MenuItem();
                                // Submenus also pass the handler down to their own children, before
                                // Parse builds them.
                                subItem.SetClickEventHandler(clickHandler);
                                subItem.Parse(item);
                                Items.Add(subItem);
                                if (clickHandler != null)
                                {
                                    subItem.Click += clickHandler;
                                }

                                break;
                        }
                    }
                }
                else
                {
                    // A menu without a guid attribute gets an empty ID, so a later Write generates
                    // a new guid for it.
                    ID = (menuNode.attributes.getNamedItem("guid") == null) ? "" : menuNode.attributes.getNamedItem("guid").text;
                    // One XmlObjectClass is reused for all items, and its nodeset is replaced on
                    // each resolve.
                    IXmlObject doc = new XmlObjectClass();

                    //load content nodes
                    foreach (IXMLDOMNode child in menuNode.childNodes)
                    {
                        switch (child.nodeName.ToLower())
                        {
                            case "columncount":
                                int columns = 1;
                                // TryParse sets its out value to 0 on failure, so a non-numeric
                                // columnCount leaves Columns at 0, not 1.
                                int.TryParse(child.text, out columns);
                                Columns = columns;
                                break;
                            case "sharewithothers":
                                bool shared = false;
                                // Any text other than true or false, in any casing, leaves Shared
                                // false.
                                bool.TryParse(child.text, out shared);
                                Shared = shared;
                                break;
                            case "content":
                                ContentGUID = (child.attributes.getNamedItem("guid") == null) ? "" : child.attributes.getNamedItem("guid").text;
                                foreach (IXMLDOMNode contentNode in child.childNodes)
                                {
                                    switch (contentNode.nodeName.ToLower())
                                    {
                                        case "name":
                                            Caption = contentNode.text;
                                            this.Text = contentNode.text;
                                            break;
                                        case "item":
                                            int position = 0;
                                            // Each item element must have a guid attribute;
                                            // without one, the .text access throws and Parse
                                            // fails.
                                            string guid = contentNode.attributes.getNamedItem("guid").text;
                                            IXMLDOMNode pos = contentNode.selectSingleNode("pos");
                                            if (pos != null)
                                                int.TryParse(pos.text, out position);

                                            IXMLDOMNode command = contentNode.selectSingleNode("command");
                                            IXMLDOMNode subMenu = contentNode.selectSingleNode("submenu");

                                            if (command != null)
                                            {
                                                // The command element is resolved through the
                                                // document cache, and only the first node of the
                                                // result is parsed into the item.
                                                doc.nodeset = XPersist.DocCache.Resolve(command);
                                                IXMLDOMNode singleCommand = ((IXMLDOMNodeList)doc.nodeset).get_item(0);
                                                MenuItem item = new MenuItem();
                                                item.Parse(singleCommand);
                                                item.GUID = guid;
                                                item.Position = position;
                                                this.Items.Add(item);
                                                if (clickHandler != null)
                                                {
                                                    item.Click += clickHandler;
                                                }
                                            }
                                            else if (subMenu != null)
                                            {
                                                doc.nodeset = XPersist.DocCache.Resolve(subMenu);
                                                IXMLDOMNode singleMenu = ((IXMLDOMNodeList)doc.nodeset).get_item(0);
                                                MenuItem item = new MenuItem();
                                                // The handler is passed down before Parse builds the submenu's own items.
                                                item.SetClickEventHandler(clickHandler);
                                                item.Parse(singleMenu);
                                                item.GUID = guid;
                                                item.Position = position;
                                                this.Items.Add(item);
                                                if (clickHandler != null)
                                                {
                                                    item.Click += clickHandler;
                                                }
                                            }
                                            else
                                            {
                                                // An item with neither a command nor a submenu child
                                                // is loaded as a separator.
                                                Separator item = new Separator();
                                                // Separators store the guid in ID, while menu items
                                                // store it in GUID.
                                                item.ID = guid;
                                                item.Position = position;
                                                this.Items.Add(item);
                                                if (clickHandler != null)
                                                {
                                                    item.Click += clickHandler;
                                                }
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Adds the settings and content elements as children of parent and returns parent itself,
        /// not a new node.
        /// </summary>
        public IXMLDOMNode ToXML(FreeThreadedDOMDocument60 doc, IXMLDOMNode parent, bool create)
        {
            try
            {

                IXMLDOMAttribute attribute = doc.createAttribute("guid");

                IXMLDOMNode columnNode = doc.createNode(DOMNodeType.NODE_ELEMENT, "columnCount", "");
                columnNode.text = Columns.ToString();
                parent.appendChild(columnNode);
                
                IXMLDOMNode sharedNode = doc.createNode(DOMNodeType.NODE_ELEMENT, "shareWithOthers", "");
                // Booleans are written in lower case, matching what Parse reads back with
                // bool.TryParse.
                sharedNode.text = Shared.ToString().ToLower();
                parent.appendChild(sharedNode);

                IXMLDOMNode contentNode = doc.createNode(DOMNodeType.NODE_ELEMENT, "content", "");
                parent.appendChild(contentNode);
                IXMLDOMNode nameNode = doc.createNode(DOMNodeType.NODE_ELEMENT, "name", "");
                nameNode.text = Caption;
                contentNode.appendChild(nameNode);

                for (int i = 0; i < Items.Count; i++)
                {
                    attribute = doc.createAttribute("guid");
                    // With create true, an item keeps its existing GUID; otherwise, or when the
                    // GUID is empty, it gets a new UID.
                    attribute.text = (create && ((ICustomizeItem) Items[i]).GUID != null && ((ICustomizeItem) Items[i]).GUID != "") ? ((ICustomizeItem) Items[i]).GUID : XPersist.Login.GenerateUID();
                    
                    if (Items[i] is Separator)
                    {
                        // The node returned by the item's ToXML must contain a pos child, because
                        // its text is overwritten next.
                        IXMLDOMNode currentNode = ((Separator) Items[i]).ToXML(doc, parent);
                        currentNode.attributes.setNamedItem(attribute);

                        // Positions are renumbered from the current display order, for example 0,
                        // 1, 2, and the stored Position values are not used. An item that is
                        // neither a Separator nor a MenuItem is skipped but still takes up its
                        // index.
                        currentNode.selectSingleNode("pos").text = string.Format("{0}", i);

                        contentNode.appendChild(currentNode);
                    }
                    else if (Items[i] is MenuItem)
                    {
                        IXMLDOMNode currentNode = ((MenuItem) Items[i]).ToXML(doc, parent);
                        currentNode.attributes.setNamedItem(attribute);

                        currentNode.selectSingleNode("pos").text = string.Format("{0}", i);

                        contentNode.appendChild(currentNode);
                    }
                }

                return parent;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string ToJSON(){
            return "";
        }

        /// <summary>
        /// Returns Caption, so the menu shows up by its caption wherever it is listed as text.
        /// </summary>
        public override string ToString(){
            return Caption;
        }

        /// <summary>
        /// The base OnMove is not called, so handlers attached to this strip's Move event are not
        /// raised.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            
        }
    }
}
