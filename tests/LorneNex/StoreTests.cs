/*
 * Runs LorneNex classes against a fresh copy of the sample store and checks what they persist.
 * xUnit makes a new instance for each test, so each test gets its own TempStore and Dispose
 * deletes that copy afterwards. Most tests read menus, shortcuts, modalities or settings through
 * the XPersist.Menu view and change them. They write to XPersist.Accelerators, XPersist.Settings
 * or XPersist.Menu, commit that document's transaction where the test does so, and read again to
 * see what was kept.
 */
using System;
using System.Linq;
using Customize.Common;
using LorneNex;
using MSXML2;
using Xunit;
using ListBox = LorneNex.ListBox;

namespace Tests.LorneNex
{
    /// LorneNex's own classes on a temporary store, called as CustomizeModel calls them.
    public class StoreTests : IDisposable
    {
        /// <summary>
        /// Root of the user UI section in the menu document; menus, shortcuts and settings are all
        /// looked up under it.
        /// </summary>
        private const string Ui = "settings/synapse/diagnosticApp/diagAppUI";
        /// <summary>
        /// The field initializer runs before the constructor body, so XPersist already points at
        /// the copy when the constructor reads XPersist.Factory.
        /// </summary>
        private readonly TempStore store = new TempStore();

        public StoreTests()
        {
            Localize.Initialize("Workstation");
            // Every availableCulture node under the factory settings is parsed before any test,
            // ahead of the culture and shortcut checks.
            foreach (IXMLDOMNode node in ((IXMLDOMNodeList)XPersist.Factory.nodeset)[0].selectNodes("factorySettings/synapse/i18n/availableCulture"))
                new Culture().Parse(node);
        }

        /// <summary>
        /// xUnit calls this after each test, removing that test's copied folder.
        /// </summary>
        public void Dispose() => store.Dispose();

        private static ListBox ReadMenu(string guid)
        {
            var menu = new ListBox(true);
            // The guid sits inside single quotes in the XPath, so it must match the menu's guid
            // attribute exactly.
            menu.Read(XPersist.Menu, $"{Ui}/menu[@guid='{guid}']", false);
            return menu;
        }

        /// <summary>
        /// Turns a menu into one comparable string, e.g. "ZoomIn:Zoom In,-,Reset:Reset", with
        /// separators shown as "-".
        /// </summary>
        private static string Items(ListBox menu) =>
            string.Join(",", menu.Items.Cast<ICustomizeItem>().Select(i => i is Separator ? "-" : $"{i.ID}:{i.Name}"));

        /// <summary>
        /// Reads alice1, changes its columns, caption, one item and one modality, writes it, and
        /// checks a fresh read; then writes alice2 unchanged and checks that its Default flag
        /// survives.
        /// </summary>
        [Fact]
        public void ListBoxReadsASavedMenuAndAFreshReadSeesItsChange()
        {
            ListBox menu = ReadMenu("com.belbevel.Menu.alice1");
            Assert.Equal("Reading", menu.Caption);
            Assert.Equal("ZoomIn:Zoom In,ZoomOut:Zoom Out,Pan:Pan,-,MeasureMenu:Measure,Reset:Reset", Items(menu));
            // Index 4 is MeasureMenu, counted after the separator at index 3.
            Assert.True(((MenuItem)menu.Items[4]).IsPopup());
            // Positions run 0 to 5 in list order, with the separator counted.
            Assert.Equal(Enumerable.Range(0, 6), menu.Items.Cast<ICustomizeItem>().Select(i => i.Position));
            Assert.Equal((1, false, false, "Ctrl+F2"), (menu.Columns, menu.Shared, menu.Default, menu.Shortcut.Accelerator.DisplayName));
            Assert.Equal(new[] { "CT", "MR" }, menu.Modality.Select(m => m.Code));

            menu.Columns = 3;
            menu.Caption = "Reading 2";
            // Index 3 is the separator, so the reread list loses its "-" and nothing else.
            menu.RemoveItem((System.Windows.Forms.ToolStripItem)menu.Items[3]);
            menu.Modality.RemoveAt(0);
            // No Commit call follows, yet the fresh read below sees every change.
            menu.Write();

            ListBox again = ReadMenu("com.belbevel.Menu.alice1");
            Assert.Equal("ZoomIn:Zoom In,ZoomOut:Zoom Out,Pan:Pan,MeasureMenu:Measure,Reset:Reset", Items(again));
            // The shortcut was not touched and still reads as Ctrl+F2 after the write.
            Assert.Equal(("Reading 2", 3, "Ctrl+F2"), (again.Caption, again.Columns, again.Shortcut.Accelerator.DisplayName));
            Assert.Equal(new[] { "MR" }, again.Modality.Select(m => m.Code));

            ListBox shared = ReadMenu("com.belbevel.Menu.alice2");
            Assert.Equal(("Quick Tools", 2, true, true), (shared.Caption, shared.Columns, shared.Shared, shared.Default));
            shared.Write();
            Assert.True(ReadMenu("com.belbevel.Menu.alice2").Default);
        }

        /// Tool items are added and inserted as commands are, and take their stored shortcuts.
        [Fact]
        public void ToolItemsGoIntoAMenuAndReadTheirShortcuts()
        {
            var menu = new ListBox(true);
            menu.New();
            ToolItem a = new ToolItem { GUID = "tool-a", displayText = "A" }, b = new ToolItem { GUID = "tool-b", displayText = "B" };
            menu.AddItem(a);
            // Inserting at 0 puts b ahead of the already added a, giving "tool-b:B,tool-a:A".
            menu.InsertItem(0, b);
            Assert.Equal("tool-b:B,tool-a:A", Items(menu));
            // The flags run Ctrl, Alt, Shift, so true, false, false on F7 gives Ctrl+F7. The
            // shortcut is keyed by enterprise.xml#tool-a.
            new Shortcut { Tool = "enterprise.xml#tool-a", Accelerator = new Accelerator("vkF7", "com.belbevel.Key.vkF7", "F7", true, false, false) }.Write(XPersist.Accelerators);
            // The accelerator is committed before ReadShorcuts looks it up through XPersist.Menu.
            XPersist.Commit(XPersist.Accelerators.GetTransaction());
            menu.ReadShorcuts(XPersist.Menu, Ui);
            // b has no stored shortcut, so its name is empty, like a default Accelerator.
            Assert.Equal(("Ctrl+F7", ""), (a.Shortcut.Accelerator.DisplayName, b.Shortcut.Accelerator.DisplayName));
        }

        /// The command list can be read again, and lists a hidden command with a shortcut once.
        [Fact]
        public void CommandsAreReadAgain()
        {
            var commands = new ListBox(true);
            commands.Read(XPersist.AppByCode, "resources", true);
            // Reading into the same ListBox a second time must not duplicate entries.
            commands.Read(XPersist.AppByCode, "resources", true);
            commands.ReadShorcuts(XPersist.Menu, Ui);
            Assert.Single(commands.Items.Cast<ICustomizeItem>(), i => i.Name == "Print");
        }

        [Fact]
        public void SettingsReadFactoryThenUserAndWriteBack()
        {
            var settings = new Settings();
            settings.Read(XPersist.Factory, "factorySettings/synapse/diagnosticApp/diagAppUI");
            Assert.Equal((10, 5, false, 8), (settings.RecentlyUsed, settings.FrequentlyUsed, settings.Redundancy, settings.FontSize));
            // The user section is read over the same object and replaces the factory values, e.g.
            // RecentlyUsed goes from 10 to 8.
            settings.Read(XPersist.Menu, Ui);
            Assert.Equal((8, 4, true, 10), (settings.RecentlyUsed, settings.FrequentlyUsed, settings.Redundancy, settings.FontSize));

            settings.FontSize = 12;
            settings.Redundancy = false;
            settings.Write(XPersist.Settings);
            // The write went to XPersist.Settings. XPersist.Menu is refreshed before the reread
            // through it, which keeps the untouched 8 and 4.
            XPersist.Menu.Refresh();
            var read = new Settings();
            read.Read(XPersist.Menu, Ui);
            Assert.Equal((8, 4, false, 12), (read.RecentlyUsed, read.FrequentlyUsed, read.Redundancy, read.FontSize));
        }

        [Fact]
        public void ShortcutAndModalityWriteReadBackAndDelete()
        {
            const string pan = "appByCode.xml#cmd-pan";
            // Flags true, false, true give Ctrl+Shift+F7.
            new Shortcut { Command = pan, Accelerator = new Accelerator("vkF7", "com.belbevel.Key.vkF7", "F7", true, false, true) }.Write(XPersist.Accelerators);
            XPersist.Commit(XPersist.Accelerators.GetTransaction());
            var read = new Shortcut { Command = pan };
            read.Read(XPersist.Menu, Ui);
            // The command reference resolves to ID Pan, and the culture comes out as
            // culture-en-US.
            Assert.Equal(("Pan", "Ctrl+Shift+F7", "culture-en-US"), (read.ID, read.Accelerator.DisplayName, read.Culture.Xref));
            read.Delete(XPersist.Accelerators);
            XPersist.Commit(XPersist.Accelerators.GetTransaction());
            var gone = new Shortcut { Command = pan };
            gone.Read(XPersist.Menu, Ui);
            // After the delete is committed, no shortcut is found and GUID reads as empty.
            Assert.Equal("", gone.GUID);

            // A modality keeps one menu: giving CT to alice2 takes it from alice1.
            new Modality { GUID = "sop-ct", Menu = "com.belbevel.Menu.alice2" }.Write(XPersist.Menu);
            XPersist.Commit(XPersist.Menu.GetTransaction());
            Assert.Equal(new[] { "CT" }, Modality.Read(XPersist.Menu, "com.belbevel.Menu.alice2").Select(m => m.Code));
            Assert.Equal(new[] { "MR" }, Modality.Read(XPersist.Menu, "com.belbevel.Menu.alice1").Select(m => m.Code));
            Modality.Delete(XPersist.Menu, "com.belbevel.Menu.alice2");
            XPersist.Commit(XPersist.Menu.GetTransaction());
            Assert.Empty(Modality.Read(XPersist.Menu, "com.belbevel.Menu.alice2"));

            // Without a GUID every group of the menu goes.
            new Modality { GUID = "sop-ct", Menu = "com.belbevel.Menu.alice1" }.Write(XPersist.Menu);
            // Both writes share one commit, and the read after it is empty, so this GUID-less
            // write also removed the sop-ct just added.
            new Modality { Menu = "com.belbevel.Menu.alice1" }.Write(XPersist.Menu);
            XPersist.Commit(XPersist.Menu.GetTransaction());
            Assert.Empty(Modality.Read(XPersist.Menu, "com.belbevel.Menu.alice1"));
        }

        [Fact]
        public void ToolItemWrittenToXmlParsesBackWithItsValues()
        {
            var tool = new ToolItem { GUID = "tool-notes", displayText = "Notes", scriptName = "notes.js", displayFolder = "Tools", accessControl = "all", showMenu = "y", urlName = "notes.html" };
            var back = new ToolItem();
            // Round trip: ToXML builds a node on XPersist.doc and Parse fills a blank ToolItem
            // from it; the six text fields are compared, GUID is not.
            back.Parse(tool.ToXML(XPersist.doc, null));
            Assert.Equal(("Notes", "notes.js", "Tools", "all", "y", "notes.html"),
                (back.displayText, back.scriptName, back.displayFolder, back.accessControl, back.showMenu, back.urlName));
        }

        [Fact]
        public void CultureResolvesThroughItsXrefAndAcceleratorShowsItsName()
        {
            var culture = new Culture();
            // selectSingleNode takes the culture element of the first shortcut under the UI
            // section.
            culture.Parse(((IXMLDOMNodeList)XPersist.Menu.nodeset)[0].selectSingleNode($"{Ui}/shortcut/culture"));
            Assert.Equal(("en-US", "English (United States)", "culture-en-US"), (culture.Code, culture.Name, culture.Xref));
            // A code that is not listed still yields culture-en-US.
            Assert.Equal("culture-en-US", Culture.GetCulture("xx-XX").Xref);

            // With all three flags set, the modifiers come in the order Ctrl, Alt, Shift and are
            // followed by the key name F5.
            Assert.Equal("Ctrl+Alt+Shift+F5", new Accelerator("vkF5", "g", "F5", true, true, true).DisplayName);
            Assert.Equal("", new Accelerator().DisplayName);
        }
    }
}
