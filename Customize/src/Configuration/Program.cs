/*
 * Starts the configuration window. It takes a named system mutex so that a second copy exits at
 * once, then builds a CustomizeModel and runs a ContextMenuDesigner form on it.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Customize;
using Customize.Common;
using Customize.Events;

namespace Configuration
{
    static class Program
    {
        /// <summary>
        /// Held in a static field so the Mutex object stays referenced while the form runs.
        /// </summary>
        private static Mutex mutex;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            bool createdNew;
            mutex = new Mutex(true, "ConfigurationGUI", out createdNew);

            // If another process already owns the name, it returns here before any model or form
            // is created.
            if (!createdNew)
            {
                return;
            }

            CustomizeModel model = new CustomizeModel();
            
            ContextMenuDesigner form = new ContextMenuDesigner(model);
            Application.Run(form);
        }
    }
}
