/*
 * Drives the designer through its toolbar and controls as a user would, then reads the login's
 * document under users back with XPath to check what Import, Save, Save As, Delete and Exit wrote.
 * The helpers share the form and model fields, and Restart replaces both, so every control lookup
 * goes through F on the current form. Clicks are followed by Pump, which lets queued events and
 * message boxes run. The harness timer answers each box with h.Answer and records its text in
 * h.Messages, which Refused checks and then clears.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using Customize;
using Customize.Common;
using LorneNex;
using PresentationControls;
using Xunit;
using ListBox = LorneNex.ListBox;

namespace Tests.Designer
{
    /// Import, Save, Save As, Delete and Exit, from the designer's controls down to the user's document.
    public class StoreJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// temporary store and designer.
        /// </summary>
        readonly DesignerHarness h = new DesignerHarness();
        ContextMenuDesigner form;
        CustomizeModel model;
        public StoreJobsTests() { form = h.Form; model = h.Model; }
        /// <summary>
        /// The form is disposed here because after Restart it is no longer the harness's own Form,
        /// which the harness disposes itself.
        /// </summary>
        public void Dispose() { form.Dispose(); h.Dispose(); }
        /// <summary>
        /// Reads a private field of the current form, not of the harness's first one, so the
        /// helpers keep working after Restart.
        /// </summary>
        T F<T>(string name) => h.Field<T>(name, form);
        void Click(string name) { F<ToolStripItem>(name).PerformClick(); h.Pump(); }
        /// <summary>
        /// Opens a stored menu by clicking the Open drop-down entry with exactly that text; First
        /// throws when there is no such entry.
        /// </summary>
        void Open(string menu) { F<ToolStripMenuItem>("toolStripOpenButton").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == menu).PerformClick(); h.Pump(); }
        void Name(string name) => F<TextBox>("contextMenuNameTextBox").Text = name;
        /// <summary>
        /// Selects the command by its display name and presses Add, without pumping, so several
        /// adds can be queued before a save.
        /// </summary>
        void Add(string command)
        {
            var commands = F<ListBox>("allCommandsListBox");
            commands.SelectedItem = commands.Items.Cast<ICustomizeItem>().First(i => i.Name == command);
            F<Button>("addButton").PerformClick();
        }
        /// <summary>
        /// FindStringExact returns -1 when nothing matches, which leaves no shortcut selected.
        /// </summary>
        void Pick(string key) { var c = F<ComboBox>("hotKeyComboBox"); c.SelectedIndex = c.FindStringExact(key); h.Pump(); }
        /// <summary>
        /// Lists the open menu's items by name, showing separators as "-".
        /// </summary>
        string Items() => string.Join(",", model.ContextMenu.Items.Cast<ICustomizeItem>().Select(i => i is Separator ? "-" : i.Name));
        /// <summary>
        /// Joins the name, the column count, the hotkey text and the modality box's string form
        /// with "|", e.g. "Measurements|1|None|" after an import.
        /// </summary>
        string View() => string.Join("|", F<TextBox>("contextMenuNameTextBox").Text, F<ComboBox>("columnsComboBox").Text, F<ComboBox>("hotKeyComboBox").Text, F<CheckBoxComboBox>("modalityComboBox"));
        /// <summary>
        /// Reads the file afresh on each call, so the assertions see only what a save actually
        /// wrote.
        /// </summary>
        string Document => h.Store.Read("users/alice.xml");
        XElement UI() => XDocument.Parse(Document).XPathSelectElement("/Login/settings/synapse/diagnosticApp/diagAppUI");
        XElement Stored(string xpath) => UI().XPathSelectElement(xpath);
        /// <summary>
        /// Builds an XPath union of the menu itself and the shortcut and modality entries that
        /// point back to it through an xref of "#" plus the guid.
        /// </summary>
        string Links(string guid) => $"menu[@guid='{guid}'] | shortcut[menu/@xref='#{guid}'] | modalityDefMenu[menu/@xref='#{guid}']";
        string Linked(string guid) => string.Join("", UI().XPathSelectElements(Links(guid)));
        /// <summary>
        /// For each stored item, this takes the part after '#' of its command or submenu xref, or
        /// "-" when it has neither, e.g. "cmd-pan,cmd-zoom-in,-,cmd-reset".
        /// </summary>
        string Commands(string guid) => string.Join(",", Stored($"menu[@guid='{guid}']").XPathSelectElements("content/item").Select(i => i.XPathSelectElement("command|submenu")?.Attribute("xref").Value.Split('#')[1] ?? "-"));

        string Title(string guid) => Stored($"menu[@guid='{guid}']/content/name").Value;
        /// <summary>
        /// Takes the last dot-separated part of the shortcut's key xref, e.g. "vkF4".
        /// </summary>
        string Key(string guid) => Stored($"shortcut[menu/@xref='#{guid}']/key").Attribute("xref").Value.Split('.').Last();
        /// <summary>
        /// Requires exactly one message containing the translated text, then clears the list so the
        /// next check starts empty.
        /// </summary>
        void Refused(string key) { Assert.Contains(Localize.Translate(key), Assert.Single(h.Messages)); h.Messages.Clear(); }

        /// A new process reads the document from its file again.
        void Restart()
        {
            // Closing the form and refreshing the cached menu document makes the new model read
            // the document from its file, as a new process would.
            form.Close();
            XPersist.Menu.Refresh();
            model = new CustomizeModel();
            form = new ContextMenuDesigner(model);
            form.Show();
            // Pumps under the same condition the harness constructor uses, so the new designer has
            // loaded before the test goes on.
            h.Pump(() => form.Enabled && model.ContextMenu.GUID != "");
        }

        [Fact]
        public void ImportBringsASharedMenuInAndSaveStoresItAsTheUsersOwn()
        {
            var shared = F<ComboBox>("publicContextMenusComboBox");
            Assert.Equal("Quick Tools-alice,Measurements-bob", string.Join(",", shared.Items.Cast<object>()));
            shared.SelectedIndex = 1;
            F<Button>("importButton").PerformClick();
            h.Pump();
            // The imported menu is not stored yet: it is marked dirty, has no hotkey and has one
            // column.
            Assert.Equal(("Measurements|1|None|", "Length,Angle,-,Text Annotation", true), (View(), Items(), model.ContextMenu.Dirty));
            Click("toolStripSaveButton");
            Assert.Empty(h.Messages);
            string guid = model.ContextMenu.GUID;
            // The save gives the import a new guid of its own instead of writing over the shared
            // menu, and it stores the menu as not shared.
            Assert.NotEqual("com.belbevel.Menu.bob1", guid);
            Assert.Equal(("Measurements", "false"), (Title(guid), Stored($"menu[@guid='{guid}']/shareWithOthers").Value));
            Assert.Equal("cmd-length,cmd-angle,-,cmd-annotate", Commands(guid));
            // Imported over the open menu it came from (the views stay as they are), it keeps its columns and skin.
            Open("Quick Tools");
            shared.SelectedIndex = 0;
            F<Button>("importButton").PerformClick();
            h.Pump();
            Name("Quick 2");
            Click("toolStripSaveButton");
            guid = model.ContextMenu.GUID;
            Assert.Equal(("2", "factory.xml#skin-compact"), (Stored($"menu[@guid='{guid}']/columnCount").Value, Stored($"menu[@guid='{guid}']/skin").Attribute("xref").Value));
        }

        [Fact]
        public void SaveStoresTheWholeMenuAndOpenShowsItAfterARestart()
        {
            Name("MyTools");
            Add("Pan");
            Add("Zoom In");
            F<Button>("addSeparator").PerformClick();
            Add("Reset");
            // Index 1 is the choice that is stored as a column count of "2".
            F<ComboBox>("columnsComboBox").SelectedIndex = 1;
            Pick("F4");
            F<CheckBoxComboBox>("modalityComboBox").SetChecked("US", true, false);
            Click("toolStripSaveButton");
            Assert.Empty(h.Messages);
            string guid = model.ContextMenu.GUID;
            Assert.Equal(("MyTools", "2", "cmd-pan,cmd-zoom-in,-,cmd-reset", "vkF4"), (Title(guid), Stored($"menu[@guid='{guid}']/columnCount").Value, Commands(guid), Key(guid)));
            Assert.Equal("factory.xml#sop-us", Stored($"modalityDefMenu[menu/@xref='#{guid}']/modality").Attribute("xref").Value);
            Restart();
            Open("MyTools");
            // After the restart the same guid is opened again, so the save was an update of one
            // stored menu.
            Assert.Equal(("MyTools|2|F4|US", "Pan,Zoom In,-,Reset", guid), (View(), Items(), model.ContextMenu.GUID));
        }

        [Fact]
        public void SaveRefusesNoNameNoItemsAUsedNameAndMoreMenusThanTheLimit()
        {
            // This snapshot proves that none of the three refused saves wrote to the document.
            string before = Document;
            Click("toolStripSaveButton");
            // The checks follow the save's order: a missing name first, then no items, then a name
            // already taken by the stored menu "Reading".
            Refused("Error_MenuNameRequired");
            Name("Reading");
            Click("toolStripSaveButton");
            Refused("Error_MustContainOneMenuItem");
            Add("Pan");
            Click("toolStripSaveButton");
            Refused("Error_AlreadyMenuNamed");
            Assert.Equal(before, Document);

            // 13 more stored menus make 15, the limit.
            string path = Path.Combine(h.Store.Folder, "users/alice.xml");
            XDocument doc = XDocument.Load(path);
            // The first stored menu is copied as a template; each copy gets its own guid and name,
            // so the name check does not refuse the later saves.
            XElement ui = doc.XPathSelectElement("//diagAppUI"), menu = ui.Element("menu");
            for (int i = 1; i <= 13; i++)
            {
                var copy = new XElement(menu);
                copy.SetAttributeValue("guid", $"extra{i}");
                copy.Element("content").Element("name").Value = $"Extra {i}";
                ui.Add(copy);
            }
            doc.Save(path);
            // Both the cached document and the model's list of private menus must be refreshed, or
            // the model would still count the old number.
            XPersist.Menu.Refresh();
            model.LoadPrivateMenuRefs();
            Click("toolStripNewButton"); // the unsaved one is given up
            h.Messages.Clear();
            Name("Sixteenth");
            Add("Pan");
            Click("toolStripSaveButton");
            // A new menu would be the sixteenth, so the save is refused.
            Refused("Error_MenusCanBeSaved");
            Open("Extra 1");
            h.Messages.Clear();
            // Save As also adds a menu, so it is refused at the limit even from a stored one.
            Click("toolStripSaveAsButton");
            Refused("Error_MenusCanBeSaved");
            Click("toolStripSaveButton"); // a stored menu can still be saved over
            Assert.Empty(h.Messages);
            // Saving over a stored menu leaves the count at the limit.
            Assert.Equal(15, XDocument.Parse(Document).XPathSelectElements("//diagAppUI/menu").Count());
        }

        [Fact]
        public void SaveAsAddsASecondMenuAndDeleteTakesAMenuAndItsLinksAway()
        {
            Open("Reading");
            // Keeps the original's linked elements as text, to show later that Save As did not
            // touch them.
            string reading = model.ContextMenu.GUID, stored = Linked(reading);
            Name("Reading 2");
            Click("toolStripSaveAsButton");
            Refused("Warning_ShortcutAlreadyUsedByMenu"); // a copy can't keep the shortcut
            Pick("F7");
            Click("toolStripSaveAsButton");
            string copy = model.ContextMenu.GUID;
            // Save As wrote only the copy; the original's menu, shortcut and modality entries are
            // unchanged.
            Assert.Equal(stored, Linked(reading));
            Add("Angle");
            Click("toolStripSaveButton"); // later saves go to the copy, which takes over the SOP classes
            Assert.Empty(h.Messages);
            Assert.NotEqual(reading, copy);
            Assert.Equal(("Reading 2", "cmd-zoom-in,cmd-zoom-out,cmd-pan,-,sub-measure,cmd-reset,cmd-angle", "vkF7", 4),
                (Title(copy), Commands(copy), Key(copy), UI().XPathSelectElements(Links(copy)).Count()));
            Assert.Equal(("Reading", "vkF2"), (Title(reading), Key(reading)));

            // Answering No to the confirmation leaves all of the copy's stored entries in place.
            h.Answer = DialogResult.No;
            Click("toolStripDeleteButton");
            Assert.Equal(4, UI().XPathSelectElements(Links(copy)).Count());
            h.Answer = DialogResult.Yes;
            Click("toolStripDeleteButton");
            // Both delete attempts showed the confirmation naming the menu.
            Assert.Equal(2, h.Messages.Count(m => m.Contains(Localize.Translate("Warning_Delete") + " Reading 2?")));
            // Nothing in the document refers to the deleted menu any more.
            Assert.Equal("", Linked(copy));
            Assert.Equal(new[] { "Quick Tools", "Reading" }, F<ToolStripMenuItem>("toolStripOpenButton").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        }

        [Fact]
        public void ExitAsksAboutUnsavedChangesUnregistersAndAfterASaveSendsTheReloadNotice()
        {
            Name("Mine");
            Add("Pan");
            Click("toolStripSaveButton");
            Assert.True(model.ReloadMenus); // CleanUp then broadcasts the reload notice
            // Adding after the save makes the menu dirty again, so closing must ask about unsaved
            // changes.
            Add("Reset");
            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            // Console output is captured to count unregister lines; the finally block restores it
            // even when an assertion throws.
            Console.SetOut(output);
            try
            {
                h.Answer = DialogResult.No;
                // Answering No cancels the close, so the form stays undisposed.
                form.Close();
                Assert.False(form.IsDisposed);
                h.Answer = DialogResult.Yes;
                form.Close();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            Assert.True(form.IsDisposed);
            Assert.Equal(2, h.Messages.Count(m => m.Contains(Localize.Translate("Warning_UnsavedChangesExit"))));
            // Exactly one Unregister line means the cancelled close did not unregister.
            Assert.Single(output.ToString().Split('\n'), l => l.StartsWith("CommandManager.Unregister("));
        }
    }
}
