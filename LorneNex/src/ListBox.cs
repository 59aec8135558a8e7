/*
 * An owner-drawn list box that edits one menu. It holds MenuItem, ToolItem and Separator entries
 * and mirrors each change into an XML menu element (XmlMenu) in the XPersist document. New, Read
 * and Import create or load that element and fill Items. AddItem, InsertItem and RemoveItem change
 * the list and the element together, then renumber the pos children through ReorderItemNodes.
 * Write, Copy, Delete and the shortcut methods save through XPersist transactions. Dragging inside
 * the list runs press, a 250 ms MouseTimer, DoDragDrop, DragOver (which tracks the drop index and
 * auto-scrolls) and finally DragDrop, which moves the entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MSXML2;
using Customize.Common;

using Interop.xpersistLib;

namespace LorneNex
{
    // Override the ListBox Control
    public class ListBox : System.Windows.Forms.ListBox
    {
        /// <summary>
        /// 277 is the Win32 WM_VSCROLL message; SB_LINEUP and SB_LINEDOWN are its wParam codes for
        /// scrolling one line up or down.
        /// </summary>
        const int WM_VSCROLL = 277;
        const int SB_LINEUP = 0;
        const int SB_LINEDOWN = 1;
        /// <summary>
        /// Set by OnDragOver to SB_LINEUP or SB_LINEDOWN and sent as wParam by OnScrollTick, so it
        /// decides which way each scroll tick moves.
        /// </summary>
        private int scrollDirection;

        /// <summary>
        /// Win32 SendMessage, called by OnScrollTick to post WM_VSCROLL to this control's own
        /// handle.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(
           IntPtr hWnd,
           int wMsg,
           IntPtr wParam,
           IntPtr lParam);

        /// <summary>
        /// When true, Parse skips submenu entries, AddItem and InsertItem refuse a MenuItem that
        /// has drop-down children, and OnDrawItem greys out factory accelerators.
        /// </summary>
        public bool DisableDropDowns { get; set; }
        /// <summary>
        /// Set when a tracked setter sees a new value or an item is added or removed; Read, New,
        /// Write and Copy reset it.
        /// </summary>
        public bool Dirty { get; set; }
        /// <summary>
        /// Arrow image drawn on popup entries; loaded by LoadResources from an embedded resource.
        /// </summary>
        public Bitmap PopupBitmap { get; set; }
        public Bitmap BackgroundBitmap { get; set; }
        /// <summary>
        /// Tiles the left icon strip of each row; the width of its image fixes where that strip
        /// ends and where drag-cursor text starts.
        /// </summary>
        public TextureBrush BackgroundBrush { get; set; }
        /// <summary>
        /// These three texts are filled by OnSelectedIndexChanged from the selected MenuItem and
        /// set to empty strings for any other selection.
        /// </summary>
        public string IconText { get; set; }
        public string AcceleratorText { get; set; }
        public string ToolTipText { get; set; }
        /// <summary>
        /// The menu element this control edits. The property setters write into it only when it is
        /// non-null, while AddItem, InsertItem, RemoveItem and Write use it directly, so New, Read
        /// or Import must set it first.
        /// </summary>
        public IXMLDOMNode XmlMenu { get; set; }
        /// <summary>
        /// Row under the cursor during a drag, as returned by IndexFromPoint; -1 means the cursor
        /// is below the last row and null means no drag is over the list. OnDrawItem draws the drop
        /// marker from it.
        /// </summary>
        private int? dropReferenceIndex = null;
        /// <summary>
        /// Row pressed by the left button. The timer tick starts the drag from it, OnClick selects
        /// it, and OnDragDrop uses it to correct the target index after removing the moved entry.
        /// </summary>
        private int? dragReferenceIndex = null;
        /// <summary>
        /// Delay between a left press and the start of a drag; OnMouseUp stops it, so a quick click
        /// never starts a drag.
        /// </summary>
        public Timer MouseTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Commands parsed with UseInMenu false, keyed by GUID. ReadShorcuts puts one back into the
        /// list once a shortcut is found for it. Dictionary.Add throws if two such commands share a
        /// GUID.
        /// </summary>
        private Dictionary<string, MenuItem> unusedItems = new Dictionary<string, MenuItem>();

        #region Properties
        /// <summary>
        /// Point size that AddItem, InsertItem and OnDragDrop give to incoming items; this
        /// control's own Font stays fixed at 8 points.
        /// </summary>
        private int fontSize = 8;
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }
        public string FontFamily { get; set; }

        private string caption = "";
        public string Caption
        {
            get { return caption; }
            // The XML name gets the trimmed, translated text, while the field keeps the raw value,
            // so ToString returns the untranslated caption.
            set
            {
                if (XmlMenu != null)
                {
                    IXMLDOMNode name = XmlMenu.selectSingleNode("content/name");
                    name.text = Localize.Translate(value.ToString().Trim(), "");
                }
                caption = value;
            }
        }

        private List<Modality> modality = new List<Modality>();
        /// <summary>
        /// Loaded by Read through Modality.Read; Write deletes the stored set for this GUID and
        /// writes each entry again.
        /// </summary>
        public List<Modality> Modality
        {
            get { return modality; }
            set { modality = value; }
        }

        /// <summary>
        /// Shortcut is the menu's own binding; DefaultShortcut is used instead when Default is
        /// true, and Write and Copy give it the right-button xref.
        /// </summary>
        public Shortcut Shortcut { get; set; }
        public Shortcut DefaultShortcut { get; set; }

        private string skin = "";
        public string Skin
        {
            get { return skin; }
            // The xref is stored as FactoryXref, "#", then the name, and Parse keeps only the part
            // after '#': with FactoryXref "F", Skin "blue" is written as "F#blue" and read back as
            // "blue".
            set 
            {
                if (XmlMenu != null)
                {
                    IXMLDOMNode skin = XmlMenu.selectSingleNode("skin");
                    IXMLDOMNode xref = skin.attributes.getNamedItem("xref");
                    xref.text = String.Format("{0}#{1}", XPersist.FactoryXref, value.ToString());
                }
                // Compared before assigning, so Dirty is set only when the value really changes,
                // though the XML write above happens either way.
                if (skin != value)
                    Dirty = true;
                skin = value;
            }
        }

        private string id = "";
        public string GUID
        {
            get { return id; }
            // Written to the guid attribute of XmlMenu; FindItemNode, Delete and Write locate this
            // menu through that value.
            set
            {
                if (XmlMenu != null)
                {
                    IXMLDOMNode guid = XmlMenu.attributes.getNamedItem("guid");
                    guid.text = value.ToString();
                }
                id = value;
            }
        }

        private int columns = 1;
        public int Columns                                                                       
        {
            get { return columns; }
            // Columns, Shared and Default all follow the same pattern: write to XML if present,
            // then flag Dirty only on change.
            set 
            {
                if (XmlMenu != null)
                {
                    IXMLDOMNode columnCount = XmlMenu.selectSingleNode("columnCount");
                    columnCount.text = value.ToString();
                }
                if (columns != value)
                    Dirty = true;
                columns = value;
            }
        }

        private bool shared = false;
        public bool Shared
        {
            get { return shared; }
            set
            {
                if (XmlMenu != null)
                {
                    IXMLDOMNode shareWithOthers = XmlMenu.selectSingleNode("shareWithOthers");
                    // Written as lowercase "true" or "false" to match the text that Parse reads
                    // back with Boolean.TryParse.
                    shareWithOthers.text = value.ToString().ToLower();
                }
                if (shared != value)
                    Dirty = true;
                shared = value;
            }
        }

        private bool _default = false;
        /// <summary>
        /// Not written to XML; it decides whether Write and Copy store Shortcut or DefaultShortcut.
        /// </summary>
        public bool Default { get { return _default; } set { if (_default != value) { Dirty = true;} _default = value; } }
        
        #endregion

        #region " LoadResources() "
        /// <summary>
        /// Loads the popup arrow and the background texture from embedded resources. Both must
        /// exist before any painting, because OnDrawItem and GetDragCursor read
        /// BackgroundBrush.Image without a null check.
        /// </summary>
        private void LoadResources()
        {
            try
            {
                //get a reference to the embedded popup image.
                System.Reflection.Assembly myAssembly = Assembly.GetExecutingAssembly();
                Stream myStream = myAssembly.GetManifestResourceStream("LorneNex.res.images.popup.gif");
                PopupBitmap = new Bitmap(myStream);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            try
            {
                System.Reflection.Assembly myAssembly = Assembly.GetExecutingAssembly();
                Stream myStream = myAssembly.GetManifestResourceStream("LorneNex.res.images.contextmenubackground.gif");
                BackgroundBitmap = new Bitmap(myStream);
                BackgroundBrush = new TextureBrush(BackgroundBitmap);

                Items.Add("");
                Items.Clear();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region " Deselect() "
        /// <summary>
        /// Resets the back colour of every entry; each entry must be a ToolStripItem, or the
        /// foreach cast throws.
        /// </summary>
        public void Deselect()
        {
            foreach (ToolStripItem item in Items)
            {
                item.BackColor = SystemColors.Control;
            }
        }
        #endregion

        #region " ListBox Constructor, Methods and Events "
        /// <summary>
        /// DisableDropDowns is assigned after the chained constructor, which ends by setting it
        /// false, so the value passed here is the one that remains.
        /// </summary>
        public ListBox(bool allowDrop, bool disableDropDowns)
            : this(allowDrop)
        {
            this.DisableDropDowns = disableDropDowns;
        }

        /// <summary>
        /// Property values are assigned through the setters while XmlMenu is still null, so nothing
        /// is written to XML; Dirty is cleared at the end to undo any flag those setters raised.
        /// </summary>
        public ListBox(bool allowDrop)
            : base()
        {
            GUID = "";
            Caption = "menu";
            this.AllowDrop = true;
            Shortcut = new Shortcut();
            Modality = new List<Modality>();
            this.Default = false;
            this.DefaultShortcut = new Shortcut();
            FontFamily = "SansSerif";
            FontSize = 8;
            Columns = 1;
            Shared = false;
            // The earlier AllowDrop = true is overridden here, so the control accepts drops only
            // when allowDrop is true.
            this.AllowDrop = allowDrop;
            this.Dirty = false;

            this.FormattingEnabled = true;
            this.DragEnter += new DragEventHandler(this.OnDragEnter);
            this.DragOver += new DragEventHandler(this.OnDragOver);
            this.DragLeave += new EventHandler(this.OnDragLeave);

            // The scroll timer exists only for drop-enabled lists. DragOver, DragLeave and
            // DragDrop use it, and those events fire only while AllowDrop is true, which the line
            // above made equal to allowDrop.
            if (allowDrop)
            {
                this.components = new System.ComponentModel.Container();
                this.scrollTimer = new System.Windows.Forms.Timer(this.components);
                this.scrollTimer.Tick += new EventHandler(OnScrollTick);
                this.scrollTimer.Enabled = false;
                this.DragDrop += new DragEventHandler(this.OnDragDrop);
            }
 
            this.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);

            this.DisableDropDowns = false;
            // Owner draw plus UserPaint means OnPaint paints every row itself, calling OnDrawItem
            // for each visible one.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            this.Font = new Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, FontStyle.Regular);
            // Row height of 20 is also used by OnDragOver to decide whether the list overflows and
            // needs auto-scroll.
            this.ItemHeight = 20;

            // Must run before any paint, since drawing fills with BackgroundBrush.
            this.LoadResources();

            MouseTimer.Interval = 250;
            MouseTimer.Tick += new System.EventHandler(this.OnMouseTimerTick);
            ItemToolTip = new System.Windows.Forms.ToolTip();
        }

        #region "OnScrollTick(...)"
        /// <summary>
        /// Each tick scrolls one line in scrollDirection; OnDragOver turns the timer on near the
        /// top or bottom edge and off elsewhere.
        /// </summary>
        private void OnScrollTick(Object sender, EventArgs e)
        {
            SendMessage(
                this.Handle,
                WM_VSCROLL,
                (IntPtr)scrollDirection,
                IntPtr.Zero);
        }
        #endregion

        #region " Cursor GetDragCursor(ICustomizeItem item) "
        /// <summary>
        /// Paints a 99 x 16 miniature of the row into a 100 x ItemHeight bitmap and turns it into a
        /// cursor handle. The popup arrow is centred vertically: for a 7 px arrow the top is 16/2 -
        /// 7/2 = 8 - 3 = 5. Text starts 5 px before the end of the background strip.
        /// </summary>
        protected Cursor GetDragCursor(ICustomizeItem item)
        {
            //Create the new bitmap and associated graphics object
            Bitmap cursorBitmap = new Bitmap(100, this.ItemHeight);
            Graphics cursorGraphics = Graphics.FromImage(cursorBitmap);
            int width = 99;
            int height = 16;

            //Draw the item
            Font f = new Font(System.Drawing.FontFamily.GenericSansSerif, 6.25f, FontStyle.Regular);

            cursorGraphics.FillRectangle(Brushes.White, 0, 0, width, height);
            cursorGraphics.FillRectangle(BackgroundBrush, 0, 0, BackgroundBrush.Image.Width - 6, height);
            cursorGraphics.DrawRectangle(Pens.Black, 0, 0, width, height);

            if (item is MenuItem)
            {
                if (((MenuItem)item).DropDownItems.Count > 0 && this.PopupBitmap != null)
                {
                    int popupTop = height / 2 - this.PopupBitmap.Height / 2;
                    cursorGraphics.DrawImage(PopupBitmap, new Point(width - 8, popupTop));
                }
                if (((MenuItem)item).Image != null)
                    cursorGraphics.DrawImage(((MenuItem)item).Image, new Rectangle(new Point(2, 0), new Size(16, 16)));
                cursorGraphics.DrawString(((MenuItem)item).DisplayName, f, Brushes.Black, BackgroundBrush.Image.Width - 5, 4);
            }
            else if (item is Separator)
            {
                // A separator is drawn as two one-pixel lines, dark grey at y = 8 and grey just
                // below it, starting past the icon strip at x = 24.
                Pen pen = new Pen(Color.DarkGray);
                int y = height / 2;
                cursorGraphics.DrawLine(pen, 24, y, width - 4, y);
                pen.Dispose();
                pen = new Pen(Color.Gray);
                cursorGraphics.DrawLine(pen, 24, y + 1, width - 3, y + 1);
                pen.Dispose();
            }
            else if (item is ToolItem)
            {
                if (((ToolItem)item).Image != null)
                    cursorGraphics.DrawImage(((ToolItem)item).Image, new Rectangle(new Point(2, 0), new Size(16, 16)));
                cursorGraphics.DrawString(((ToolItem)item).DisplayName, f, Brushes.Black, BackgroundBrush.Image.Width - 5, 4);
            }
            cursorGraphics.Flush();
            // GetHicon creates a separate icon handle, so the bitmap and graphics objects can be
            // disposed afterwards while the returned cursor still shows the image.
            IntPtr nHandle = cursorBitmap.GetHicon();
            f.Dispose();
            cursorGraphics.Dispose();
            cursorBitmap.Dispose();

            //Return the drag cursor
            return new Cursor(nHandle);
        }
        #endregion

        #region " OnDrawItem(DrawItemEventArgs e) "
        /// <summary>
        /// Draws one row: the background strip, then by entry type a popup arrow at the right, a 16
        /// px icon at x + 4, the name at x + 32 and the accelerator in a column at x + 164. The
        /// empty catch lets any failure, such as an index outside Items, end this row's drawing
        /// without stopping the paint.
        /// </summary>
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            Rectangle rect = e.Bounds;
            try
            {
                e.Graphics.FillRectangle(BackgroundBrush, new Rectangle(0, rect.Top, BackgroundBrush.Image.Width, rect.Height));

                if (Items[e.Index] is MenuItem)
                {
                    MenuItem item = (MenuItem)Items[e.Index];

                    if (item.IsPopup() && PopupBitmap != null)
                    {
                        int popupTop = ItemHeight / 2 - PopupBitmap.Height / 2;
                        e.Graphics.DrawImage(PopupBitmap, new Point(rect.Right - PopupBitmap.Width - 16, rect.Top + popupTop));
                    }
                    if (item.Image != null)
                        e.Graphics.DrawImage(item.Image, new Rectangle(new Point(rect.Left + 4, rect.Top), new Size(16, 16)));
                    // Factory accelerators are greyed only when drop-downs are disabled; otherwise
                    // the row uses the fore colour passed in the event args.
                    SolidBrush brush = item.Shortcut.Accelerator.IsFactory && DisableDropDowns ? new SolidBrush(Color.LightGray) : new SolidBrush(e.ForeColor);
                    e.Graphics.DrawString(item.DisplayName, this.Font, brush, rect.Left + 32, rect.Top + 4);
                    e.Graphics.DrawString(item.Shortcut.Accelerator.DisplayName, this.Font, brush, rect.Left + 164, rect.Top + 4);
                    brush.Dispose();
                }
                else if (Items[e.Index] is Separator)
                {
                    Pen aPen = new Pen(Color.DarkGray);
                    int y = rect.Top + ItemHeight / 2;
                    e.Graphics.DrawLine(aPen, rect.Left + 32 + 4, y, rect.Right - 4, y);
                    aPen.Dispose();
                    aPen = new Pen(Color.Gray);
                    e.Graphics.DrawLine(aPen, rect.Left + 32 + 5, y + 1, rect.Right - 3, y + 1);
                    aPen.Dispose();
                }
                else if (Items[e.Index] is ToolItem)
                {
                    ToolItem item = (ToolItem)Items[e.Index];

                    if (item.Image != null)
                        e.Graphics.DrawImage(item.Image, new Rectangle(new Point(rect.Left + 4, rect.Top), new Size(16, 16)));
                    // Tool entries use white text when selected and blue otherwise, ignoring the
                    // passed fore colour.
                    SolidBrush brush = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? new SolidBrush(Color.White) : new SolidBrush(Color.Blue);
                    e.Graphics.DrawString(item.DisplayName, this.Font, brush, rect.Left + 32, rect.Top + 4);
                    e.Graphics.DrawString(item.Shortcut.Accelerator.DisplayName, this.Font, brush, rect.Left + 164, rect.Top + 4);
                    brush.Dispose();
                }
                // Drop marker: a 3 px line on the top edge of the row under the cursor, or on the
                // bottom edge of the last row when the index is -1. With 3 rows and the cursor
                // below them, the line appears under row 2.
                if (dropReferenceIndex != null)
                {
                    Pen aPen = new Pen(Color.BlueViolet, 3);
                    if (dropReferenceIndex == e.Index)
                    {
                        e.Graphics.DrawLine(aPen, rect.Left, rect.Top, rect.Right, rect.Top);
                    }
                    else if (dropReferenceIndex == -1 && e.Index == Items.Count - 1)
                    {
                        e.Graphics.DrawLine(aPen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
                    }
                    aPen.Dispose();
                }
            }
            catch { }
            base.OnDrawItem(e);
        }
        #endregion

        #region " OnPaint(PaintEventArgs e) "
        /// <summary>
        /// Fills the clip area with BackColor, then draws only rows whose rectangle meets the clip.
        /// A row is passed as Selected when it is selected under the current SelectionMode; in
        /// SelectionMode.None every row is drawn as Default.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Region remainingRegion = new Region(e.ClipRectangle);
            SolidBrush backBrush = new SolidBrush(this.BackColor);
            e.Graphics.FillRegion(backBrush, remainingRegion);
            backBrush.Dispose();

            //Paint the items that intersect the clip rectangle
            if (this.Items.Count > 0)
            {
                for (int index = 0; index < this.Items.Count; index++)
                {
                    Rectangle itemRectangle = this.GetItemRectangle(index);
                    if ((e.ClipRectangle.IntersectsWith(itemRectangle)))
                    {
                        if ((this.SelectionMode == SelectionMode.One && (this.SelectedIndex == index)) || (this.SelectionMode == SelectionMode.MultiSimple && this.SelectedIndices.Contains(index)) || (this.SelectionMode == SelectionMode.MultiExtended && this.SelectedIndices.Contains(index)))
                            this.OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font, itemRectangle, index, DrawItemState.Selected, this.ForeColor, this.BackColor));
                        else
                            this.OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font, itemRectangle, index, DrawItemState.Default, this.ForeColor, this.BackColor));
                        remainingRegion.Complement(itemRectangle);
                    }
                }
            }
            remainingRegion.Dispose();
            base.OnPaint(e);
        }
        #endregion

        #region " OnSelectedIndexChanged(object sender, EventArgs e) "
        /// <summary>
        /// The sender is cast to this ListBox type, so the handler is only meant for this control's
        /// own event or direct calls. Only a selected MenuItem fills the texts; any other entry or
        /// no selection returns all three as empty strings.
        /// </summary>
        public void OnSelectedIndexChanged(object sender, EventArgs e)
        { 
            if(((ListBox)sender).SelectedIndex >= 0 && ((ListBox)sender).SelectedIndex < Items.Count && ((ListBox)sender).Items[((ListBox)sender).SelectedIndex] is ICustomizeItem)
            {
                object item = ((ListBox)sender).Items[((ListBox)sender).SelectedIndex];
                if (item is MenuItem) 
                {
                    this.IconText = ((MenuItem)item).IconURL;
                    this.AcceleratorText = ((MenuItem)item).Shortcut.Accelerator.DisplayName;
                    this.ToolTipText = ((MenuItem)item).Name;
                    return;
                }
            }
            this.IconText = "";
            this.AcceleratorText = "";
            this.ToolTipText = "";
        }
        #endregion

        #region " RemoveItem(System.Windows.Forms.ToolStripItem item) "
        /// <summary>
        /// Removes the entry's XML node, looked up by GUID, and renumbers the pos children, then
        /// removes the first list entry with the same GUID. Dirty is set even when neither was
        /// found.
        /// </summary>
        public void RemoveItem(System.Windows.Forms.ToolStripItem item)
        {
            IXMLDOMNode content = XmlMenu.selectSingleNode("content");
            IXMLDOMNode remove = this.FindItemNode(((ICustomizeItem)item).GUID);
            if (remove != null)
            {
                content.removeChild(remove);
                this.ReorderItemNodes();
            }

            foreach (ICustomizeItem lbItem in Items)
            {
                if (lbItem.GUID == ((ICustomizeItem)item).GUID)
                {
                    Items.Remove(lbItem);
                    // Only the first match is removed, and leaving at once means the loop does not
                    // keep enumerating a collection it has just changed.
                    break;
                }
            }
            Dirty = true;
        }
        #endregion

        #region " AddItem(System.Windows.Forms.ToolStripItem item) "
        /// <summary>
        /// Appends an entry to the end of the list and the XML content and returns its list index,
        /// or -1 when a popup MenuItem is refused because DisableDropDowns is set. An entry already
        /// present is removed first, so re-adding it moves it to the end instead of duplicating it.
        /// </summary>
        public int AddItem(System.Windows.Forms.ToolStripItem item)
        {
            // Gives the item this list's point size while keeping its family and style. A
            // ToolStripMenuItem that is not a ToolItem is cast to MenuItem here, so no other
            // subclass may be passed.
            if (item is ToolStripMenuItem)
            {
                ((ToolStripMenuItem)item).Font = new Font(((ToolStripMenuItem)item).Font.FontFamily, FontSize, ((ToolStripMenuItem)item).Font.Style);
                if (item is ToolItem)
                    ((ToolItem)item).FontSize = this.FontSize;
                else
                    ((MenuItem)item).FontSize = this.FontSize;
                ((ToolStripMenuItem)item).ShortcutKeyDisplayString = ((ICustomizeItem)item).Shortcut.Accelerator.DisplayName;
            }
            if (item is MenuItem && ((MenuItem)item).DropDown.Items.Count > 0 && this.DisableDropDowns)
            {
                return -1;
            }
            this.RemoveItem(item);
            int pos = Items.Add(item);
            IXMLDOMNode content = XmlMenu.selectSingleNode("content");
            // Any node still found for this GUID is dropped before the new one is appended, so
            // content ends with one node per entry.
            IXMLDOMNode remove = this.FindItemNode(((ICustomizeItem)item).GUID);
            if (remove != null)
            {
                content.removeChild(remove);
            }
            remove = ((ICustomizeItem)item).ToXML(XPersist.doc, XmlMenu);
            content.appendChild(remove);
            // The new node is appended at the end, matching Items.Add, so renumbering keeps list
            // order and pos values aligned.
            this.ReorderItemNodes();
            Dirty = true;
            return pos;
        }
        #endregion

        #region " InsertItem(int index, System.Windows.Forms.ToolStripItem item) "
        /// <summary>
        /// Places an entry at index in both the list and the XML content. The removal happens
        /// before the Items.Count checks, so index counts positions in the list without this entry.
        /// Index may be at most Items.Count; a larger value makes Items.Insert throw after the XML
        /// has already been changed.
        /// </summary>
        public void InsertItem(int index, System.Windows.Forms.ToolStripItem item)
        {
            if (item is ToolStripMenuItem)
            {
                ((ToolStripMenuItem)item).Font = new Font(((ToolStripMenuItem)item).Font.FontFamily, FontSize, ((ToolStripMenuItem)item).Font.Style);
                if (item is ToolItem)
                    ((ToolItem)item).FontSize = this.FontSize;
                else
                    ((MenuItem)item).FontSize = this.FontSize;
                ((ToolStripMenuItem)item).ShortcutKeyDisplayString = ((ICustomizeItem)item).Shortcut.Accelerator.DisplayName;
            }
            if (item is MenuItem && ((MenuItem)item).DropDown.Items.Count > 0 && this.DisableDropDowns)
            {
                return;
            }
            IXMLDOMNode content = XmlMenu.selectSingleNode("content");
            this.RemoveItem(item);
            IXMLDOMNode insert = ((ICustomizeItem)item).ToXML(XPersist.doc, XmlMenu);
            if (index >= Items.Count)
            {
                content.appendChild(insert);
            }
            else
            {
                // The new node goes before the node of the entry now at index, which keeps
                // document order matching list order for ReorderItemNodes.
                IXMLDOMNode include = this.FindItemNode(index >= Items.Count ? ((ICustomizeItem)Items[Items.Count-1]).GUID : ((ICustomizeItem)Items[index]).GUID);
                content.insertBefore(insert, include);
            }
            Items.Insert(index, item);
            this.ReorderItemNodes();
            Dirty = true;
        }
        #endregion

        #region " FindItemNode(String guid) "
        private IXMLDOMNode FindItemNode(string guid)
        {
            IXMLDOMNode content = XmlMenu.selectSingleNode("content");
  
            // Look if it's a factory command first.
            IXMLDOMNode factory = XmlMenu.selectSingleNode(String.Format("content/item/command[@xref='{0}']", String.Format("{0}#{1}", XPersist.AppByCodeXref, guid)));
            if (factory == null)
                factory = XmlMenu.selectSingleNode(String.Format("content/item/submenu[@xref='{0}']", String.Format("{0}#{1}", XPersist.AppByCodeXref, guid)));
            if(factory != null)
                return factory.parentNode;

            // Otherwise look for a non-factory node with the same guid.
            return content.selectSingleNode(String.Format("item[@guid='{0}']", guid));
        }
        #endregion

        #region " ReorderItemNodes() "
        /// <summary>
        /// Gives each list entry its index as Position, then gives each XML item its document index
        /// as pos. After removing the middle of three entries, the remaining nodes change from pos
        /// 0 and 2 to 0 and 1. This assumes document order already matches list order.
        /// </summary>
        private void ReorderItemNodes()
        {
            for (int i = 0; i < Items.Count; i++)
                ((ICustomizeItem)Items[i]).Position = i;
            IXMLDOMNodeList items = XmlMenu.selectNodes("content/item");
            for (int i = 0; i < items.length; i++)
            {
                IXMLDOMNode pos = items.get_item(i).selectSingleNode("pos");
                pos.text = String.Format("{0}", i);
            }
        }
        #endregion

        #region " New() "
        /// <summary>
        /// Discards uncommitted changes in the document cache and starts an empty menu. XmlMenu is
        /// cleared first, so the setter calls below do not write into the previous menu's element.
        /// Fields are reset directly and Dirty stays false. A new menu element gets a freshly
        /// generated guid and is serialized with no items, then attached under diagAppUI of the
        /// Menu settings.
        /// </summary>
        public void New()
        {
            XPersist.init();
            XPersist.DocCache.SetTransaction(XPersist.Menu.GetTransaction());
            XPersist.DocCache.Rollback();
            XmlMenu = null;
            skin = "com.belbevel.GwSkin.standardSynapseContextMenu400";
            Shortcut = new Shortcut();
            Modality = new List<Modality>();
            Caption = "";
            Dirty = false;
            columns = 1;
            shared = false;
            _default = false;
            DefaultShortcut = new Shortcut();
            Items.Clear();
            GUID = "";

            XmlMenu = XPersist.doc.createNode(DOMNodeType.NODE_ELEMENT, "menu", "");
            IXMLDOMAttribute uuid = XPersist.doc.createAttribute("guid");
            uuid.text = String.Format("com.belbevel.Menu.{0}", XPersist.Menu.GenerateUID());
            XmlMenu.attributes.setNamedItem(uuid);
            GUID = uuid.text;
            IXMLDOMNode menuNode = ToXML(XPersist.doc, XmlMenu);
            XPersist.Menu.nodeset.get_item(0).selectSingleNode("settings/synapse/diagnosticApp/diagAppUI").appendChild(menuNode);
        }
        #endregion

        #region " Read(XmlObject x, string xpath, bool sort) "
        /// <summary>
        /// Loads the first node matching xpath, either from x or, when dataSourceUrl is given, from
        /// that data source. If nothing matches, it returns and leaves every field as it was. The
        /// items are ordered by name when sort is true, otherwise by their stored pos.
        /// </summary>
        public void Read(Interop.xpersistLib.XmlObject x, string xpath, bool sort, string dataSourceUrl = "")
        {
            try
            {
                XPersist.init();
                XPersist.DocCache.SetTransaction(XPersist.Menu.GetTransaction());
                XPersist.DocCache.Rollback();

                IXMLDOMNodeList nl = null;
                if (!String.IsNullOrEmpty(dataSourceUrl))
                {
                    object url = XPersist.Enterprise.Exec1("getDataSourceFromUrl", dataSourceUrl);
                    nl = (IXMLDOMNodeList)XPersist.Enterprise.Exec3("getSetting", xpath, true, url);
                }
                else
                {
                    nl = x.nodeset.get_item(0).selectNodes(xpath);
                }
                if (nl.get_item(0) == null)
                    return;
                XmlMenu = nl.get_item(0);
                Parse(XmlMenu);
                if (sort)
                    Sort();
                else
                    SortByPos();
                // Default's setter raises Dirty when the value changes, so a menu that was Default
                // before this call, or that receives a default shortcut below, finishes with Dirty
                // true.
                Dirty = false;
                this.Default = false;
                this.DefaultShortcut = new Shortcut();

                // Shortcuts are read only for menus outside the resources and toolsMenuConfig
                // paths. A stored shortcut that names a mouse button is treated as the
                // default-menu binding: it is re-read into DefaultShortcut, and Shortcut is left
                // empty.
                if (!xpath.Contains("resources") && !xpath.Contains("toolsMenuConfig"))
                {
                    Shortcut = new Shortcut();
                    string xref = String.Format("#{0}", this.GUID);
                    this.Shortcut.Menu = xref;
                    this.Shortcut.Read(x, xpath);
                    if (this.Shortcut.MouseButton != "")
                    {
                        Shortcut = new Shortcut();
                        this.Default = true;
                        xref = String.Format("#{0}", this.GUID);
                        this.DefaultShortcut.Menu = xref;
                        this.DefaultShortcut.Read(x, xpath);
                    }
                }
                Modality = LorneNex.Modality.Read(XPersist.Menu, GUID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region " Import(string url, string id) "
        /// <summary>
        /// Replaces this menu with a copy of the shared menu whose guid equals id. It starts from
        /// New, fetches the shared menu list at url, and loads each listed menu by url plus its
        /// xref until the guid matches. If none matches, it throws.
        /// </summary>
        public void Import(string url, string id)
        {
            try
            {
                XPersist.init();

                this.New();
                IXMLDOMNode menu = null;
                IXMLDOMNode list = (IXMLDOMNode)XPersist.DocCache.Query("<query name='sharedMenuList'/>", url);
                IXMLDOMNodeList items = list.selectNodes("item/@xref");
                foreach (IXMLDOMNode item in items)
                {
                    Interop.xpersistLib.XmlObject x = new Interop.xpersistLib.XmlObjectClass();
                    x.xref = String.Format("{0}{1}", url, item.text);
                    menu = x.nodeset.get_item(0);
                    // The comparison is exact and case-sensitive, and a listed menu without a guid
                    // attribute throws here.
                    if (id == menu.attributes.getNamedItem("guid").text)
                    {
                        this.Parse(menu);

                        // The imported menu gets a new GUID and is made unshared, so it does not
                        // collide with the source menu. Parse set the column count and skin only in
                        // the fields, so they are written into the new node here. Its items are then
                        // serialized again with pos set to their list index.
                        GUID = String.Format("com.belbevel.Menu.{0}", XPersist.Login.GenerateUID());
                        this.shared = false;
                        Columns = columns;
                        Skin = skin;
                        IXMLDOMNode content = XmlMenu.selectSingleNode("content");
                        for (int i = 0; i < Items.Count; i++)
                        {
                            IXMLDOMNode xitem = ((ICustomizeItem)Items[i]).ToXML(XPersist.doc, XmlMenu);
                            content.appendChild(xitem);
                            xitem.selectSingleNode("pos").text = String.Format("{0}", i);
                        }

                        // Unlike Read, which uses "#" followed by the GUID, the shortcut's menu
                        // reference is set to the bare GUID here.
                        this.Shortcut.Menu = GUID;
                        this.Dirty = true;
                        return;
                    }
                }
                throw new Exception("An error occurred importing the menu.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region " Write() "
        /// <summary>
        /// Saves the menu in three committed steps: the menu element, its modality entries, then
        /// one shortcut. Delete(true) runs first, so the stored element with this GUID, its
        /// modality and its shortcuts are gone before XmlMenu is attached, leaving one element per
        /// GUID.
        /// </summary>
        public void Write()
        {
            try
            {
                Delete(true);
                XPersist.init();
                XPersist.setup(XPersist.Menu);
                XPersist.Menu.nodeset.get_item(0).selectSingleNode("settings/synapse/diagnosticApp/diagAppUI").appendChild(XmlMenu);
                this.ReorderItemNodes();

                XPersist.Commit(XPersist.Menu.GetTransaction());

                LorneNex.Modality.Delete(XPersist.Menu, GUID);
                foreach (Modality item in Modality)
                {
                    item.Menu = GUID;
                    item.Write(XPersist.Menu);
                }
                XPersist.Commit(XPersist.Menu.GetTransaction());
                // Exactly one binding is written. A normal menu stores Shortcut; a Default menu
                // deletes Shortcut and stores DefaultShortcut with the right-mouse-button xref.
                if (!Default)
                {
                    Shortcut.Menu = GUID;
                    Shortcut.Delete(XPersist.Menu);
                    Shortcut.Write(XPersist.Menu);
                    XPersist.Commit(XPersist.Menu.GetTransaction());
                }
                else
                {
                    Shortcut.Menu = GUID;
                    Shortcut.Delete(XPersist.Menu);
                    DefaultShortcut.Menu = GUID;
                    DefaultShortcut.MouseButton = String.Format("{0}#com.belbevel.MouseButton.vkRButton", XPersist.EnterpriseXref);
                    DefaultShortcut.Delete(XPersist.Menu);
                    DefaultShortcut.Write(XPersist.Menu);
                    XPersist.Commit(XPersist.Menu.GetTransaction());
                }
                Dirty = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region " Copy() "
        /// <summary>
        /// Saves this menu as a new one in the Copy settings with a fresh GUID, writes its shortcut
        /// binding to the Menu settings, and ends by setting XPersist back up on the Menu settings.
        /// </summary>
        public void Copy()
        {
            try
            {
                XPersist.init();
                XPersist.DocCache.SetTransaction(XPersist.Menu.GetTransaction());
                XPersist.DocCache.Rollback();

                XPersist.setup(XPersist.Copy);
                IXMLDOMNode menuNode = XPersist.doc.createNode(DOMNodeType.NODE_ELEMENT, "menu", "");
                IXMLDOMAttribute uuid = XPersist.doc.createAttribute("guid");
                // The copy gets a fresh GUID, written through the setter onto XmlMenu too (detached
                // by the rollback above), so a later Write replaces the copy, not the first menu.
                uuid.text = String.Format("com.belbevel.Menu.{0}", XPersist.Login.GenerateUID());
                GUID = uuid.text;
                menuNode.attributes.setNamedItem(uuid);
                // ToXML fills the new element from the current fields and list, including per-item
                // guid and pos values.
                menuNode = ToXML(XPersist.doc, menuNode);
                XPersist.Copy.nodeset.get_item(0).selectSingleNode("settings/synapse/diagnosticApp/diagAppUI").appendChild(menuNode);
                XPersist.Commit(XPersist.Copy.GetTransaction());

                if (!Default)
                {
                    Shortcut.Menu = GUID;
                    Shortcut.Delete(XPersist.Menu);
                    Shortcut.Write(XPersist.Menu);
                    XPersist.Commit(XPersist.Menu.GetTransaction());
                }
                else
                {
                    DefaultShortcut.Menu = GUID;
                    DefaultShortcut.MouseButton = String.Format("{0}#com.belbevel.MouseButton.vkRButton", XPersist.EnterpriseXref);
                    DefaultShortcut.Delete(XPersist.Menu);
                    DefaultShortcut.Write(XPersist.Menu);
                    XPersist.Commit(XPersist.Menu.GetTransaction());
                }

                XPersist.setup(XPersist.Menu, true);
                Dirty = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region " ReadShorcuts(XmlObject x, string xpath) "
        /// <summary>
        /// Reloads the shortcuts for non-factory entries: commands are matched by AppByCodeXref
        /// plus GUID, tools by EnterpriseXref plus GUID. Paths containing "resources" are skipped,
        /// although the control is still focused and refreshed.
        /// </summary>
        public void ReadShorcuts(XmlObject x, string xpath)
        {
            try
            {
                XPersist.init();

                x.nodeset.get_item(0).selectSingleNode(xpath);
                if (!xpath.Contains("resources"))
                {
                    foreach (Object item in Items)
                    {
                        if (item is MenuItem)
                        {
                            if (!((MenuItem)item).Shortcut.Accelerator.IsFactory)
                            {
                                string command = String.Format("{0}#{1}", XPersist.AppByCodeXref, ((MenuItem)item).GUID);
                                Shortcut s = new Shortcut();
                                s.Command = command;
                                s.Read(x, xpath);
                                ((MenuItem)item).Shortcut = s;
                            }
                        }
                        else if (item is ToolItem)
                        {
                            if (!((ToolItem)item).Shortcut.Accelerator.IsFactory)
                            {
                                string tool = String.Format("{0}#{1}", XPersist.EnterpriseXref, ((ToolItem)item).GUID);
                                Shortcut s = new Shortcut();
                                s.Tool = tool;
                                s.Read(x, xpath);
                                ((ToolItem)item).Shortcut = s;
                            }
                        }
                    }
                    // A hidden command whose shortcut lookup finds an ID is brought back into the
                    // list, and the list is then sorted by name once.
                    bool sort = false;
                    foreach (KeyValuePair<string, MenuItem> item in this.unusedItems)
                    { 
                        string command = String.Format("{0}#{1}", XPersist.AppByCodeXref, item.Key);
                        Shortcut s = new Shortcut();
                        s.Command = command;
                        s.Read(x, xpath);
                        if (!String.IsNullOrEmpty(s.ID) && !this.Items.Contains(item.Value))
                        {
                            item.Value.Shortcut = s;
                            this.Items.Add(item.Value);
                            sort = true;
                        }
                    }
                    if (sort)
                        Sort();
                }
                this.Focus();
                this.Refresh();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region " WriteShortcuts() "
        /// <summary>
        /// Writes a shortcut for each non-factory MenuItem and ToolItem into the Accelerators
        /// settings in one transaction, then returns XPersist to the Menu settings. Commands are
        /// bound with the left mouse button; tools get only their tool xref.
        /// </summary>
        public void WriteShortcuts()
        {
            try
            {
                XPersist.init();
                XPersist.setup(XPersist.Accelerators);
                foreach (Object item in Items)
                {
                    if (item is MenuItem)
                    {
                        if (!((MenuItem)item).Shortcut.Accelerator.IsFactory)
                        {
                            string command = String.Format("{0}#{1}", XPersist.AppByCodeXref, ((MenuItem)item).GUID);
                            ((MenuItem)item).Shortcut.Command = command;
                            ((MenuItem)item).Shortcut.MouseButton = String.Format("{0}#com.belbevel.MouseButton.vkLButton", XPersist.EnterpriseXref);
                            ((MenuItem)item).Shortcut.Write(XPersist.Accelerators);
                        }
                    }
                    else if (item is ToolItem)
                    {
                        if (!((ToolItem)item).Shortcut.Accelerator.IsFactory)
                        {
                            string tool = String.Format("{0}#{1}", XPersist.EnterpriseXref, ((ToolItem)item).GUID);
                            ((ToolItem)item).Shortcut.Tool = tool;
                            ((ToolItem)item).Shortcut.Write(XPersist.Accelerators);
                        }
                    }
                }
                XPersist.Commit(XPersist.Accelerators.GetTransaction());
                XPersist.setup(XPersist.Menu, true);
                this.Focus();
                this.Refresh();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region " DeleteShorcuts() "
        /// <summary>
        /// Deletes the shortcut of each non-factory MenuItem or ToolItem from the Accelerators
        /// settings in one commit, then returns to the Menu settings.
        /// </summary>
        public void DeleteShorcuts()
        {
            try
            {
                XPersist.init();
                XPersist.setup(XPersist.Accelerators);                
                foreach (Object item in Items)
                {
                    if (item is MenuItem || item is ToolItem)
                    {
                        if (!((ICustomizeItem)item).Shortcut.Accelerator.IsFactory)
                        {
                            ((ICustomizeItem)item).Shortcut.Delete(XPersist.Accelerators);
                        }
                    }
                }
                XPersist.Commit(XPersist.Accelerators.GetTransaction());
                XPersist.setup(XPersist.Menu, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region " Delete(bool commit) "
        /// <summary>
        /// Does nothing unless a Menu document exists, GUID is non-empty and a menu element with
        /// that guid is found. It then removes the modality entries, the element itself, both
        /// stored bindings and every shortcut under diagAppUI whose menu xref ends in "#" plus this
        /// GUID. The changes are committed only when commit is true.
        /// </summary>
        public void Delete(bool commit)
        {
            try
            {
                if (XPersist.Menu != null && GUID != null && GUID != "")
                {
                    IXMLDOMNode diagAppUI = XPersist.Menu.nodeset.get_item(0).selectSingleNode("settings/synapse/diagnosticApp/diagAppUI");
                    IXMLDOMNode delete = XPersist.Menu.nodeset.get_item(0).selectSingleNode(String.Format("settings/synapse/diagnosticApp/diagAppUI/menu[@guid='{0}']", GUID));
                    if (delete != null)
                    {
                        LorneNex.Modality.Delete(XPersist.Menu, GUID);
                        diagAppUI.removeChild(delete);
                        if ((DefaultShortcut.GUID != null && DefaultShortcut.GUID != "") && DefaultShortcut != null)
                            DefaultShortcut.Delete(XPersist.Menu);
                        if (Shortcut.GUID != null && Shortcut.GUID != "")
                            Shortcut.Delete(XPersist.Menu);
                        // substring-after takes the text after the first '#', so an xref of "X#G"
                        // matches when GUID is "G".
                        IXMLDOMNodeList deleteShortcuts = XPersist.Menu.nodeset.get_item(0).selectNodes(String.Format("settings/synapse/diagnosticApp/diagAppUI/shortcut[substring-after(menu/@xref,'#')='{0}']", GUID));
                        foreach (IXMLDOMNode item in deleteShortcuts)
                        {
                            diagAppUI.removeChild(item);
                        }
                        if (commit)
                            XPersist.Commit(XPersist.Menu.GetTransaction());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region " Parse(IXMLDOMNode node) "
        /// <summary>
        /// Reads one of two layouts. A toolsMenuList node, or any node whose document holds no menu
        /// element, is read as a flat list of command, toolsMenu and submenu children. Otherwise
        /// the node is read as a menu element with settings and a content list. Only the
        /// toolsMenuList case keeps the current list and appends to it.
        /// </summary>
        public void Parse(IXMLDOMNode node)
        {
            try
            {
                if (node.nodeName != "toolsMenuList")
                {
                    Items.Clear();
                    this.unusedItems.Clear();
                }
                // The "//" searches the whole document from its root, not just below node, so the
                // choice of layout depends on the entire document.
                IXMLDOMNode list = node.selectSingleNode("//menu");
                if (node.nodeName == "toolsMenuList")
                {
                    list = null;
                }
                if (list == null)
                {
                    foreach (IXMLDOMNode item in node.childNodes)
                    {
                        switch (item.nodeName.ToLower())
                        {
                            case "command":
                                {
                                    MenuItem mi = new MenuItem();
                                    mi.Parse(item);
                                    // Commands marked as not used in the menu are held in
                                    // unusedItems rather than shown, so ReadShorcuts can bring
                                    // them back later.
                                    if (mi.UseInMenu)
                                        Items.Add(mi);
                                    else
                                        this.unusedItems.Add(mi.GUID, mi);
                                    if (clickHandler != null)
                                        mi.Click += clickHandler;
                                }
                                break;
                            case "toolsmenu":
                                {
                                    ToolItem ti = new ToolItem();
                                    ti.Parse(item);
                                    // Tool entries are shown unless showMenu is "n" in any letter
                                    // case.
                                    if (ti.showMenu.ToLower() != "n")
                                    {
                                        Items.Add(ti);
                                        if (clickHandler != null)
                                            ti.Click += clickHandler;
                                    }
                                }
                                break;
                            case "submenu":
                                if (!DisableDropDowns)
                                {
                                    MenuItem mi = new MenuItem();
                                    mi.Parse(item);
                                    if (mi.UseInMenu)
                                        Items.Add(mi);
                                    else
                                        this.unusedItems.Add(mi.GUID, mi);
                                    // Submenus also pass the handler on, so their child entries
                                    // can raise the same click event.
                                    if (clickHandler != null)
                                    {
                                        mi.Click += clickHandler;
                                        mi.SetClickEventHandler(clickHandler);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // The GUID setter writes the parsed guid into XmlMenu when it is set, which in
                    // Read is this same node.
                    this.GUID = (node.attributes.getNamedItem("guid") != null ) ? node.attributes.getNamedItem("guid").text : "";
                    Interop.xpersistLib.XmlObject x = new Interop.xpersistLib.XmlObjectClass();

                    foreach (IXMLDOMNode item in node.childNodes)
                    {
                        switch (item.nodeName.ToLower())
                        {
                            // Settings are stored in fields directly, so they are neither written
                            // back to XML nor flagged Dirty. A failed TryParse sets its out value
                            // to 0 or false, so a non-numeric columnCount gives 0 columns, not 1.
                            case "columncount":
                                {
                                    int i = 1;
                                    Int32.TryParse(item.text, out i);
                                    this.columns = i;
                                }
                                break;
                            case "sharewithothers":
                                {
                                    bool b = false;
                                    Boolean.TryParse(item.text, out b);
                                    this.shared = b;
                                }
                                break;
                            case "skin":
                                {
                                    string s = item.attributes.getNamedItem("xref").text;

                                    // The xref must contain '#', or index 1 is out of range;
                                    // "F#blue" gives "blue".
                                    this.skin = s.Split('#')[1];
                                }
                                break;
                            case "content":
                                {
                                    IXMLDOMNode name = item.selectSingleNode("name");
                                    // Setting Caption also writes the translated name into
                                    // XmlMenu's content/name when XmlMenu is set.
                                    Caption = Localize.Translate(name.text, "");
                                    this.Text = Localize.Translate(name.text, "");
                                    // Items are read in ascending numeric pos order. Every item
                                    // needs a pos with integer text, or int.Parse throws, even
                                    // though the loop below tolerates a missing pos.
                                    var query = from menuItem in item.selectNodes("item").Cast<IXMLDOMNode>() orderby int.Parse(menuItem.selectSingleNode("pos").text) ascending select menuItem;
                                    
                                    foreach (IXMLDOMNode menuItem in query)
                                    {
                                        int position = 0;
                                        string guid = menuItem.attributes.getNamedItem("guid").text;

                                        IXMLDOMNode pos = menuItem.selectSingleNode("pos");
                                        if (pos != null)
                                        {
                                            Int32.TryParse(pos.text, out position);
                                        }
                                        IXMLDOMNode command = menuItem.selectSingleNode("command");
                                        IXMLDOMNode submenu = menuItem.selectSingleNode("submenu");
                                        if (command != null)
                                        {
                                            string xref = command.attributes.getNamedItem("xref").text;
                                            // The command reference is resolved through the
                                            // document cache; a reference that does not resolve
                                            // adds nothing.
                                            object xmlMenuItem = XPersist.DocCache.Resolve(command);
                                            if (xmlMenuItem != null)
                                            {
                                                x.nodeset = xmlMenuItem;
                                                IXMLDOMNode cmdMenuItem = x.nodeset.get_item(0);

                                                MenuItem mi = new MenuItem();
                                                mi.Parse(cmdMenuItem);
                                                mi.Position = position;

                                                Items.Add(mi);
                                                if (clickHandler != null)
                                                    mi.Click += clickHandler;
                                            }
                                        }
                                        else if (submenu != null && !DisableDropDowns)
                                        {
                                            string xref = submenu.attributes.getNamedItem("xref").text;
                                            object xmlMenuItem = XPersist.DocCache.Resolve(submenu);
                                            if (xmlMenuItem != null)
                                            {
                                                x.nodeset = xmlMenuItem;
                                                IXMLDOMNode cmdMenuItem = x.nodeset.get_item(0);
                                                MenuItem mi = new MenuItem();
                                                mi.Parse(cmdMenuItem);
                                                mi.Position = position;
                                                // Submenu entries are marked able to pop up.
                                                mi.CanPopup = true;
                                                Items.Add(mi);
                                                if (clickHandler != null)
                                                {
                                                    mi.Click += clickHandler;
                                                    mi.SetClickEventHandler(clickHandler);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Items matched by neither branch above become
                                            // separators that take the item's guid as both ID and
                                            // GUID.
                                            Separator sep = new Separator();
                                            sep.ID = guid;
                                            sep.GUID = guid;
                                            sep.Position = position;
                                            Items.Add(sep);
                                            if (clickHandler != null)
                                                sep.Click += clickHandler;
                                        }
                                    }
                                }
                                break;
                            default:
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
        #endregion

        #region " ToXML(MSXML2.FreeThreadedDOMDocument60 doc, MSXML2.IXMLDOMNode parent) "
        /// <summary>
        /// Appends columnCount, shareWithOthers, skin and content (name and items) to parent and
        /// returns that same node. Each item node gets a newly generated guid attribute and a pos
        /// equal to its list index: for [MenuItem, Separator], pos is 0 and 1. Only Separator and
        /// MenuItem entries produce nodes.
        /// </summary>
        public IXMLDOMNode ToXML(FreeThreadedDOMDocument60 doc, MSXML2.IXMLDOMNode parent)
        {
            try
            {
                IXMLDOMAttribute attribute = doc.createAttribute("guid");
                IXMLDOMNode columnCount = doc.createNode(DOMNodeType.NODE_ELEMENT, "columnCount", "");
                columnCount.text = this.Columns.ToString();
                parent.appendChild(columnCount);

                IXMLDOMNode shareWith = doc.createNode(DOMNodeType.NODE_ELEMENT, "shareWithOthers", "");
                shareWith.text = this.Shared.ToString().ToLower();
                parent.appendChild(shareWith);

                IXMLDOMNode skin = doc.createNode(DOMNodeType.NODE_ELEMENT, "skin", "");
                IXMLDOMAttribute xrefSkin = doc.createAttribute("xref");
                xrefSkin.text = String.Format("{0}#{1}", XPersist.FactoryXref, Skin);
                skin.attributes.setNamedItem(xrefSkin);
                parent.appendChild(skin);

                IXMLDOMNode content = doc.createNode(DOMNodeType.NODE_ELEMENT, "content", "");
                parent.appendChild(content);

                IXMLDOMNode name = doc.createNode(DOMNodeType.NODE_ELEMENT, "name", "");
                name.text = this.Caption;
                content.appendChild(name);

                for (int i = 0; i < Items.Count; i++)
                {
                    attribute = doc.createAttribute("guid");
                    attribute.text = XPersist.Login.GenerateUID();

                    if (Items[i] is Separator)
                    {
                        Separator separator = (Separator)Items[i];
                        IXMLDOMNode xitem = separator.ToXML(doc, parent);
                        xitem.attributes.setNamedItem(attribute);
                        xitem.selectSingleNode("pos").text = String.Format("{0}", i);
                        content.appendChild(xitem);
                    }
                    else if (Items[i] is MenuItem)
                    {
                        MenuItem menuItem = (MenuItem)Items[i];
                        IXMLDOMNode xitem = menuItem.ToXML(doc, parent);
                        xitem.attributes.setNamedItem(attribute);
                        xitem.selectSingleNode("pos").text = String.Format("{0}", i);
                        content.appendChild(xitem);
                    }
                }
                return parent;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region " ToJSON() "
        /// <summary>
        /// Joins each entry's own ToJSON with commas and no trailing comma, then wraps the result
        /// with the menu fields. isPopup is always false. The keys are unquoted, so the result is a
        /// JavaScript object literal, e.g. {guid: "G", name: "N", columnCount: 1, isPopup: false,
        /// commands: [a,b]}.
        /// </summary>
        public String ToJSON()
        {
            string commands = "";
            for (int i = 0; i < Items.Count; i++)
            {
                commands = String.Format("{0}{1}{2}", commands, ((ICustomizeItem)Items[i]).ToJSON(), i < Items.Count - 1 ? "," : "");
            }
            // The doubled braces are String.Format escapes for the literal outer braces.
            return String.Format("{{guid: \"{0}\", name: \"{1}\", columnCount: {2}, isPopup: {3}, commands: [{4}]}}", GUID, Caption, Columns, "false", commands);
        }
        #endregion

        #region " ToString() "
        public override string ToString()
        {
            return Caption;
        }
        #endregion

        #endregion
        #region " DragEvents "

        #region OnDragDrop(object sender, DragEventArgs e)
        /// <summary>
        /// Takes the dragged entry, checking for a MenuItem, then a Separator, then a ToolItem, and
        /// gives menu and tool items this list's font size. When a drop row is known, the entry is
        /// moved or added there; afterwards it is selected and all drag state is reset.
        /// </summary>
        public void OnDragDrop(object sender, DragEventArgs e)
        {
            this.MouseTimer.Stop();
            ICustomizeItem item = (ICustomizeItem)e.Data.GetData(typeof(ICustomizeItem));
            if ((MenuItem)e.Data.GetData(typeof(MenuItem)) != null)
            {
                item = (MenuItem)e.Data.GetData(typeof(MenuItem));
                if (item != null)
                {
                    ((MenuItem)item).Font = new Font(((ToolStripMenuItem)item).Font.FontFamily, FontSize, ((ToolStripMenuItem)item).Font.Style);
                    ((MenuItem)item).FontSize = FontSize;
                }
            }
            else if ((Separator)e.Data.GetData(typeof(Separator)) != null)
            {
                item = (Separator)e.Data.GetData(typeof(Separator));
            }
            else if ((ToolItem)e.Data.GetData(typeof(ToolItem)) != null)
            {
                item = (ToolItem)e.Data.GetData(typeof(ToolItem));
                if (item != null)
                {
                    ((ToolItem)item).Font = new Font(((ToolStripMenuItem)item).Font.FontFamily, FontSize, ((ToolStripMenuItem)item).Font.Style);
                    ((ToolItem)item).FontSize = FontSize;
                }
            }
            if (dropReferenceIndex != null)
            {
                int nIndex = dropReferenceIndex.Value;
                // When the entry is already in the list, it is removed first. Removing it shifts
                // later rows up one, so a target after its old row drops by one: moving row 1 to
                // before row 4 in five rows inserts at 3, ahead of the same neighbour.
                for (int i = 0; i < Items.Count; i++)
                {
                    if (((ICustomizeItem)Items[i]).ID == item.ID)
                    {
                        this.RemoveItem((ToolStripItem)item);
                        if (dragReferenceIndex != null && nIndex > dragReferenceIndex.Value)
                        {
                            nIndex--;
                        }
                        break;
                    }
                }
                // A target of -1 (below the last row) or one past the end appends through AddItem
                // instead.
                if ((nIndex >= 0) && (nIndex < Items.Count))
                {
                    this.InsertItem(nIndex, (ToolStripItem)item);
                }
                else
                {
                    this.AddItem((ToolStripItem)item);
                }
            }

            this.SelectedItem = item;
            OnSelectedIndexChanged(this, new EventArgs());

            this.MouseTimer.Stop();
            dropReferenceIndex = null;
            dragReferenceIndex = null;
            Cursor = Cursors.Arrow;
            scrollTimer.Enabled = false;
            this.Refresh();
        }
        #endregion

        #region " OnGiveFeedback(GiveFeedbackEventArgs gfbevent) "
        /// <summary>
        /// Turning off default cursors keeps the item-shaped cursor set in OnDragEnter on screen
        /// during the drag.
        /// </summary>
        protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
        {
            gfbevent.UseDefaultCursors = false;
        }
        #endregion

        #region " OnDragEnter(object sender, DragEventArgs e) "
        /// <summary>
        /// Accepts a MenuItem, ToolStripItem or Separator only when the allowed effect is exactly
        /// Copy or exactly Move, as with this list's own Copy drags. It then shows Copy with a
        /// cursor drawn from the item; anything else gets Move and the arrow cursor.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            this.MouseTimer.Stop();
            if (e.Data.GetData(typeof(MenuItem)) != null || e.Data.GetData(typeof(ToolStripItem)) != null || e.Data.GetData(typeof(Separator)) != null)
            {
                if (e.AllowedEffect == DragDropEffects.Copy || e.AllowedEffect == DragDropEffects.Move)
                {
                    e.Effect = DragDropEffects.Copy;
                    if (e.Data.GetData(typeof(MenuItem)) != null)
                        Cursor = this.GetDragCursor((MenuItem)e.Data.GetData(typeof(MenuItem)));
                    else if (e.Data.GetData(typeof(Separator)) != null)
                        Cursor = this.GetDragCursor((Separator)e.Data.GetData(typeof(Separator)));
                    else if (e.Data.GetData(typeof(ToolItem)) != null)
                        Cursor = this.GetDragCursor((ToolItem)e.Data.GetData(typeof(ToolItem)));
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                    Cursor = Cursors.Arrow;
                }
            }
            else
            {
                e.Effect = DragDropEffects.Move;
                Cursor = Cursors.Arrow;
            }
        }
        #endregion

        #region " OnDragLeave(object sender, EventArgs e) "
        /// <summary>
        /// Clears the drop marker and stops auto-scroll when the drag leaves, then repaints to
        /// remove the marker.
        /// </summary>
        private void OnDragLeave(object sender, EventArgs e)
        {
            this.MouseTimer.Stop();
            dropReferenceIndex = null;
            Cursor = Cursors.Arrow;
            scrollTimer.Enabled = false;
            this.Refresh();
        }
        #endregion

        #region " OnDragOver(object sender, System.Windows.Forms.DragEventArgs e) "
        /// <summary>
        /// Tracks the row under the cursor for the drop marker and starts auto-scroll within half a
        /// font height of either edge, but only when the rows overflow. With 10 rows of 20 px, a
        /// list up to 200 px tall scrolls; with a 13 px font, the edge zone is 6 px deep.
        /// </summary>
        private void OnDragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.MouseTimer.Stop();
            if (e.Data.GetData(typeof(MenuItem)) != null || e.Data.GetData(typeof(ToolStripItem)) != null || e.Data.GetData(typeof(Separator)) != null || e.Data.GetData(typeof(ToolItem)) != null)
            {
                if (e.AllowedEffect == DragDropEffects.Copy || e.AllowedEffect == DragDropEffects.Move)
                {
                    e.Effect = DragDropEffects.Copy;
                    // Repainting on every move redraws the drop marker; IndexFromPoint below
                    // returns -1 when the point is below the last row.
                    this.Refresh();

                    //Use client coordinates to get mouseover row
                    System.Drawing.Point p = this.PointToClient(new Point(e.X, e.Y));

                    //Scroll only when the items do not fit into the control
                    if (this.Height <= Items.Count * ItemHeight)
                    {
                        if (p.Y <= this.Font.Height / 2)
                        {
                            scrollDirection = SB_LINEUP;
                            scrollTimer.Enabled = true;
                        }
                        else if (p.Y >= this.ClientSize.Height - (this.Font.Height / 2))
                        {
                            scrollDirection = SB_LINEDOWN;
                            scrollTimer.Enabled = true;
                        }
                        else
                        {
                            scrollTimer.Enabled = false;
                        }
                    }
                    //Apply correct drag behavior
                    dropReferenceIndex = this.IndexFromPoint(p);
                }
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }
        #endregion

        #endregion
        #region " MouseEvents "

        #region " OnMouseDown(MouseEventArgs e) "
        /// <summary>
        /// Only a single left click on a real row arms the drag timer; double clicks and other
        /// buttons leave dragReferenceIndex untouched.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int nIndex = this.IndexFromPoint(e.X, e.Y);
            
            if (nIndex >= 0 && nIndex < Items.Count && e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                dragReferenceIndex = nIndex;
                this.MouseTimer.Start();
            }
        }
        #endregion

        #region " OnClick(EventArgs e) "
        /// <summary>
        /// Selects the row recorded on mouse down and updates the texts; the entry is cast to
        /// ToolStripItem.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (dragReferenceIndex != null)
            {
                this.SelectedItem = (ToolStripItem)Items[dragReferenceIndex.Value];
                this.OnSelectedIndexChanged(this, new EventArgs());
            }
        }
        #endregion

        #region " OnMouseUp(MouseEventArgs e) "
        /// <summary>
        /// Releasing the button stops the timer, so a press shorter than 250 ms never starts a
        /// drag.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragReferenceIndex = null;
            Cursor = Cursors.Arrow;
            this.MouseTimer.Stop();
        }
        #endregion

        #region " OnMouseTimerTick(object sender, EventArgs e) "
        /// <summary>
        /// After the press delay, starts a Copy drag of the pressed entry. DoDragDrop does not
        /// return until the drop or cancel is over, and the timer is stopped afterwards so the drag
        /// starts only once.
        /// </summary>
        public void OnMouseTimerTick(object sender, EventArgs e)
        {
            if (dragReferenceIndex != null)
            {
                if (Items[dragReferenceIndex.Value] is MenuItem)
                {
                    this.DoDragDrop((MenuItem)Items[dragReferenceIndex.Value], DragDropEffects.Copy);
                }
                else if (Items[dragReferenceIndex.Value] is Separator)
                {
                    this.DoDragDrop((Separator)Items[dragReferenceIndex.Value], DragDropEffects.Copy);
                }
                else if (Items[dragReferenceIndex.Value] is ToolItem)
                {
                    this.DoDragDrop((ToolItem)Items[dragReferenceIndex.Value], DragDropEffects.Copy);
                }
            }
            this.MouseTimer.Stop();
        }
        #endregion

        #region " OnMouseLeave(EventArgs e) "
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the list-wide tooltip so the last row's text does not linger outside the
            // control.
            this.ItemToolTip.SetToolTip(this, String.Empty);
        }
        #endregion

        #region " OnMouseMove(MouseEventArgs e) "
        /// <summary>
        /// One tooltip covers the whole control, so its text follows the row under the cursor. It
        /// is set only when the text differs, so moves within one row keep the current tip.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = this.IndexFromPoint(this.PointToClient(Cursor.Position));
            if (index >= 0)
            {
                object item = Items[index];
                if (item is ToolStripMenuItem)
                {
                    if (this.ItemToolTip.GetToolTip(this) != ((ToolStripMenuItem)item).ToolTipText)
                    {
                        this.ItemToolTip.AutomaticDelay = 1000;
                        this.ItemToolTip.SetToolTip(this, ((ToolStripMenuItem)item).ToolTipText);
                    }
                }
            }
        }
        #endregion

        #endregion
        #region " Sorting and Syncing "

        #region "Sort()"
        /// <summary>
        /// Runs the base sort, then a bubble sort by Name with string.CompareTo, sweeping from the
        /// end to the start until a pass makes no swap. For [C, A, B], pass one gives [A, C, B],
        /// pass two gives [A, B, C], and pass three ends the loop.
        /// </summary>
        protected override void Sort()
        { 
            base.Sort();
            if (Items.Count > 1)
            {
                bool swapped;
                do
                {
                    int n = Items.Count - 1;
                    swapped = false;

                    while (n > 0)
                    {
                        if (((ICustomizeItem)Items[n]).Name.CompareTo(((ICustomizeItem)Items[n - 1]).Name) < 0)
                        {
                            object temp = Items[n];
                            Items[n] = Items[n - 1];
                            Items[n - 1] = temp;
                            swapped = true;
                        }
                        n--;
                    }
                } while (swapped);
            }
        }

        /// <summary>
        /// The same bubble sort by Position; it swaps only on strictly smaller values, so entries
        /// with equal positions keep their parsed order.
        /// </summary>
        protected void SortByPos()
        {
            if (Items.Count > 1)
            {
                bool swapped;
                do
                {
                    int n = Items.Count - 1;
                    swapped = false;

                    while (n > 0)
                    {
                        if (((ICustomizeItem)Items[n]).Position < ((ICustomizeItem)Items[n - 1]).Position)
                        {
                            object temp = Items[n];
                            Items[n] = Items[n - 1];
                            Items[n - 1] = temp;
                            swapped = true;
                        }
                        n--;
                    }
                } while (swapped);
            }
        }
        #endregion

        #region " SetClickEventHandler(EventHandler clickHandler) "
        /// <summary>
        /// Parse attaches this handler to each entry it creates, so it must be set before Read,
        /// Import or Parse runs; entries parsed earlier do not get it.
        /// </summary>
        protected EventHandler clickHandler;
        private ToolTip ItemToolTip;
        /// <summary>
        /// Stays null when the control was built with allowDrop false.
        /// </summary>
        private Timer scrollTimer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Stores the handler only; entries already in the list are not changed.
        /// </summary>
        public void SetClickEventHandler(EventHandler clickHandler)
        {
            this.clickHandler = clickHandler;
        }
        #endregion

        #endregion
    }
}
