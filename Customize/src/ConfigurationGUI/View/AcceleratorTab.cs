/*
 * Tab page that hosts an AcceleratorsForm built on the same CustomizeModel. The constructor sets
 * no caption. It stays empty until SetText is called.
 */
using Customize.Common;
using Customize.Events;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ConfigurationGUI.View
{
    public class AcceleratorTab : TabPage
    {
        private CustomizeModel model;
        private System.ComponentModel.IContainer components;
        private AcceleratorsForm acceleratorsForm;
        public AcceleratorTab(CustomizeModel model)
        {
            this.model = model;
            InitializeComponent();
            // The hosted form shares this tab's model instance.
            acceleratorsForm = new AcceleratorsForm(model);
            this.Controls.Add(acceleratorsForm);
        }

        /// <summary>
        /// Reads the caption from Localize on each call, then has the hosted form refresh its own
        /// text.
        /// </summary>
        public void SetText()
        {
            this.Text = Localize.Translate("Text_Shortcuts");
            acceleratorsForm.SetText();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AcceleratorTab
            // 
            this.Name = "AcceleratorTab";
            this.Size = new System.Drawing.Size(707, 432);
            this.ResumeLayout(false);
        }
    }
}
