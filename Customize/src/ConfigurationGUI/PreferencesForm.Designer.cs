using Customize.Common;

namespace ConfigurationGUI
{
    partial class PreferencesForm
    {
        private System.ComponentModel.IContainer components;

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
            this.savePreferencesButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.fontSizeLabel = new System.Windows.Forms.Label();
            this.fontSizeCombo = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.redundancyCheckBox = new System.Windows.Forms.CheckBox();
            this.recentlyUsedComboBox = new System.Windows.Forms.ComboBox();
            this.frequentlyUsedLabel = new System.Windows.Forms.Label();
            this.frequentlyUsedComboBox = new System.Windows.Forms.ComboBox();
            this.recentlyUsedLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // savePreferencesButton
            // 
            this.savePreferencesButton.Enabled = false;
            this.savePreferencesButton.Location = new System.Drawing.Point(232, 197);
            this.savePreferencesButton.Name = "savePreferencesButton";
            this.savePreferencesButton.Size = new System.Drawing.Size(75, 23);
            this.savePreferencesButton.TabIndex = 43;
            this.savePreferencesButton.Text = Localize.Translate("Text_Ok");
            this.savePreferencesButton.UseVisualStyleBackColor = true;
            this.savePreferencesButton.Click += new System.EventHandler(this.savePreferencesButton_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.fontSizeLabel);
            this.groupBox3.Controls.Add(this.fontSizeCombo);
            this.groupBox3.Location = new System.Drawing.Point(13, 131);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(374, 50);
            this.groupBox3.TabIndex = 42;
            this.groupBox3.TabStop = false;
            // 
            // fontSizeLabel
            // 
            this.fontSizeLabel.AutoSize = true;
            this.fontSizeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fontSizeLabel.Location = new System.Drawing.Point(6, 25);
            this.fontSizeLabel.Name = "fontSizeLabel";
            this.fontSizeLabel.Size = new System.Drawing.Size(64, 13);
            this.fontSizeLabel.TabIndex = 32;
            this.fontSizeLabel.Text = string.Format("{0}:", Localize.Translate("Text_FontSize"));
            // 
            // fontSizeCombo
            // 
            this.fontSizeCombo.AutoCompleteCustomSource.AddRange(new string[] {
            Localize.Translate("Text_8"),
            Localize.Translate("Text_9"),
            Localize.Translate("Text_10"),
            Localize.Translate("Text_11"),
            Localize.Translate("Text_12"),
            Localize.Translate("Text_13"),
            Localize.Translate("Text_14"),
            Localize.Translate("Text_15")});
            this.fontSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontSizeCombo.FormattingEnabled = true;
            this.fontSizeCombo.Items.AddRange(new object[] {
            Localize.Translate("Text_8"),
            Localize.Translate("Text_9"),
            Localize.Translate("Text_10"),
            Localize.Translate("Text_11"),
            Localize.Translate("Text_12"),
            Localize.Translate("Text_13"),
            Localize.Translate("Text_14"),
            Localize.Translate("Text_15"),
            Localize.Translate("Text_16")});
            this.fontSizeCombo.Location = new System.Drawing.Point(165, 20);
            this.fontSizeCombo.Name = "fontSizeCombo";
            this.fontSizeCombo.Size = new System.Drawing.Size(40, 20);
            this.fontSizeCombo.TabIndex = 31;
            this.fontSizeCombo.SelectedIndexChanged += new System.EventHandler(this.fontSizeCombo_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.redundancyCheckBox);
            this.groupBox1.Controls.Add(this.recentlyUsedComboBox);
            this.groupBox1.Controls.Add(this.frequentlyUsedLabel);
            this.groupBox1.Controls.Add(this.frequentlyUsedComboBox);
            this.groupBox1.Controls.Add(this.recentlyUsedLabel);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(375, 113);
            this.groupBox1.TabIndex = 41;
            this.groupBox1.TabStop = false;
            // 
            // redundancyCheckBox
            // 
            this.redundancyCheckBox.AutoSize = true;
            this.redundancyCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.redundancyCheckBox.Location = new System.Drawing.Point(9, 90);
            this.redundancyCheckBox.Name = "redundancyCheckBox";
            this.redundancyCheckBox.Size = new System.Drawing.Size(97, 17);
            this.redundancyCheckBox.TabIndex = 39;
            this.redundancyCheckBox.Text = Localize.Translate("Text_Redundancy");
            this.redundancyCheckBox.UseVisualStyleBackColor = true;
            this.redundancyCheckBox.CheckedChanged += new System.EventHandler(this.redundancyCheckBox_CheckedChanged);
            // 
            // recentlyUsedComboBox
            // 
            this.recentlyUsedComboBox.FormattingEnabled = true;
            this.recentlyUsedComboBox.Items.AddRange(new object[] {
            Localize.Translate("Text_0"),
            Localize.Translate("Text_1"),
            Localize.Translate("Text_2"),
            Localize.Translate("Text_3"),
            Localize.Translate("Text_4"),
            Localize.Translate("Text_5"),
            Localize.Translate("Text_6"),
            Localize.Translate("Text_7"),
            Localize.Translate("Text_8"),
            Localize.Translate("Text_9"),
            Localize.Translate("Text_10")});
            this.recentlyUsedComboBox.Location = new System.Drawing.Point(165, 55);
            this.recentlyUsedComboBox.Name = "recentlyUsedComboBox";
            this.recentlyUsedComboBox.Size = new System.Drawing.Size(40, 20);
            this.recentlyUsedComboBox.TabIndex = 37;
            this.recentlyUsedComboBox.Text = Localize.Translate("Text_0");
            this.recentlyUsedComboBox.SelectedIndexChanged += new System.EventHandler(this.recentlyUsedComboBox_SelectedIndexChanged);
            // 
            // frequentlyUsedLabel
            // 
            this.frequentlyUsedLabel.AutoSize = true;
            this.frequentlyUsedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.frequentlyUsedLabel.Location = new System.Drawing.Point(6, 25);
            this.frequentlyUsedLabel.Name = "frequentlyUsedLabel";
            this.frequentlyUsedLabel.Size = new System.Drawing.Size(103, 13);
            this.frequentlyUsedLabel.TabIndex = 34;
            this.frequentlyUsedLabel.Text = string.Format("{0}:", Localize.Translate("Text_FrequentlyUsed"));
            // 
            // frequentlyUsedComboBox
            // 
            this.frequentlyUsedComboBox.FormattingEnabled = true;
            this.frequentlyUsedComboBox.Items.AddRange(new object[] {
            Localize.Translate("Text_0"),
            Localize.Translate("Text_1"),
            Localize.Translate("Text_2"),
            Localize.Translate("Text_3"),
            Localize.Translate("Text_4"),
            Localize.Translate("Text_5"),
            Localize.Translate("Text_6"),
            Localize.Translate("Text_7"),
            Localize.Translate("Text_8"),
            Localize.Translate("Text_9"),
            Localize.Translate("Text_10")});
            this.frequentlyUsedComboBox.Location = new System.Drawing.Point(165, 20);
            this.frequentlyUsedComboBox.Name = "frequentlyUsedComboBox";
            this.frequentlyUsedComboBox.Size = new System.Drawing.Size(40, 20);
            this.frequentlyUsedComboBox.TabIndex = 36;
            this.frequentlyUsedComboBox.Text = "0";
            this.frequentlyUsedComboBox.SelectedIndexChanged += new System.EventHandler(this.frequentlyUsedComboBox_SelectedIndexChanged);
            // 
            // recentlyUsedLabel
            // 
            this.recentlyUsedLabel.AutoSize = true;
            this.recentlyUsedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.recentlyUsedLabel.Location = new System.Drawing.Point(6, 58);
            this.recentlyUsedLabel.Name = "recentlyUsedLabel";
            this.recentlyUsedLabel.Size = new System.Drawing.Size(94, 13);
            this.recentlyUsedLabel.TabIndex = 35;
            this.recentlyUsedLabel.Text = string.Format("{0}:", Localize.Translate("Text_RecentlyUsed"));
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(313, 197);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 44;
            this.cancelButton.Text = Localize.Translate("Text_Cancel");
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 276);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(394, 22);
            this.statusStrip1.TabIndex = 45;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // PreferencesForm
            // 
            this.AcceptButton = this.savePreferencesButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(394, 298);
            this.ControlBox = false;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.savePreferencesButton);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = Localize.Translate("Text_Preferences");
            this.TopMost = true;
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button savePreferencesButton;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label fontSizeLabel;
        private System.Windows.Forms.ComboBox fontSizeCombo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox redundancyCheckBox;
        private System.Windows.Forms.ComboBox recentlyUsedComboBox;
        private System.Windows.Forms.Label frequentlyUsedLabel;
        private System.Windows.Forms.ComboBox frequentlyUsedComboBox;
        private System.Windows.Forms.Label recentlyUsedLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
