// Example of LorneNex.ContextMenuStrip: reads alice's saved menu "Reading" from the store and
// shows it as a popup on a small form; the program ends when the popup closes.
// Usage: mono LorneNexExample.exe [file:// URL of a store folder]   (default: stubs/store/ of this checkout)
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Customize.Common;
using MSXML2;

namespace LorneNexExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The store as the designer sets it up: URL, user, documents, texts and cultures.
            string store = args.Length > 0 ? args[0]
                : new Uri(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/store")) + "/").AbsoluteUri;
            XPersist.URL = store.EndsWith("/") ? store : store + "/";
            Configuration.Login = "alice";
            Configuration.IconURL = XPersist.URL.TrimEnd('/');
            XPersist.init();
            Localize.Initialize("Workstation");
            foreach (IXMLDOMNode culture in ((IXMLDOMNodeList)XPersist.Factory.nodeset)[0].selectNodes("factorySettings/synapse/i18n/availableCulture"))
                new LorneNex.Culture().Parse(culture);

            var menu = new LorneNex.ContextMenuStrip();
            menu.SetClickEventHandler((s, e) => Console.WriteLine($"clicked {((ToolStripItem)s).Text}"));
            menu.Read(XPersist.URL, XPersist.Menu, "settings/synapse/diagnosticApp/diagAppUI/menu[@guid='com.belbevel.Menu.alice1']");

            var form = new Form { Text = $"LorneNex example: {menu.Caption}", ClientSize = new Size(320, 240), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            form.Shown += (s, e) => menu.Show(form, new Point(20, 20));
            menu.Closed += (s, e) => form.Close();
            Application.Run(form);
        }
    }
}
