/*
 * Tests that drive the menu designer through its own controls and then check both the model
 * (h.Model.ContextMenu) and the user's document as written to the store. Each click or button
 * press is followed by h.Pump(), so queued UI work has run before anything is asserted. Mouse, key
 * and drag input reach a control through its protected OnXxx methods, called by reflection. xUnit
 * makes a new instance of the class for each test, so every test starts with its own harness, and
 * Dispose frees that harness.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using LorneNex;
using PresentationControls;
using Xunit;
using ListBox = LorneNex.ListBox;

namespace Tests.Designer
{
    /// New, Open and the edits of a menu, through the designer's controls, down to the store.
    public class MenuEditingTests : System.IDisposable
    {
        readonly DesignerHarness h = new DesignerHarness();
        public void Dispose() => h.Dispose();
        T F<T>(string name) => h.Field<T>(name);
        void Click(string name) { F<ToolStripItem>(name).PerformClick(); h.Pump(); }
        void Press(string button) { h.Find<Button>(button).PerformClick(); h.Pump(); }
        void Open(string menu) { F<ToolStripMenuItem>("toolStripOpenButton").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == menu).PerformClick(); h.Pump(); }
        /// <summary>
        /// Looks up the protected method by name on Control itself, such as "OnMouseDown" with a
        /// MouseEventArgs, and calls it as if the event had come from Windows.
        /// </summary>
        void Raise(Control c, string on, object args) => typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new[] { args });
        /// <summary>
        /// First throws when no item has that name, so a missing command fails the test at this
        /// point.
        /// </summary>
        ICustomizeItem Item(ListBox list, string name) => list.Items.Cast<ICustomizeItem>().First(i => i.Name == name);
        void Select(ListBox list, string name) => list.SelectedItem = Item(list, name);
        /// <summary>
        /// The model's menu in order, with separators written as "-", for example
        /// "Angle,Pan,Reset,-".
        /// </summary>
        string Items() => string.Join(",", h.Model.ContextMenu.Items.Cast<ICustomizeItem>().Select(i => i is Separator ? "-" : i.Name));
        /// <summary>
        /// FindStringExact returns -1 for a text that is not in the list, and that clears the
        /// selection instead of picking a key.
        /// </summary>
        void Pick(string key) { var c = h.Find<ComboBox>("hotKeyComboBox"); c.SelectedIndex = c.FindStringExact(key); h.Pump(); }
        /// <summary>
        /// Parses the stored document again on each call, so it shows what Save wrote rather than
        /// the model in memory.
        /// </summary>
        XElement Stored() => XDocument.Parse(h.Store.Read("users/alice.xml")).XPathSelectElement("/Login/settings/synapse/diagnosticApp/diagAppUI");
        XElement Stored(string xpath) => Stored().XPathSelectElement(xpath);
        /// <summary>
        /// CheckBoxComboBox.ToString joins the checked modalities with ", ", which gives, for
        /// example, "Reading|1|F2|CT, MR|False|False".
        /// </summary>
        string View() => string.Join("|", h.Find<TextBox>("contextMenuNameTextBox").Text, h.Find<ComboBox>("columnsComboBox").Text,
            h.Find<ComboBox>("hotKeyComboBox").Text, h.Find<CheckBoxComboBox>("modalityComboBox"), h.Find<CheckBox>("PublicCheckBox").Checked, h.Find<CheckBox>("DefaultCheckBox").Checked);
        string Menu() => $"menu[@guid='{h.Model.ContextMenu.GUID}']";
        /// <summary>
        /// A shortcut points to its menu by "#guid" inside the same user document.
        /// </summary>
        string Shortcut() => $"shortcut[menu/@xref='#{h.Model.ContextMenu.GUID}']";

        [Fact]
        public void NewAsksBeforeDroppingUnsavedChanges()
        {
            Click("toolStripNewButton");
            // New on an untouched menu asks nothing.
            Assert.Empty(h.Messages);
            Press("addSeparator");
            h.Answer = DialogResult.No;
            Click("toolStripNewButton");
            Assert.Equal("-", Items());
            h.Answer = DialogResult.Yes;
            Click("toolStripNewButton");
            // Yes drops the separator. There are two messages because each New on a dirty menu
            // asked once.
            Assert.Equal(("", false, 2), (Items(), h.Model.ContextMenu.Dirty, h.Messages.Count));
        }

        /// Opening and saving an unchanged menu writes back what was read, modifiers included.
        [Fact]
        public void OpenShowsTheStoredMenuAndSaveKeepsIt()
        {
            Open("Quick Tools");
            Assert.Equal("Quick Tools|2|None||True|True", View());
            Open("Reading");
            Assert.Equal("Zoom In,Zoom Out,Pan,-,Measure,Reset", Items());
            Assert.Equal("Reading|1|F2|CT, MR|False|False", View());
            // The combo shows only F2, while the accelerator keeps the stored Ctrl, and opening
            // leaves the menu clean.
            Assert.Equal(("Ctrl+F2", false), (h.Model.ContextMenu.Shortcut.Accelerator.DisplayName, h.Model.ContextMenu.Dirty));
            Click("toolStripSaveButton");
            Assert.Empty(h.Messages);
            // After Save the Ctrl modifier that was not shown is still stored as true.
            Assert.Equal("true", Stored(Shortcut() + "[key/@xref='enterprise.xml#com.belbevel.Key.vkF2']/ctrl").Value);
        }

        [Fact]
        public void ItemsAreAddedRemovedAndMovedAndLandInTheStoreInOrder()
        {
            ListBox commands = F<ListBox>("allCommandsListBox"), menu = F<ListBox>("contextMenu");
            Select(commands, "Angle");
            Press("addButton"); // Add button
            var pan = commands.GetItemRectangle(commands.Items.IndexOf(Item(commands, "Pan")));
            // Two clicks inside Pan's row count as a double-click, which adds the command.
            Raise(commands, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, pan.X + 5, pan.Y + 5, 0)); // double-click
            Select(commands, "Reset");
            Raise(commands, "OnKeyDown", new KeyEventArgs(Keys.Enter)); // Enter
            Press("addSeparator");
            Assert.Equal("Angle,Pan,Reset,-", Items());
            menu.SelectedIndex = 3;
            // Moving "-" up from index 3 gives "Angle,Pan,-,Reset". Moving Angle down from index 0
            // then gives "Pan,Angle,-,Reset".
            Press("upButton");
            menu.SelectedIndex = 0;
            Press("downButton");
            Assert.Equal("Pan,Angle,-,Reset", Items());
            // The selection followed Angle to index 1, so Angle is the item that goes.
            Press("removeButton");
            Assert.Equal("Pan,-,Reset", Items());
            Select(menu, "Reset");
            // The Delete key is raised on the commands list, yet it removes the menu's selected
            // item.
            Raise(commands, "OnKeyUp", new KeyEventArgs(Keys.Delete)); // Delete key
            Assert.Equal("Pan,-", Items());
            // Zoom In dragged from the commands onto the first row goes in before it.
            var drag = new DataObject(Item(commands, "Zoom In"));
            // DragEventArgs carry screen coordinates, so the point 5 pixels inside row 0 is
            // converted from client coordinates.
            var at = menu.PointToScreen(menu.GetItemRectangle(0).Location + new System.Drawing.Size(5, 5));
            var e = new DragEventArgs(drag, 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            // DragOver comes before DragDrop, as it does in a real drag.
            Raise(menu, "OnDragOver", e);
            Raise(menu, "OnDragDrop", e);
            Assert.Equal("Zoom In,Pan,-", Items());
            h.Find<TextBox>("contextMenuNameTextBox").Text = "Mine";
            Click("toolStripSaveButton");
            Assert.Empty(h.Messages);
            // Positions count from 0. The separator has no command element, so its entry reads "2
            // ".
            Assert.Equal(new[] { "0 appByCode.xml#cmd-zoom-in", "1 appByCode.xml#cmd-pan", "2 " },
                Stored(Menu()).XPathSelectElements("content/item").Select(i => $"{i.Element("pos").Value} {i.Element("command")?.Attribute("xref").Value}"));
        }

        [Fact]
        public void RenameStripsForbiddenCharactersAsTyped()
        {
            Open("Reading");
            var name = h.Find<TextBox>("contextMenuNameTextBox");
            name.Text = "  Read/ing?<2>";
            // The leading blanks and "/?<>" go while typing, which turns "  Read/ing?<2>" into
            // "Reading2". The caption follows and the menu becomes dirty.
            Assert.Equal(("Reading2", "Reading2", true), (name.Text, h.Model.ContextMenu.Caption, h.Model.ContextMenu.Dirty));
            Click("toolStripSaveButton");
            Assert.Equal("Reading2", Stored(Menu() + "/content/name").Value);
        }

        /// The rule behind rename: path and markup characters and leading blanks go, all else stays.
        [Fact]
        public void MenuNameValidationStripsOnlyForbiddenCharacters()
        {
            Assert.Equal("AB", h.Model.ValidateMenuName("  A/B?"));
            // Each of \ / & ? ! " < > * | is removed.
            Assert.Equal("abcdefghij", h.Model.ValidateMenuName("a\\b/c&d?e!f\"g<h>i*|j"));
            // A leading tab goes, but inner double blanks and a trailing blank stay.
            Assert.Equal("Zoom  In 2 ", h.Model.ValidateMenuName("\tZoom  In 2 "));
        }

        [Fact]
        public void AMenuShortcutHeldByAnotherMenuIsRefused()
        {
            Pick("F4");
            Assert.Equal("F4", h.Model.ContextMenu.Shortcut.Accelerator.DisplayName);
            h.Find<TextBox>("contextMenuNameTextBox").Text = "Mine";
            Press("addSeparator");
            Click("toolStripSaveButton");
            // The saved shortcut refers to the vkF4 key.
            Assert.NotNull(Stored(Shortcut() + "[key/@xref='enterprise.xml#com.belbevel.Key.vkF4']"));
            Click("toolStripNewButton");
            Pick("F6");
            Pick("F4");
            Assert.Equal("Shortcut [F4] is already used by a menu.", Assert.Single(h.Messages).Trim());
            // The refused F4 leaves both the combo and the accelerator at F6.
            Assert.Equal(("F6", "F6"), (h.Find<ComboBox>("hotKeyComboBox").Text, h.Model.ContextMenu.Shortcut.Accelerator.DisplayName));
        }

        /// The rule behind that refusal: a clash needs the same key and the same modifiers.
        [Fact]
        public void MenuShortcutClashNeedsTheSameKeyAndModifiers()
        {
            Accelerator Key(string id, bool ctrl) => new Accelerator(id, "com.belbevel.Key." + id, id, ctrl, false, false);
            // Reading's stored Ctrl+F2 clashes. Plain F2 or Ctrl+F4 does not.
            Assert.NotNull(h.Model.IsMenuAcceleratorUsed(Key("vkF2", true), ""));
            Assert.Null(h.Model.IsMenuAcceleratorUsed(Key("vkF2", false), ""));
            Assert.Null(h.Model.IsMenuAcceleratorUsed(Key("vkF4", true), ""));
        }

        [Fact]
        public void ColumnsPublicSopClassesAndDefaultLandInTheStore()
        {
            Open("Reading");
            // Index 2 stands for three columns, as the stored columnCount of "3" shows.
            h.Find<ComboBox>("columnsComboBox").SelectedIndex = 2;
            Assert.True(h.Find<CheckBox>("PublicCheckBox").Enabled); // alice is an administrator
            h.Find<CheckBox>("PublicCheckBox").Checked = true;
            // silent is false, so CheckBoxCheckedChanged fires and the model learns about US,
            // which joins CT and MR.
            h.Find<CheckBoxComboBox>("modalityComboBox").SetChecked("US", true, false);
            Click("toolStripSaveButton");
            XElement stored = Stored(Menu());
            Assert.Equal(("3", "true"), (stored.Element("columnCount").Value, stored.Element("shareWithOthers").Value));
            string modalities = $"modalityDefMenu[menu/@xref='#{h.Model.ContextMenu.GUID}']";
            Assert.Equal(new[] { "factory.xml#sop-ct", "factory.xml#sop-mr", "factory.xml#sop-us" },
                Stored().XPathSelectElements(modalities + "/modality").Select(m => m.Attribute("xref").Value));
            h.Find<CheckBox>("DefaultCheckBox").Checked = true;
            // Checking Default clears the modalities and sets the hot key back to None.
            Assert.Equal(("Reading|3|None||True|True", 0), (View(), h.Model.ContextMenu.Modality.Count));
            Click("toolStripSaveButton");
            Assert.Empty(h.Messages);
            // With no modalities the modalityDefMenu element is gone from the store.
            Assert.Null(Stored(modalities));
            Assert.Equal("enterprise.xml#com.belbevel.MouseButton.vkRButton", Stored(Shortcut() + "/mouseButton").Attribute("xref").Value);
            // The stored shortcut now uses the right mouse button and has no key element.
            Assert.Null(Stored(Shortcut() + "/key"));
        }
    }
}
