/*
 * Builds the designer and model through DesignerHarness on a temporary copy of the store, then
 * checks in one test that loading filled the controls and settings from the stored documents. It
 * covers the command list, the hotkey choices, the assigned accelerators, the modalities, the Open
 * menu, the shared menus and the model's settings, and it checks that no message box came up.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorneNex;
using PresentationControls;
using Xunit;
using ListBox = LorneNex.ListBox;

namespace Tests.Designer
{
    public class StartTests
    {
        /// The load events of Initialize fill the designer from the store.
        [Fact]
        public void StartFillsTheDesignerFromTheStore()
        {
            // The harness returns only after pumping until the form is enabled and the menu has a
            // GUID, so every control below has already been filled; disposing it stops the
            // box-closing timer and disposes the form and the temporary store.
            using (var h = new DesignerHarness())
            {
                // Any box shown during loading would have been answered by the harness timer and
                // its text recorded here, so an empty list means loading raised no message.
                Assert.Empty(h.Messages);
                // The model is loaded on the designer's own thread, which registers the preview window.
                Assert.Equal(AppDomain.GetCurrentThreadId().ToString(), typeof(ConfigurationGUI.Model.GenericWindow)
                    .GetField("threadID", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(h.Model.GenericWindow));
                // Commands are compared by ID in list order, so a change in the sorting or
                // filtering of the list fails this line.
                Assert.Equal("MeasureAngle,FlipHorizontal,Invert,MeasureLength,MeasureMenu,Pan,Reset,Rotate,Annotate,ZoomIn,ZoomOut",
                    string.Join(",", h.Field<ListBox>("allCommandsListBox").Items.Cast<ICustomizeItem>().Select(i => i.ID)));
                // The hidden F10 is left out; the first entry is "no shortcut".
                Assert.Equal(",vkF1,vkF2,vkF3,vkF4,vkF5,vkF6,vkF7,vkF8,vkA,vkP,vkDelete",
                    string.Join(",", h.Field<ComboBox>("hotKeyComboBox").Items.Cast<Accelerator>().Select(a => a.ID)));
                // This list is found by control name, not by field; entries without a shortcut
                // have an empty display name and are dropped, and the rest are sorted by length
                // and then by text, so the check does not depend on the list's order.
                Assert.Equal(new[] { "F3", "F5", "F6", "Ctrl+P" }, h.Find<ListBox>("acceleratorListBox").Items.Cast<ICustomizeItem>()
                    .Select(i => i.Shortcut.Accelerator.DisplayName).Where(d => d != "").OrderBy(d => d.Length).ThenBy(d => d));
                // The modality codes are expected in the order the store lists them.
                Assert.Equal(new[] { "CT", "MR", "US", "CR" }, h.Field<CheckBoxComboBox>("modalityComboBox").Items.Cast<Modality>().Select(m => m.Code));
                Assert.Equal(new[] { "Quick Tools", "Reading" }, h.Field<ToolStripMenuItem>("toolStripOpenButton").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                ComboBox pub = h.Field<ComboBox>("publicContextMenusComboBox");
                // GetItemText shows each shared menu as its name and owner joined by a hyphen.
                Assert.Equal(new[] { "Quick Tools-alice", "Measurements-bob" }, pub.Items.Cast<object>().Select(pub.GetItemText));
                // The items are Pair objects whose Key is the stored menu's guid; index 1 is the
                // second shared menu.
                Assert.Equal("com.belbevel.Menu.bob1", ((Pair<string, string>)pub.Items[1]).Key);
                Settings s = h.Model.Settings;
                // The four settings are compared in one tuple, so a mismatch reports all four
                // values together.
                Assert.Equal((8, 4, true, 10), (s.RecentlyUsed, s.FrequentlyUsed, s.Redundancy, s.FontSize));
            }
        }
    }
}
