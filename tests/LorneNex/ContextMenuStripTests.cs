using System.Linq;
using System.Windows.Forms;
using Customize.Common;
using MSXML2;
using Xunit;
using Lorne = LorneNex;

namespace Tests.LorneNex
{
    public class ContextMenuStripTests
    {
        /// Reads alice's saved menu "Reading" as the example does: its commands, the separator and
        /// the Measure submenu (saved as `submenu`, as MenuItem.ToXML writes it) with its own items, in order.
        [Fact]
        public void ReadsSavedMenuWithItemsInOrder()
        {
            using (Store())
            {
                var menu = new Lorne.ContextMenuStrip();
                menu.Read(XPersist.URL, XPersist.Menu, "settings/synapse/diagnosticApp/diagAppUI/menu[@guid='com.belbevel.Menu.alice1']");

                Assert.Equal("Reading", menu.Caption);
                Assert.Equal(new[] { "Zoom In", "Zoom Out", "Pan", "-", "Measure", "Reset" }, menu.Items.Cast<ToolStripItem>().Select(Label));
                Assert.Equal(new[] { "Length", "-", "Angle" }, ((ToolStripMenuItem)menu.Items[4]).DropDownItems.Cast<ToolStripItem>().Select(Label));
                Assert.NotNull(menu.Items[0].Image);

                // A node that holds the saved menu gives the same menu.
                menu.Parse(XPersist.URL, ((IXMLDOMNodeList)XPersist.Menu.nodeset)[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI"));
                Assert.Equal(("Reading", 6), (menu.Caption, menu.Items.Count));
            }
        }

        /// The click handler reaches the items of a submenu nested in a submenu.
        [Fact]
        public void ClickOnAnItemOfANestedSubmenuReachesTheHandler()
        {
            using (var store = Store())
            {
                Edit(store, "appByCode.xml", "</resources>", "<submenu guid='sub-tools'><id>Tools</id><useInMenu>true</useInMenu><content><name>Tools</name>"
                    + "<item guid='sub-tools-item0'><pos>0</pos><submenu xref='appByCode.xml#sub-measure'/></item></content></submenu></resources>");
                Edit(store, "users/alice.xml", "appByCode.xml#sub-measure", "appByCode.xml#sub-tools");
                string clicked = null;
                var menu = new Lorne.ContextMenuStrip();
                menu.SetClickEventHandler((s, e) => clicked = ((ToolStripItem)s).Text);
                menu.Read(XPersist.URL, XPersist.Menu, "settings/synapse/diagnosticApp/diagAppUI/menu[@guid='com.belbevel.Menu.alice1']");

                var measure = (ToolStripMenuItem)((ToolStripMenuItem)menu.Items[4]).DropDownItems[0];
                measure.DropDownItems[0].PerformClick();
                Assert.Equal("Length", clicked);
            }
        }

        /// Dropping an item on the lower half of a row puts it after that row; dragging over the empty
        /// space below the last row is harmless.
        [Fact]
        public void DropMovesAnItemAndDragOverEmptySpaceIsHarmless()
        {
            using (Store())
            using (var menu = new Strip())
            {
                menu.Read(XPersist.URL, XPersist.Menu, "settings/synapse/diagnosticApp/diagAppUI/menu[@guid='com.belbevel.Menu.alice1']");
                menu.Show(new System.Drawing.Point(0, 0));
                var reset = (Lorne.MenuItem)menu.Items[5];
                System.Drawing.Rectangle first = menu.Items[0].Bounds;
                menu.Drag(true, new DataObject(reset), first.Left + 5, first.Bottom - 2);
                Assert.Equal(new[] { "Zoom In", "Reset", "Zoom Out", "Pan", "-", "Measure" }, menu.Items.Cast<ToolStripItem>().Select(Label));
                menu.Drag(false, new DataObject(reset), first.Left + 5, menu.Height + 50);
            }
        }

        /// A fresh store with the texts and cultures loaded, as the example loads them.
        private static TempStore Store()
        {
            var store = new TempStore();
            Localize.Initialize("Workstation");
            foreach (IXMLDOMNode culture in ((IXMLDOMNodeList)XPersist.Factory.nodeset)[0].selectNodes("factorySettings/synapse/i18n/availableCulture"))
                new Lorne.Culture().Parse(culture);
            return store;
        }

        private class Strip : Lorne.ContextMenuStrip
        {
            public Strip() : base(new System.ComponentModel.Container()) { }

            public void Drag(bool drop, IDataObject data, int x, int y)
            {
                System.Drawing.Point p = PointToScreen(new System.Drawing.Point(x, y));
                var e = new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.None);
                if (drop) OnDragDrop(e); else OnDragOver(e);
            }
        }

        private static void Edit(TempStore store, string document, string text, string replacement)
        {
            string path = System.IO.Path.Combine(store.Folder, document);
            System.IO.File.WriteAllText(path, System.IO.File.ReadAllText(path).Replace(text, replacement));
            XPersist.AppByCode.Refresh();
            XPersist.Menu.Refresh();
        }

        private static string Label(ToolStripItem item) => item is Lorne.Separator ? "-" : item.Text;
    }
}
