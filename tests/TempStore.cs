using System;
using System.IO;
using Customize.Common;

namespace Tests
{
    /// <summary>A fresh copy of the sample store in a temporary folder, made the store of XPersist for user alice.</summary>
    public class TempStore : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "store-" + Guid.NewGuid().ToString("N"));

        public TempStore()
        {
            // A fresh process has no cached menu items; ContextMenuStrip changes the GUIDs of those it cached.
            ((System.Collections.IDictionary)typeof(global::LorneNex.MenuItemStore).GetField("data", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).Clear();
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/store");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(Folder, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Customize.Common.Configuration.Login = "alice";
            Customize.Common.Configuration.IconURL = new Uri(Folder).AbsoluteUri;
            XPersist.URL = new Uri(Folder + "/").AbsoluteUri;
            XPersist.init();
        }

        public string Read(string document) => File.ReadAllText(Path.Combine(Folder, document));

        public void Dispose() => Directory.Delete(Folder, true);
    }
}
