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
            using (new TempStore())
            {
                Localize.Initialize("Workstation");
                foreach (IXMLDOMNode culture in ((IXMLDOMNodeList)XPersist.Factory.nodeset)[0].selectNodes("factorySettings/synapse/i18n/availableCulture"))
                    new Lorne.Culture().Parse(culture);
                var menu = new Lorne.ContextMenuStrip();
                menu.Read(XPersist.URL, XPersist.Menu, "settings/synapse/diagnosticApp/diagAppUI/menu[@guid='com.belbevel.Menu.alice1']");

                Assert.Equal("Reading", menu.Caption);
                Assert.Equal(new[] { "Zoom In", "Zoom Out", "Pan", "-", "Measure", "Reset" }, menu.Items.Cast<ToolStripItem>().Select(Label));
                Assert.Equal(new[] { "Length", "-", "Angle" }, ((ToolStripMenuItem)menu.Items[4]).DropDownItems.Cast<ToolStripItem>().Select(Label));
                Assert.NotNull(menu.Items[0].Image);
            }
        }

        private static string Label(ToolStripItem item) => item is Lorne.Separator ? "-" : item.Text;
    }
}
