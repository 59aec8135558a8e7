namespace ConfigurationGUI
{
    using System.Windows.Forms;
    using Customize;
    using Customize.Common;

    /// <summary>
    /// A panel for editing each command's keyboard shortcut: a command list, a hot key list and
    /// Ctrl, Alt and Shift boxes. Edits are written onto the list items and reach the store only
    /// through Save; Discard reloads them. Both run on background workers.
    /// </summary>
    public class AcceleratorsForm : System.Windows.Forms.Panel
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label hotKeyLabel;

        private System.Windows.Forms.ComboBox hotKeyComboBox;

        private System.Windows.Forms.CheckBox shiftCheckBox;

        private System.Windows.Forms.CheckBox altCheckBox;

        private System.Windows.Forms.CheckBox ctrlCheckBox;

        private System.Windows.Forms.Button saveShorcutsButton;

        private System.Windows.Forms.Button discardButton;

        private LorneNex.ListBox acceleratorListBox;

        private System.ComponentModel.BackgroundWorker SaveAcceleratorProgressBackgroundWorker;

        private System.ComponentModel.BackgroundWorker ReloadAcceleratorProgressBackgroundWorker;

        private System.Windows.Forms.StatusStrip statusStrip1;

        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;

        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

        private LorneNex.Shortcut shortcut1;

        private LorneNex.Accelerator accelerator1;

        private CustomizeModel model;

        /// <summary>
        /// True while an item's stored accelerator is being copied into the controls. The change
        /// handlers then skip the in-use check and do not copy the boxes' modifiers back onto the
        /// item.
        /// </summary>
        private bool loadingAccelerator;

        private Customize.Events.LoadCommandsHandler loadShortcutsDelegate;

        private Customize.Events.LoadAcceleratorsHandler loadAcceleratorsDelegate;

        private Customize.Events.SelectMenuItemHandler selectAcceleratorDelegate;

        private Customize.Events.DeselectMenuItemHandler deselectAcceleratorDelegate;

        private Customize.Events.AcceleratorHotKeyChangeHandler acceleratorHotKeyDelegate;

        private Customize.Events.AcceleratorAltChangeHandler acceleratorAltDelegate;

        private Customize.Events.AcceleratorCtrlChangeHandler acceleratorCtrlDelegate;

        private Customize.Events.AcceleratorShiftChangeHandler acceleratorShiftDelegate;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout starts with the modifier boxes and Save disabled. Control texts are left
        /// empty here and come from SetText.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcceleratorsForm));
            this.acceleratorListBox = new LorneNex.ListBox(false, true);
            this.shortcut1 = new LorneNex.Shortcut();
            this.accelerator1 = new LorneNex.Accelerator();
            this.hotKeyLabel = new System.Windows.Forms.Label();
            this.hotKeyComboBox = new System.Windows.Forms.ComboBox();
            this.shiftCheckBox = new System.Windows.Forms.CheckBox();
            this.altCheckBox = new System.Windows.Forms.CheckBox();
            this.ctrlCheckBox = new System.Windows.Forms.CheckBox();
            this.saveShorcutsButton = new System.Windows.Forms.Button();
            this.discardButton = new System.Windows.Forms.Button();
            this.SaveAcceleratorProgressBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ReloadAcceleratorProgressBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // acceleratorListBox
            //
            this.acceleratorListBox.AcceleratorText = null;
            this.acceleratorListBox.BackgroundBitmap = ((System.Drawing.Bitmap)(resources.GetObject("acceleratorListBox.BackgroundBitmap")));
            this.acceleratorListBox.Caption = "menu";
            this.acceleratorListBox.Columns = 1;
            this.acceleratorListBox.Dirty = true;
            this.acceleratorListBox.DisableDropDowns = true;
            this.acceleratorListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.acceleratorListBox.Font = new System.Drawing.Font("Arial", 9F);
            this.acceleratorListBox.FontFamily = "SansSerif";
            this.acceleratorListBox.FontSize = 8;
            this.acceleratorListBox.FormattingEnabled = true;
            this.acceleratorListBox.GUID = "";
            this.acceleratorListBox.IconText = null;
            this.acceleratorListBox.ItemHeight = 20;
            this.acceleratorListBox.Location = new System.Drawing.Point(13, 23);
            this.acceleratorListBox.Name = "acceleratorListBox";
            this.acceleratorListBox.PopupBitmap = ((System.Drawing.Bitmap)(resources.GetObject("acceleratorListBox.PopupBitmap")));
            this.acceleratorListBox.Shared = false;
            this.accelerator1.AltKey = false;
            this.accelerator1.CtrlKey = false;
            this.accelerator1.GUID = null;
            this.accelerator1.ID = null;
            this.accelerator1.IsFactory = false;
            this.accelerator1.HotKey = "<None>";
            this.accelerator1.Name = "<None>";
            this.accelerator1.NoInvert = false;
            this.accelerator1.ShiftKey = false;
            this.shortcut1.Accelerator = this.accelerator1;
            this.shortcut1.Command = "";
            this.shortcut1.GUID = "";
            this.shortcut1.ID = "";
            this.shortcut1.Menu = "";
            this.acceleratorListBox.Shortcut = this.shortcut1;
            this.acceleratorListBox.Size = new System.Drawing.Size(396, 690);
            this.acceleratorListBox.Skin = null;
            this.acceleratorListBox.TabIndex = 15;
            this.acceleratorListBox.ToolTipText = null;
            this.acceleratorListBox.XmlMenu = null;
            this.acceleratorListBox.SelectedIndexChanged += new System.EventHandler(this.acceleratorListBox_SelectedIndexChanged);
            //
            // hotKeyLabel
            //
            this.hotKeyLabel.AutoSize = true;
            this.hotKeyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hotKeyLabel.Location = new System.Drawing.Point(420, 26);
            this.hotKeyLabel.Name = "hotKeyLabel";
            this.hotKeyLabel.Size = new System.Drawing.Size(51, 13);
            this.hotKeyLabel.TabIndex = 14;
            //
            // hotKeyComboBox
            //
            this.hotKeyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hotKeyComboBox.FormattingEnabled = true;
            this.hotKeyComboBox.Location = new System.Drawing.Point(552, 23);
            this.hotKeyComboBox.Name = "hotKeyComboBox";
            this.hotKeyComboBox.Size = new System.Drawing.Size(100, 21);
            this.hotKeyComboBox.TabIndex = 13;
            this.hotKeyComboBox.SelectedIndexChanged += new System.EventHandler(this.hotKeyComboBox_SelectedIndexChanged);
            //
            // shiftCheckBox
            //
            this.shiftCheckBox.AutoSize = true;
            this.shiftCheckBox.Enabled = false;
            this.shiftCheckBox.Location = new System.Drawing.Point(702, 53);
            this.shiftCheckBox.Name = "shiftCheckBox";
            this.shiftCheckBox.Size = new System.Drawing.Size(47, 17);
            this.shiftCheckBox.TabIndex = 12;
            this.shiftCheckBox.UseVisualStyleBackColor = true;
            this.shiftCheckBox.CheckedChanged += new System.EventHandler(this.shiftCheckBox_CheckedChanged);
            //
            // altCheckBox
            //
            this.altCheckBox.AutoSize = true;
            this.altCheckBox.Enabled = false;
            this.altCheckBox.Location = new System.Drawing.Point(627, 53);
            this.altCheckBox.Name = "altCheckBox";
            this.altCheckBox.Size = new System.Drawing.Size(38, 17);
            this.altCheckBox.TabIndex = 11;
            this.altCheckBox.UseVisualStyleBackColor = true;
            this.altCheckBox.CheckedChanged += new System.EventHandler(this.altCheckBox_CheckedChanged);
            //
            // ctrlCheckBox
            //
            this.ctrlCheckBox.AutoSize = true;
            this.ctrlCheckBox.Enabled = false;
            this.ctrlCheckBox.Location = new System.Drawing.Point(552, 53);
            this.ctrlCheckBox.Name = "ctrlCheckBox";
            this.ctrlCheckBox.Size = new System.Drawing.Size(41, 17);
            this.ctrlCheckBox.TabIndex = 10;
            this.ctrlCheckBox.UseVisualStyleBackColor = true;
            this.ctrlCheckBox.CheckedChanged += new System.EventHandler(this.ctrlCheckBox_CheckedChanged);
            //
            // saveShorcutsButton
            //
            this.saveShorcutsButton.Enabled = false;
            this.saveShorcutsButton.Location = new System.Drawing.Point(800, 670);
            this.saveShorcutsButton.Name = "saveShorcutsButton";
            this.saveShorcutsButton.Size = new System.Drawing.Size(73, 23);
            this.saveShorcutsButton.TabIndex = 16;
            this.saveShorcutsButton.UseVisualStyleBackColor = true;
            this.saveShorcutsButton.Click += new System.EventHandler(this.saveShorcutsButton_Click);
            //
            // discardButton
            //
            this.discardButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.discardButton.Location = new System.Drawing.Point(875, 670);
            this.discardButton.Name = "discardButton";
            this.discardButton.Size = new System.Drawing.Size(73, 23);
            this.discardButton.TabIndex = 17;
            this.discardButton.UseVisualStyleBackColor = true;
            this.discardButton.Click += new System.EventHandler(this.discardButton_Click);
            //
            // SaveAcceleratorProgressBackgroundWorker
            //
            this.SaveAcceleratorProgressBackgroundWorker.WorkerReportsProgress = true;
            this.SaveAcceleratorProgressBackgroundWorker.WorkerSupportsCancellation = true;
            //
            // ReloadAcceleratorProgressBackgroundWorker
            //
            this.ReloadAcceleratorProgressBackgroundWorker.WorkerReportsProgress = true;
            this.ReloadAcceleratorProgressBackgroundWorker.WorkerSupportsCancellation = true;
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(420, 126);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(300, 22);
            this.statusStrip1.TabIndex = 19;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            //
            // StatusLabel
            //
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(0, 17);
            //
            // toolStripProgressBar1
            //
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Visible = false;
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            //
            // toolStripStatusLabel1
            //
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(109, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            //
            // AcceleratorsForm
            //
            this.ClientSize = new System.Drawing.Size(1020, 734);
            this.Controls.Add(this.discardButton);
            this.Controls.Add(this.saveShorcutsButton);
            this.Controls.Add(this.acceleratorListBox);
            this.Controls.Add(this.hotKeyLabel);
            this.Controls.Add(this.hotKeyComboBox);
            this.Controls.Add(this.shiftCheckBox);
            this.Controls.Add(this.altCheckBox);
            this.Controls.Add(this.ctrlCheckBox);
            this.Controls.Add(this.statusStrip1);
            this.Name = "AcceleratorsForm";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A blank run of spaces shown in the status label when a change is accepted, replacing an
        /// earlier error.
        /// </summary>
        private string defaultMessage = @"                                                                                                                                       ";
        /// <summary>
        /// The last conflict text, read by delayedMessage when the posted call runs.
        /// </summary>
        string message = "";

        /// <summary>
        /// No model and no event wiring in this form, so the workers have no DoWork handler. The
        /// Alt box is hidden.
        /// </summary>
        public AcceleratorsForm()
        {
            this.InitializeComponent();
            this.altCheckBox.Hide();
        }

        /// <summary>
        /// The model is stored before any handler can run, because every edit and both workers go
        /// through it.
        /// </summary>
        public AcceleratorsForm(CustomizeModel model)
        {
            this.model = model;
            this.InitializeComponent();

            this.loadShortcutsDelegate = new Customize.Events.LoadCommandsHandler(this.OnLoadShortcuts);
            this.loadAcceleratorsDelegate = new Customize.Events.LoadAcceleratorsHandler(this.OnLoadAccelerators);
            this.selectAcceleratorDelegate = new Customize.Events.SelectMenuItemHandler(this.OnSelectAccelerator);
            this.deselectAcceleratorDelegate = new Customize.Events.DeselectMenuItemHandler(this.OnDeselectAccelerator);
            this.acceleratorHotKeyDelegate = new Customize.Events.AcceleratorHotKeyChangeHandler(this.OnAcceleratorHotKeyChange);
            this.acceleratorAltDelegate = new Customize.Events.AcceleratorAltChangeHandler(this.OnAcceleratorAltChange);
            this.acceleratorCtrlDelegate = new Customize.Events.AcceleratorCtrlChangeHandler(this.OnAcceleratorCtrlChange);
            this.acceleratorShiftDelegate = new Customize.Events.AcceleratorShiftChangeHandler(this.OnAcceleratorShiftChange);

            this.model.LoadShortcutsEvent += this.loadShortcutsDelegate;
            this.model.LoadAcceleratorsEvent += this.loadAcceleratorsDelegate;

            // DoWork runs on a worker thread. ProgressChanged and RunWorkerCompleted are raised on
            // the thread that started the worker, which here is the UI thread, so they may touch
            // controls.
            this.SaveAcceleratorProgressBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Save);
            this.SaveAcceleratorProgressBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ProgressChanged);
            this.SaveAcceleratorProgressBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.WorkerCompleted);

            this.ReloadAcceleratorProgressBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Reload);
            this.ReloadAcceleratorProgressBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ProgressChanged);
            this.ReloadAcceleratorProgressBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.WorkerCompleted);

            // Each list item is shown by its DisplayName property and valued by its ID property.
            this.acceleratorListBox.DisplayMember = "DisplayName";
            this.acceleratorListBox.ValueMember = "ID";
        }

        /// <summary>
        /// Call after the store and culture are set, because Translate reads the store on first
        /// use. The placeholder accelerator's HotKey and Name take the localized "none" text.
        /// </summary>
        public void SetText()
        {
            this.hotKeyLabel.Text = string.Format("{0}:", Localize.Translate("Text_Shortcut", ""));
            this.shiftCheckBox.Text = Localize.Translate("Text_Shift", "");
            this.altCheckBox.Text = Localize.Translate("Text_Alt", "");
            this.ctrlCheckBox.Text = Localize.Translate("Text_Ctrl", "");
            this.saveShorcutsButton.Text = Localize.Translate("Text_Ok", "");
            this.discardButton.Text = Localize.Translate("Text_Discard", "");
            this.Text = Localize.Translate("Text_Shortcuts", "");
            this.accelerator1.HotKey = Localize.Translate("HotKey_None", "");
            this.accelerator1.Name = Localize.Translate("HotKey_None", "");
        }

        #region Event Handlers
        /// <summary>
        /// args.Item must be an ICustomizeItem. A null item leaves the controls as they are.
        /// </summary>
        public void OnSelectAccelerator(object sender, Customize.Events.MenuItemEventArgs args)
        {
            LorneNex.ICustomizeItem item = (LorneNex.ICustomizeItem)args.Item;

            if (item != null)
            {
                this.hotKeyComboBox.Enabled = true;
                this.altCheckBox.Enabled = true;
                this.ctrlCheckBox.Enabled = true;
                this.shiftCheckBox.Enabled = true;
                // Setting Text on a drop-down list selects the matching entry. A changed selection
                // raises hotKeyComboBox_SelectedIndexChanged with loadingAccelerator false, so the
                // in-use check runs.
                this.hotKeyComboBox.Text = item.Shortcut.Accelerator.HotKey;
                this.altCheckBox.Checked = item.Shortcut.Accelerator.AltKey;
                this.ctrlCheckBox.Checked = item.Shortcut.Accelerator.CtrlKey;
                this.shiftCheckBox.Checked = item.Shortcut.Accelerator.ShiftKey;
            }
        }

        /// <summary>
        /// Only disables editing; the shown values stay until another item is selected.
        /// </summary>
        public void OnDeselectAccelerator(object sender, Customize.Events.MenuItemEventArgs args)
        {
            this.hotKeyComboBox.Enabled = false;
            this.altCheckBox.Enabled = false;
            this.ctrlCheckBox.Enabled = false;
            this.shiftCheckBox.Enabled = false;
        }

        public void OnAcceleratorHotKeyChange(object sender, Customize.Events.AcceleratorChangeEventArgs args)
        {
        }

        public void OnAcceleratorAltChange(object sender, Customize.Events.AcceleratorChangeEventArgs args)
        {
        }

        public void OnAcceleratorCtrlChange(object sender, Customize.Events.AcceleratorChangeEventArgs args)
        {
        }

        public void OnAcceleratorShiftChange(object sender, Customize.Events.AcceleratorChangeEventArgs args)
        {
        }

        /// <summary>
        /// Commands must be a LorneNex.ListBox, whose Items become the list's data. Null Commands
        /// keep the current list. Save is disabled because the loaded state has nothing pending.
        /// </summary>
        public void OnLoadShortcuts(object sender, Customize.Events.LoadCommandsEventArgs args)
        {
            if (args.Commands != null)
            {
                this.acceleratorListBox.DataSource = ((LorneNex.ListBox)args.Commands).Items;
            }
            this.saveShorcutsButton.Enabled = false;
        }

        /// <summary>
        /// Null Accelerators adds nothing but still disables Save.
        /// </summary>
        public void OnLoadAccelerators(object sender, Customize.Events.LoadAcceleratorsEventArgs args)
        {
            if (args.Accelerators != null)
            {
                foreach (LorneNex.Accelerator accelerator in args.Accelerators)
                {
                    if (!accelerator.IsHidden)
                    {
                        // Entries are appended to what the list already holds. The first entry
                        // added sits at index 0, which the handlers treat as no hot key: it clears
                        // and disables the modifier boxes.
                        this.hotKeyComboBox.Items.Add(accelerator);
                    }
                }
            }
            this.saveShorcutsButton.Enabled = false;
        }

        /// <summary>
        /// Runs after the handler that posted it has returned. It beeps and shows the last conflict
        /// in red.
        /// </summary>
        private void delayedMessage()
        {
            System.Console.Beep();
            toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
            toolStripStatusLabel1.Text = string.Format("{0}:{1}", Localize.Translate("Text_Error", ""), message);
        }


        /// <summary>
        /// Shows the selected item's accelerator in the controls. A match is the hot key entry with
        /// the same ID whose item accelerator is not a factory one. A factory accelerator never
        /// matches, so its controls end up disabled.
        /// </summary>
        private void acceleratorListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no item selected, e.g. once the list is emptied, there is nothing to show.
            if (this.acceleratorListBox.SelectedItem == null)
            {
                return;
            }

            // The selected item's Shortcut.Accelerator is read on every pass.
            for (int i = 0; i < this.hotKeyComboBox.Items.Count; i++)
            {
                if (((LorneNex.Accelerator)this.hotKeyComboBox.Items[i]).ID == ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.ID &&
                    !((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.IsFactory)
                {
                    bool isFactory = ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.IsFactory;
                    // The Save state is kept and restored below. Selecting the entry and setting
                    // the boxes raise change handlers that enable Save, though loading changes
                    // nothing that needs saving.
                    bool buttonState = this.saveShorcutsButton.Enabled;
                    // In this branch isFactory is false, so the boxes follow the entry selected
                    // before the move to i. The combo handler then sets them again for the new
                    // index.
                    this.altCheckBox.Enabled = !(isFactory || this.hotKeyComboBox.SelectedIndex == 0);
                    this.ctrlCheckBox.Enabled = !(isFactory || this.hotKeyComboBox.SelectedIndex == 0);
                    this.shiftCheckBox.Enabled = !(isFactory || this.hotKeyComboBox.SelectedIndex == 0);
                    this.hotKeyComboBox.Enabled = !isFactory;

                    if (isFactory)
                    {
                        return;
                    }

                    // Setting SelectedIndex to the index it already has raises no event.
                    this.loadingAccelerator = true;
                    this.hotKeyComboBox.SelectedIndex = i;
                    // The boxes are set after the combo because selecting index 0 unchecks them.
                    this.altCheckBox.Checked = ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.AltKey;
                    this.ctrlCheckBox.Checked = ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.CtrlKey;
                    this.shiftCheckBox.Checked = ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.ShiftKey;
                    this.loadingAccelerator = false;

                    this.saveShorcutsButton.Enabled = buttonState;

                    return;
                }

                // Runs for each entry that does not match, so editing stays disabled unless a
                // later entry matches and returns.
                this.altCheckBox.Enabled = false;
                this.ctrlCheckBox.Enabled = false;
                this.shiftCheckBox.Enabled = false;
                this.hotKeyComboBox.Enabled = false;
            }

            // With no match, the selection moves to entry 0. If it was not already 0, this raises
            // the combo handler with loadingAccelerator false. Unless the item is a factory
            // accelerator, the item then takes entry 0 after the in-use check, and Save is
            // enabled.
            if (((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator != null)
            {
                if (this.hotKeyComboBox.Items.Count > 0)
                {
                    this.hotKeyComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Expects a selected list item that is an ICustomizeItem. Index 0 means no hot key.
        /// </summary>
        private void hotKeyComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Unchecking raises each box's CheckedChanged handler, and those run before the rest
            // of this method.
            if (((ComboBox)sender).SelectedIndex == 0)
            {
                this.altCheckBox.Checked = false;
                this.ctrlCheckBox.Checked = false;
                this.shiftCheckBox.Checked = false;

                this.altCheckBox.Enabled = false;
                this.ctrlCheckBox.Enabled = false;
                this.shiftCheckBox.Enabled = false;
            }
            else
            {
                this.altCheckBox.Enabled = true;
                this.ctrlCheckBox.Enabled = true;
                this.shiftCheckBox.Enabled = true;
            }

            int i = ((ComboBox)sender).SelectedIndex;

            // Factory accelerators are never changed here, although the boxes have already been
            // reset above.
            if (((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.IsFactory)
            {
                return;
            }

            // While loading there is no check. Otherwise a candidate is built from entry i and the
            // boxes, and a non-null result is the accelerator already in use. The constructor
            // takes Ctrl, Alt and Shift in that order.
            LorneNex.Accelerator accelerator = !this.loadingAccelerator
                                              ? this.model.IsCommandAcceleratorUsed((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem,
                                                                                    new LorneNex.Accelerator(((ComboBox)sender).Items[i] == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)((ComboBox)sender).Items[i]).ID,
                                                                                                            ((ComboBox)sender).Items[i] == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)((ComboBox)sender).Items[i]).GUID,
                                                                                                            ((ComboBox)sender).Items[i] == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)((ComboBox)sender).Items[i]).Name,
                                                                                                            this.ctrlCheckBox.Checked,
                                                                                                            this.altCheckBox.Checked,
                                                                                                            this.shiftCheckBox.Checked))
                                              : null;

            // Accepted: the item takes the entry's key. The GUID goes through Format, so a null
            // GUID is stored as "".
            if (accelerator == null)
            {
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.HotKey = ((LorneNex.Accelerator)((ComboBox)sender).Items[i]).HotKey;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.ID = ((LorneNex.Accelerator)((ComboBox)sender).Items[i]).ID;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.Name = ((LorneNex.Accelerator)((ComboBox)sender).Items[i]).Name;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.GUID = string.Format("{0}", ((LorneNex.Accelerator)((ComboBox)sender).Items[i]).GUID);

                // While loading, the item keeps its stored modifiers, because the boxes have not
                // yet been set from it.
                if (!this.loadingAccelerator)
                {
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.AltKey = this.altCheckBox.Checked;
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.CtrlKey = this.ctrlCheckBox.Checked;
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.ShiftKey = this.shiftCheckBox.Checked;
                }

                // Only menu items show the shortcut text next to their caption.
                if (this.acceleratorListBox.SelectedItem is LorneNex.MenuItem)
                {
                    ((LorneNex.MenuItem)this.acceleratorListBox.SelectedItem).ShortcutKeyDisplayString = ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.DisplayName;
                }

                // Any accepted change leaves something to save.
                this.saveShorcutsButton.Enabled = true;
                this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
                this.toolStripStatusLabel1.Text = defaultMessage;
            }
            else
            {
                // On a conflict the item keeps its accelerator, but the controls still show the
                // rejected choice.
                message =
                    string.Format("{0} [{1}] {2}", Localize.Translate("Text_Shortcut", ""), accelerator.DisplayName, Localize.Translate("Warning_ShortcutAlreadyUsedByCommand", ""));
                // Posted so the error appears after this handler returns.
                this.BeginInvoke(new MethodInvoker(delayedMessage));
            }

            // Redraws the list so a changed shortcut shows at once.
            this.acceleratorListBox.Refresh();
        }

        /// <summary>
        /// The three check box handlers follow the same steps as the combo handler, with the
        /// changed modifier taken from the sender, so a change to one belongs in all three.
        /// </summary>
        private void altCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.IsFactory)
            {
                return;
            }

            // The key comes from the selected hot key entry, with Alt from this box.
            LorneNex.Accelerator accelerator = !this.loadingAccelerator
                                              ? this.model.IsCommandAcceleratorUsed((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem,
                                                                                    new LorneNex.Accelerator(this.hotKeyComboBox.SelectedItem == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).ID,
                                                                                                            this.hotKeyComboBox.SelectedItem == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).GUID,
                                                                                                            this.hotKeyComboBox.SelectedItem == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).Name,
                                                                                                            this.ctrlCheckBox.Checked,
                                                                                                            ((CheckBox)sender).Checked,
                                                                                                            this.shiftCheckBox.Checked))
                                              : null;

            // The accepted path reads the selected hot key entry, so one must be selected.
            if (accelerator == null)
            {
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.HotKey = ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).HotKey;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.ID = ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).ID;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.Name = ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).Name;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.GUID =
                    string.Format("{0}", ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).GUID);

                if (!this.loadingAccelerator)
                {
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.AltKey = ((CheckBox)sender).Checked;
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.CtrlKey = this.ctrlCheckBox.Checked;
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.ShiftKey = this.shiftCheckBox.Checked;
                }

                if (this.acceleratorListBox.SelectedItem is LorneNex.MenuItem)
                {
                    ((LorneNex.MenuItem)this.acceleratorListBox.SelectedItem).ShortcutKeyDisplayString = ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.DisplayName;
                }

                this.saveShorcutsButton.Enabled = true;
                this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
                this.toolStripStatusLabel1.Text = defaultMessage;
            }
            else
            {
                message =
                    string.Format("{0} [{1}] {2}", Localize.Translate("Text_Shortcut", ""), accelerator.DisplayName, Localize.Translate("Warning_ShortcutAlreadyUsedByCommand", ""));
                this.BeginInvoke(new MethodInvoker(delayedMessage));
            }

            this.acceleratorListBox.Refresh();
        }

        /// <summary>
        /// Same as altCheckBox_CheckedChanged, with Ctrl taken from the sender.
        /// </summary>
        private void ctrlCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.IsFactory)
            {
                return;
            }

            LorneNex.Accelerator accelerator = !this.loadingAccelerator
                                              ? this.model.IsCommandAcceleratorUsed((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem,
                                                                                    new LorneNex.Accelerator(this.hotKeyComboBox.SelectedItem == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).ID,
                                                                                                            this.hotKeyComboBox.SelectedItem == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).GUID,
                                                                                                            this.hotKeyComboBox.SelectedItem == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).Name,
                                                                                                            ((CheckBox)sender).Checked,
                                                                                                            this.altCheckBox.Checked,
                                                                                                            this.shiftCheckBox.Checked))
                                              : null;

            if (accelerator == null)
            {
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.HotKey = ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).HotKey;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.ID = ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).ID;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.Name = ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).Name;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.GUID =
                    string.Format("{0}", ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).GUID);

                if (!this.loadingAccelerator)
                {
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.AltKey = this.altCheckBox.Checked;
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.CtrlKey = ((CheckBox)sender).Checked;
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.ShiftKey = this.shiftCheckBox.Checked;
                }

                if (this.acceleratorListBox.SelectedItem is LorneNex.MenuItem)
                {
                    ((LorneNex.MenuItem)this.acceleratorListBox.SelectedItem).ShortcutKeyDisplayString = ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.DisplayName;
                }

                this.saveShorcutsButton.Enabled = true;
                this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
                this.toolStripStatusLabel1.Text = defaultMessage;
            }
            else
            {
                message =
                    string.Format("{0} [{1}] {2}", Localize.Translate("Text_Shortcut", ""), accelerator.DisplayName, Localize.Translate("Warning_ShortcutAlreadyUsedByCommand", ""));
                this.BeginInvoke(new MethodInvoker(delayedMessage));
            }

            this.acceleratorListBox.Refresh();
        }

        /// <summary>
        /// Same as altCheckBox_CheckedChanged, with Shift taken from the sender.
        /// </summary>
        private void shiftCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.IsFactory)
            {
                return;
            }

            LorneNex.Accelerator accelerator = !this.loadingAccelerator
                                              ? this.model.IsCommandAcceleratorUsed((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem,
                                                                                    new LorneNex.Accelerator(this.hotKeyComboBox.SelectedItem == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).ID,
                                                                                                            this.hotKeyComboBox.SelectedItem == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).GUID,
                                                                                                            this.hotKeyComboBox.SelectedItem == null
                                                                                                            ? ""
                                                                                                            : ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).Name,
                                                                                                            this.ctrlCheckBox.Checked,
                                                                                                            this.altCheckBox.Checked,
                                                                                                            ((CheckBox)sender).Checked))
                                              : null;

            if (accelerator == null)
            {
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.HotKey = ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).HotKey;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.ID = ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).ID;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.Name = ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).Name;
                ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.GUID =
                    string.Format("{0}", ((LorneNex.Accelerator)this.hotKeyComboBox.SelectedItem).GUID);

                if (!this.loadingAccelerator)
                {
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.AltKey = this.altCheckBox.Checked;
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.CtrlKey = this.ctrlCheckBox.Checked;
                    ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.ShiftKey = ((CheckBox)sender).Checked;
                }

                if (this.acceleratorListBox.SelectedItem is LorneNex.MenuItem)
                {
                    ((LorneNex.MenuItem)this.acceleratorListBox.SelectedItem).ShortcutKeyDisplayString = ((LorneNex.ICustomizeItem)this.acceleratorListBox.SelectedItem).Shortcut.Accelerator.DisplayName;
                }

                this.saveShorcutsButton.Enabled = true;
                this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
                this.toolStripStatusLabel1.Text = defaultMessage;
            }
            else
            {
                message =
                    string.Format("{0} [{1}] {2}", Localize.Translate("Text_Shortcut", ""), accelerator.DisplayName, Localize.Translate("Warning_ShortcutAlreadyUsedByCommand", ""));
                this.BeginInvoke(new MethodInvoker(delayedMessage));
            }

            this.acceleratorListBox.Refresh();
        }

        /// <summary>
        /// Both buttons are disabled first: RunWorkerAsync throws InvalidOperationException while
        /// the worker is still busy.
        /// </summary>
        private void saveShorcutsButton_Click(object sender, System.EventArgs e)
        {
            this.saveShorcutsButton.Enabled = false;
            this.discardButton.Enabled = false;
            this.altCheckBox.Enabled = false;
            this.ctrlCheckBox.Enabled = false;
            this.shiftCheckBox.Enabled = false;
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
            this.toolStripProgressBar1.Visible = true;
            this.toolStripStatusLabel1.Text = string.Format("{0}...", Localize.Translate("Text_SavingShortcuts", ""));
            this.SaveAcceleratorProgressBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The same lock-out as Save before the reload runs.
        /// </summary>
        private void discardButton_Click(object sender, System.EventArgs e)
        {
            this.saveShorcutsButton.Enabled = false;
            this.discardButton.Enabled = false;
            this.altCheckBox.Enabled = false;
            this.ctrlCheckBox.Enabled = false;
            this.shiftCheckBox.Enabled = false;
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel1.Text = string.Format("{0}...", Localize.Translate("Text_LoadingShortcuts", ""));
            this.ReloadAcceleratorProgressBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. An exception ends the work and reaches WorkerCompleted as
        /// e.Error.
        /// </summary>
        private void Reload(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.model.ReloadShortcuts();
        }

        /// <summary>
        /// Runs on the worker thread, like Reload.
        /// </summary>
        private void Save(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.model.SaveShortcuts();
        }

        private void ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Shared by save and reload; it restores the idle state of the controls.
        /// </summary>
        private void WorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.toolStripProgressBar1.Value = 0;
            this.toolStripStatusLabel1.Text = "";
            this.acceleratorListBox.Refresh();
            // After a save or reload nothing is pending, so Save waits for the next accepted
            // change.
            this.saveShorcutsButton.Enabled = false;
            this.discardButton.Enabled = true;

            this.altCheckBox.Enabled = true;
            this.ctrlCheckBox.Enabled = true;
            this.shiftCheckBox.Enabled = true;
            this.toolStripProgressBar1.Visible = false;
        }
        #endregion
    }
}
