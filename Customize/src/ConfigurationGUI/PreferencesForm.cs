/*
 * Shows the stored preferences for editing and saves them through a BackgroundWorker. The model's
 * current settings are loaded into the controls at construction, and the form then keeps them in
 * step through the model's load and font events. Each control's change handler writes its value
 * straight into model.Settings and enables Ok. Ok locks the controls and runs SaveSettings off the
 * UI thread. When the save completes, the controls are unlocked and the dialog closes. Cancel only
 * closes the form.
 */
using Customize;
using Customize.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Customize.Events;

namespace ConfigurationGUI
{
    public partial class PreferencesForm : Form
    {
        private Customize.Common.CustomizeModel model;
        LoadSettingsHandler loadSettingsDelegate;
        Customize.Common.CustomizeModel.FontChangeHandler fontChangeDelegate;
        ToolTip frequentToolTip = new ToolTip();
        ToolTip recentToolTip = new ToolTip();

        /// <summary>
        /// Builds the controls only: model stays null, and no model events or worker handlers are
        /// attached.
        /// </summary>
        public PreferencesForm()
        {
            InitializeComponent();
        }
        public PreferencesForm(CustomizeModel model)
        {
            this.model = model;
            InitializeComponent();
            // The delegates are kept in fields, so the same instances stay available after they
            // are added to the model's events.
            loadSettingsDelegate = new LoadSettingsHandler(OnLoadSettings);
            fontChangeDelegate = new CustomizeModel.FontChangeHandler(OnFontChange);
            this.model.LoadSettingsEvent += loadSettingsDelegate;
            this.model.FontChangeEvent += fontChangeDelegate;
            // Assigning these values can raise the change handlers below when the value differs,
            // and those handlers write the value back to the model and enable Ok.
            fontSizeCombo.Text = this.model.Settings.FontSize.ToString();
            redundancyCheckBox.Checked = this.model.Settings.Redundancy;
            frequentlyUsedComboBox.SelectedValue = this.model.Settings.FrequentlyUsed;
            recentlyUsedComboBox.SelectedValue = this.model.Settings.RecentlyUsed;
            frequentlyUsedComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            recentlyUsedComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            fontSizeCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            // Save runs on a worker thread and must not touch controls; ProgressChanged and
            // RunWorkerCompleted are raised back on the thread that called RunWorkerAsync.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.DoWork += new DoWorkEventHandler(Save);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(ProgressChanged);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerCompleted);

            frequentToolTip.SetToolTip(frequentlyUsedComboBox, Localize.Translate("Text_Freq_Rec_ToolTip"));
            recentToolTip.SetToolTip(recentlyUsedComboBox, Localize.Translate("Text_Freq_Rec_ToolTip"));
        }

        /// <summary>
        /// Copies freshly loaded settings into the controls by text, so a value with no matching
        /// item in a drop-down list is not selected.
        /// </summary>
        public void OnLoadSettings(object sender, LoadSettingsEventArgs args)
        {
            fontSizeCombo.Text = args.Settings.FontSize.ToString();
            redundancyCheckBox.Checked = args.Settings.Redundancy;
            frequentlyUsedComboBox.Text = args.Settings.FrequentlyUsed.ToString();
            recentlyUsedComboBox.Text = args.Settings.RecentlyUsed.ToString();
            // Ok is disabled last because setting the controls above can raise their change
            // handlers, which enable it.
            savePreferencesButton.Enabled = false;
        }

        public void OnFontChange(object sender, EventArgs args) 
        {
            fontSizeCombo.Text = model.Settings.FontSize.ToString();
        }

        private void frequentlyUsedComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // int.Parse throws if the selected item's text is not an integer.
            model.Settings.FrequentlyUsed = int.Parse(((ComboBox)sender).Text);
            savePreferencesButton.Enabled = true;
        }

        private void recentlyUsedComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            model.Settings.RecentlyUsed = int.Parse(((ComboBox)sender).Text);
            savePreferencesButton.Enabled = true;
        }

        private void redundancyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            model.Settings.Redundancy = ((CheckBox)sender).Checked;
            savePreferencesButton.Enabled = true;
        }

        private void fontSizeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Font size goes through SetFontSize rather than being assigned to Settings directly,
            // unlike the other preferences.
            model.SetFontSize(int.Parse(((ComboBox)sender).Text));
            savePreferencesButton.Enabled = true;
        }

        private void savePreferencesButton_Click(object sender, EventArgs e)
        {
            // Every input and both buttons are disabled while the worker runs, so no setting can
            // change mid-save and RunWorkerAsync is not called while the worker is busy.
            savePreferencesButton.Enabled = false;
            cancelButton.Enabled = false;
            fontSizeCombo.Enabled = false;
            frequentlyUsedComboBox.Enabled = false;
            recentlyUsedComboBox.Enabled = false;
            redundancyCheckBox.Enabled = false;
            toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
            toolStripStatusLabel1.Text = String.Format("{0}...", Localize.Translate("Text_SavingPreferences"));
            backgroundWorker1.RunWorkerAsync();
        }
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void Save(object sender, DoWorkEventArgs e)
        {
            model.SaveSettings();
        }
        private void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Restores the idle status bar and re-enables the inputs, then closes the dialog.
        /// </summary>
        private void WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
            toolStripStatusLabel1.Text = "";
            savePreferencesButton.Enabled = false;
            cancelButton.Enabled = true;
            fontSizeCombo.Enabled = true;
            frequentlyUsedComboBox.Enabled = true;
            recentlyUsedComboBox.Enabled = true;
            redundancyCheckBox.Enabled = true;
            this.Close();
        }

    }
}
