using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Customize;
using Customize.Common;

namespace Tests
{
    /// <summary>
    /// The model and the designer built as Program.Main builds them, on a temporary copy of the
    /// store, shown and pumped until the model has loaded. Message boxes that come up are answered
    /// with Answer and their texts kept in Messages.
    /// </summary>
    public class DesignerHarness : IDisposable
    {
        public TempStore Store { get; } = new TempStore();
        public CustomizeModel Model { get; }
        public ContextMenuDesigner Form { get; }
        public List<string> Messages { get; } = new List<string>();
        public DialogResult Answer { get; set; } = DialogResult.Yes;
        private readonly Timer closer = new Timer { Interval = 50 };

        public DesignerHarness()
        {
            WriteEnterpriseConfig();
            closer.Tick += (s, e) => CloseMessageBoxes();
            closer.Start();
            Model = new CustomizeModel();
            Form = new ContextMenuDesigner(Model);
            Form.Show();
            Pump(() => Form.Enabled && Model.ContextMenu.GUID != "");
        }

        /// <summary>Runs the message loop until the condition holds (10 s at most); without one, for 0.3 s.</summary>
        public void Pump(Func<bool> done = null)
        {
            DateTime end = DateTime.Now.AddSeconds(done == null ? 0.3 : 10);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (DateTime.Now < end && (done == null || !done()));
        }

        /// <summary>Writes EnterpriseConfig.xml for the temporary store where the model reads it, as the start script does.</summary>
        private void WriteEnterpriseConfig()
        {
            string source = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../Customize/src/Customize/Common/CustomizeModel.cs"));
            string relative = Regex.Match(source, @"@""(\\[^""]*EnterpriseConfig\.xml)""").Groups[1].Value.Replace('\\', '/');
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + relative;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, $"<enterpriseConfig><persistenceUrl>{XPersist.URL}</persistenceUrl><login>alice</login>" +
                $"<genericWindowUrl>{XPersist.URL}</genericWindowUrl><iconUrl>{Customize.Common.Configuration.IconURL}</iconUrl></enterpriseConfig>");
        }

        /// <summary>A private field of the designer (of this harness's, or the one given).</summary>
        public T Field<T>(string name, ContextMenuDesigner form = null) =>
            (T)typeof(ContextMenuDesigner).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form ?? Form);

        /// <summary>Finds a control of the designer by name.</summary>
        public T Find<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).First();

        private void CloseMessageBoxes()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                // Mono's message box draws its text itself and keeps it in a private field.
                Messages.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f))));
                f.DialogResult = Answer;
                f.Close();
            }
        }

        public void Dispose()
        {
            closer.Stop();
            Form.Dispose();
            Store.Dispose();
        }
    }
}
