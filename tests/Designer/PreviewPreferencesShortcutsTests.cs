using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using ConfigurationGUI;
using LorneNex;
using Xunit;
using ListBox = LorneNex.ListBox;

namespace Tests.Designer
{
    public class PreviewPreferencesShortcutsTests
    {
        static ICustomizeItem Command(ListBox list, string id) => list.Items.Cast<ICustomizeItem>().First(i => i.ID == id);

        static ToolStripItem Tool(DesignerHarness h, string name) => h.Find<ToolStrip>("toolStrip1").Items.Find(name, true).First();

        /// Show Preview sends the settings, the shortcuts and the current menu to the command manager, then shows it.
        [Fact]
        public void PreviewSendsSettingsShortcutsAndMenuThenShowsIt()
        {
            using (var h = new DesignerHarness())
            {
                h.Model.AddMenuItem((ToolStripItem)Command(h.Model.Commands, "Rotate"));
                var output = new StringWriter();
                TextWriter console = Console.Out;
                Console.SetOut(output);
                try { Tool(h, "previewToolStripButton").PerformClick(); }
                finally { Console.SetOut(console); }
                string[] sent = output.ToString().Split('\n').Where(l => l.StartsWith("CommandManager.SendUpdate(")).ToArray();
                Assert.Equal("12 11 10 8 13 8 7", string.Join(" ", sent.Select(l => Regex.Match(l, @"\((\d+)").Groups[1].Value)));
                Assert.Contains("settings: {maxFrequent: 4, maxRecent: 8, fontSize: \"10\", fontFamily: \"Arial\", redundacy: true}", sent[0]);
                Assert.Contains("{id: Rotate, guid: \"com.belbevel.Key.vkF3\", name: \"F3\"", sent[1]);
                Assert.Single(Regex.Matches(sent[1], "cmd-print").Cast<Match>());
                Assert.Contains($"menu: {{guid: \"{h.Model.ContextMenu.GUID}\", name: \"\", columnCount: 1, isPopup: false, commands: [{{id: \"Rotate\", guid: \"cmd-rotate\"", sent[2]);
                Assert.EndsWith("\"true\")", sent[6]);
            }
        }

        /// Opens Preferences from its menu entry and acts on the modal dialog from a timer inside its loop;
        /// the dialog is closed after 10 s whatever happened, so a fault cannot hang the test.
        static void Preferences(DesignerHarness h, Action<Func<string, Control>> act)
        {
            int ticks = 0;
            Exception error = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    PreferencesForm f = Application.OpenForms.OfType<PreferencesForm>().FirstOrDefault(x => x.Visible);
                    if (f == null) return;
                    try { if (ticks++ == 0) act(name => f.Controls.Find(name, true).First()); }
                    catch (Exception x) { error = x; }
                    if (error != null || ticks > 100) f.Close();
                };
                timer.Start();
                ((ToolStripDropDownItem)Tool(h, "editToolStripDropDownButton")).DropDownItems["preferencesToolStripMenuItem"].PerformClick();
            }
            if (error != null) throw error;
        }

        /// Ok writes the preferences to the user's document and the menu's font follows; Cancel only hides.
        [Fact]
        public void PreferencesOkWritesTheUserDocumentAndCancelHides()
        {
            using (var h = new DesignerHarness())
            {
                h.Model.AddMenuItem((ToolStripItem)Command(h.Model.Commands, "Rotate"));
                Preferences(h, c =>
                {
                    ((ComboBox)c("fontSizeCombo")).SelectedItem = "14";
                    ((ComboBox)c("frequentlyUsedComboBox")).SelectedItem = "6";
                    ((ComboBox)c("recentlyUsedComboBox")).SelectedItem = "3";
                    ((CheckBox)c("redundancyCheckBox")).Checked = false;
                    ((Button)c("savePreferencesButton")).PerformClick();
                });
                // Hiding the dialog left the designer disabled under Mono.
                Assert.True(h.Form.Enabled);
                XElement ui = XDocument.Parse(h.Store.Read("users/alice.xml")).Descendants("diagAppUI").Single();
                Assert.Equal("14 6 3 false", string.Join(" ", new[] { "fontSizePt", "maxFreqUsedCount", "maxRecentlyUsedCount", "displayRedundantCmd" }.Select(n => (string)ui.Element(n))));
                // The new, unsaved menu is not written with the preferences.
                Assert.Equal(2, ui.Elements("menu").Count());
                Assert.Equal(14, h.Model.ContextMenu.FontSize);
                Assert.Equal(14f, ((ToolStripItem)h.Model.ContextMenu.Items[0]).Font.SizeInPoints);

                Preferences(h, c => { ((ComboBox)c("fontSizeCombo")).SelectedItem = "9"; ((Button)c("cancelButton")).PerformClick(); });
                Assert.True(h.Form.Enabled);
                Assert.DoesNotContain(Application.OpenForms.OfType<PreferencesForm>(), f => f.Visible);
                Assert.Contains("<fontSizePt>14</fontSizePt>", h.Store.Read("users/alice.xml"));
            }
        }

        /// The Shortcuts tab refuses a clash, Ok writes the shortcuts to the store, Discard brings back the stored ones.
        [Fact]
        public void ShortcutsTabRefusesClashesOkWritesAndDiscardReloads()
        {
            using (var h = new DesignerHarness())
            {
                h.Find<TabControl>("PreferencesTabControl").SelectedIndex = 1;
                var tab = h.Find<AcceleratorsForm>("AcceleratorsForm");
                T C<T>(string name) where T : Control => (T)tab.Controls[name];
                ListBox list = C<ListBox>("acceleratorListBox");
                ComboBox keys = C<ComboBox>("hotKeyComboBox");
                Accelerator Key(string id) => Command(list, id).Shortcut.Accelerator;
                void Pick(string id, string key)
                {
                    list.SelectedItem = Command(list, id);
                    keys.SelectedItem = keys.Items.Cast<Accelerator>().First(a => a.ID == key);
                }
                ToolStripItem status = C<StatusStrip>("statusStrip1").Items["toolStripStatusLabel1"];

                Pick("ZoomIn", "vkF3");   // Rotate's
                h.Pump(() => status.Text.Contains("[F3]"));
                Pick("ZoomIn", "vkF1");   // reserved for en-US
                h.Pump(() => status.Text.Contains("[F1]"));
                Assert.Null(Key("ZoomIn").ID);
                Pick("Pan", "vkF4");
                C<CheckBox>("ctrlCheckBox").Checked = true;
                Assert.Equal("Ctrl+F4", Key("Pan").DisplayName);

                C<Button>("saveShorcutsButton").PerformClick();
                h.Pump(() => C<Button>("discardButton").Enabled);
                XElement[] stored = XDocument.Parse(h.Store.Read("users/alice.xml")).Descendants("shortcut").ToArray();
                XElement pan = stored.Single(s => (string)s.Element("command")?.Attribute("xref") == "appByCode.xml#cmd-pan");
                Assert.Equal("factory.xml#culture-en-US enterprise.xml#com.belbevel.Key.vkF4 false true false",
                    string.Join(" ", (string)pan.Element("culture").Attribute("xref"), (string)pan.Element("key").Attribute("xref"),
                        (string)pan.Element("alt"), (string)pan.Element("ctrl"), (string)pan.Element("shift")));
                // The hidden Print command, promoted for its stored Ctrl+P, was added again on each reload and written once per copy.
                Assert.Single(stored, s => (string)s.Element("command")?.Attribute("xref") == "appByCode.xml#cmd-print");

                Pick("MeasureAngle", "vkF7");
                C<Button>("discardButton").PerformClick();
                h.Pump(() => C<Button>("discardButton").Enabled);
                Assert.Null(Key("MeasureAngle").ID);
                Assert.Equal("Ctrl+F4", Key("Pan").DisplayName);
                Assert.Single(h.Model.Shortcuts.Items.Cast<ICustomizeItem>(), i => i.ID == "Print");
            }
        }

        /// The clash rules behind those tests: reserved for the culture (F1, Ctrl+A) or held by another command
        /// (in the list, or stored for the hidden Print) is refused; other modifiers and the command's own key are free.
        [Fact]
        public void CommandShortcutClashes()
        {
            using (var h = new DesignerHarness())
            {
                ICustomizeItem zoomIn = Command(h.Model.Shortcuts, "ZoomIn");
                string Used(ICustomizeItem item, string id, bool ctrl = false, bool shift = false) =>
                    h.Model.IsCommandAcceleratorUsed(item, new Accelerator(id, "com.belbevel.Key." + id, id, ctrl, false, shift))?.DisplayName;
                Assert.Equal("F1", Used(zoomIn, "vkF1"));
                Assert.Equal("Ctrl+A", Used(zoomIn, "vkA", ctrl: true));
                Assert.Equal("F3", Used(zoomIn, "vkF3"));
                Assert.Equal("Ctrl+P", Used(zoomIn, "vkP", ctrl: true));
                Assert.Null(Used(zoomIn, "vkF1", shift: true));
                Assert.Null(Used(zoomIn, "vkA"));
                Assert.Null(Used(Command(h.Model.Shortcuts, "Rotate"), "vkF3"));
            }
        }
    }
}
