/*
 * Shows a Windows Forms designer for editing one context menu held in a CustomizeModel, keeping
 * the form's controls and the model's menu in step in both directions. The constructor subscribes
 * handlers to the model's events, and those handlers refresh the controls from model.ContextMenu:
 * shortcut, columns, name, public and default flags, modalities and skin. Button, list box and
 * tool strip actions call model methods such as AddMenuItem, RemoveSelectedMenuItem and SaveMenu.
 * Model start-up is deferred until the window handle exists, and the menu's Dirty flag puts a
 * confirmation in front of New, Open, Import and Close. When the model has a ready GenericWindow,
 * it receives the settings, shortcuts and menu so the menu can be previewed.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MSXML2;

using Customize.Common;
using Customize.Events;

using LorneNex;

using PresentationControls;

using ConfigurationGUI;
using ConfigurationGUI.Model;
using ConfigurationGUI.View;


namespace Customize
{
	public class ContextMenuDesigner : Form
	{
        /// <summary>
        /// Model given to the constructor. Every handler reads the menu being edited through
        /// model.ContextMenu, which the constructor points at the contextMenu list box on this
        /// form.
        /// </summary>
        private CustomizeModel model;
        // Whether or not to display exception stack trace
        //
        private bool displayExceptions;

        /// <summary>
        /// Each delegate field holds a handler that the constructor subscribes to the model event
        /// of the matching name.
        /// </summary>
        private ContextMenuChangeHandler    contextMenuChangeDelegate;
        private SelectMenuItemHandler       selectMenuItemDelegate;
        private DeselectMenuItemHandler     deselectMenuItemDelegate;
        private AddMenuItemHandler          addMenuItemDelegate;
        private RemoveMenuItemHandler       removeMenuItemDelegate;
        private LoadCommandsHandler         loadCommandsDelegate;
        private LoadMenuRefsHandler         loadPrivateMenuRefsDelegate;
        private LoadMenuRefsHandler         loadPublicMenuRefsDelegate;
        private GenericWindowHandler        genericWindowChangeDelegate;
        private ErrorHandler                errorDelegate;

        private LoadAcceleratorsHandler     loadAcceleratorsDelegate;
        private AcceleratorChangeHandler    acceleratorChangeDelegate;

        private LoadModalitiesHandler       loadModalitiesChangeDelegate;

        /// <summary>
        /// Built the first time Preferences is clicked and reused for every later dialog.
        /// </summary>
        PreferencesForm preferencesForm;

        /// <summary>
        /// Set after OnContextMenuChange has pushed settings, shortcuts and the menu to a ready
        /// GenericWindow. Later menu changes skip that push, and the preview button repeats it on
        /// each click instead.
        /// </summary>
        private bool initGenericWindow;
        /// <summary>
        /// Set by WndProc when the exit message arrives, so that OnClosing does not unregister the
        /// GenericWindow or clean up the model a second time.
        /// </summary>
        private bool exit;

        private IContainer components;
        private ToolTip modalityToolTip;
        private ToolTip menuItemNameToolTip;
        private ToolTip menuItemIDToolTip;
        private ToolTip acceleratorMenuItemToolTip;
        private ToolTip acceleratorMenuItemIDToolTip;
        private TabPage tabPage1;
        private AcceleratorTab acceleratorTab;
        private Button importButton;
        private GroupBox PublicContextMenuGroupBox;
        private ComboBox publicContextMenusComboBox;
        private Button addSeparator;
        private Button downButton;
        private Button upButton;
        private Button addButton;
        private Button removeButton;
        private GroupBox contextMenuGroupBox;
        private ToolStrip toolStrip1;
        private ComboBox columnsComboBox;
        private Label columnsLabel;
        private TextBox contextMenuIdTextBox;
        private Label contextMenuIdLabel;
        private TextBox contextMenuNameTextBox;
        private Label contextMenuNameLabel;
        private ComboBox hotKeyComboBox;
        private Label contextMenuHotKeyLable;
        private GroupBox groupBox2;
        private Label menuItemGuidLabel;
        private TextBox menuItemGUIDTextBox;
        private TextBox menuItemIDTextBox;
        private Label menuItemIdLabel;
        private PictureBox iconBox;
        private Label menuItemLabel;
        private TextBox menuItemNameTextBox;
        private TabControl PreferencesTabControl;
        private LorneNex.ListBox contextMenu;
        private LorneNex.ListBox allCommandsListBox;
        private ToolStripDropDownButton fileToolStripDropDownButton;
        private ToolStripButton toolStripNewButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripSaveButton;
        private ToolStripButton toolStripSaveAsButton;
        private ToolStripDropDownButton editToolStripDropDownButton;
        private ToolStripMenuItem preferencesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripDeleteButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton previewToolStripButton;
        private CheckBox PublicCheckBox;
        private CheckBox DefaultCheckBox;
        private Label sknLabel;
        private ComboBox contextMenuSkinComboBox;
        private ToolStripMenuItem toolStripOpenButton;
        private Label modalityLabel;
        private CheckBoxComboBox modalityComboBox;
        private LorneNex.Shortcut shortcut1;
        private Accelerator accelerator1;
        private LorneNex.Shortcut shortcut2;
        private Accelerator accelerator2;
        private LorneNex.Shortcut shortcut3;
        private Accelerator accelerator3;
        private LorneNex.Shortcut shortcut4;
        private Accelerator accelerator4;

        public CustomizeModel Model { get; set; }

        /// <summary>
        /// Index the hotkey combo held after the last run of its change handler. It is used to roll
        /// back a rejected accelerator and to tell a real change from the re-entry that the
        /// rollback causes. -1 means nothing has been selected yet.
        /// </summary>
        private int previousHotKeyComboBoxIndex = -1;

		/**
		 * Constructor.
		 */
		public ContextMenuDesigner(CustomizeModel model)
		{
            // The model is assigned before InitializeComponent because that method passes
            // this.model to the AcceleratorTab it creates; if the call came first, the tab would
            // get null.
            this.model = model;

            // events
            //
            this.contextMenuChangeDelegate = new ContextMenuChangeHandler(OnContextMenuChange);
            this.selectMenuItemDelegate = new SelectMenuItemHandler(OnSelectedMenuItem);
            this.deselectMenuItemDelegate = new DeselectMenuItemHandler(OnDeselectedMenuItem);
            this.addMenuItemDelegate = new AddMenuItemHandler(OnAddItem);
            this.removeMenuItemDelegate = new RemoveMenuItemHandler(OnRemoveItem);
            this.loadCommandsDelegate = new LoadCommandsHandler(OnLoadCommands);
            this.loadPrivateMenuRefsDelegate = new LoadMenuRefsHandler(OnLoadPrivateMenusReferences);
            this.loadPublicMenuRefsDelegate = new LoadMenuRefsHandler(OnLoadPublicMenusReferences);
            this.genericWindowChangeDelegate = new GenericWindowHandler(OnGenericWindowChange);
            this.errorDelegate = new ErrorHandler(OnError);
            this.acceleratorChangeDelegate = new AcceleratorChangeHandler(OnAcceleratorChange);
            this.loadAcceleratorsDelegate = new LoadAcceleratorsHandler(OnLoadAccelerators);
            this.loadModalitiesChangeDelegate = new LoadModalitiesHandler(OnLoadModalities);

            // The handlers attached here touch controls that only exist after InitializeComponent
            // below, so an event raised in between would find those fields still null.
            this.model.ContextMenuChangeEvent += this.contextMenuChangeDelegate;
            this.model.SelectMenuItemEvent    += this.selectMenuItemDelegate;
            this.model.DeselectMenuItemEvent += this.deselectMenuItemDelegate;
            this.model.AddMenuItemEvent       += this.addMenuItemDelegate;
            this.model.RemoveMenuItemEvent    += this.removeMenuItemDelegate;
            this.model.LoadCommandsEvent      += this.loadCommandsDelegate;
            this.model.LoadPrivateMenuRefsEvent += this.loadPrivateMenuRefsDelegate;
            this.model.LoadPublicMenuRefsEvent += this.loadPublicMenuRefsDelegate;
            this.model.GenericWindowChangeEvent += this.genericWindowChangeDelegate;
            this.model.ErrorEvent += this.errorDelegate;
            this.model.AcceleratorChangeEvent += this.acceleratorChangeDelegate;
            this.model.LoadAcceleratorsEvent += this.loadAcceleratorsDelegate;
            this.model.LoadModalitiesChangeEvent += this.loadModalitiesChangeDelegate;

            InitializeComponent();

			// The hotkey combo holds Accelerator objects. It shows their Name, and ValueMember ID
			// lets SelectedValue below pick an entry by accelerator ID.
			this.hotKeyComboBox.DisplayMember       = "Name";
			this.hotKeyComboBox.ValueMember         = "ID";

			this.allCommandsListBox.DisplayMember	= "DisplayName";

			this.allCommandsListBox.ValueMember		= "ID";

            // These add a double-click add, an Enter add, and keyboard syncing plus Delete to the
            // command list; its SelectedIndexChanged handler is hooked inside InitializeComponent
            // instead.
            this.allCommandsListBox.MouseDown   += new MouseEventHandler(allCommandsListBox_MouseDown);
            this.allCommandsListBox.KeyDown     += new KeyEventHandler(allCommandsListBox_KeyDown);
            this.allCommandsListBox.KeyUp       += new KeyEventHandler(allCommandsListBox_KeyUp);

			// The model's menu is the on-form list box itself, so item changes made by the model
			// show up directly in that list.
			this.model.ContextMenu                  = this.contextMenu;
            // After an item is dropped into the menu list, the header controls are refreshed from
            // the menu.
            this.contextMenu.DragDrop           += new DragEventHandler(ContextMenu_DragDrop);
			this.contextMenu.DisplayMember		= "DisplayName";

            // The initial selection is set before SelectedIndexChanged is hooked on the next line,
            // so this assignment does not call model.SetAccelerator.
            this.hotKeyComboBox.SelectedValue       = this.model.ContextMenu.Shortcut.Accelerator.ID;
			this.hotKeyComboBox.SelectedIndexChanged += new System.EventHandler(this.hotKeyComboBox_SelectedIndexChanged);

		    this.contextMenuSkinComboBox.DropDownStyle  = ComboBoxStyle.DropDownList;
            this.publicContextMenusComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		    this.columnsComboBox.DropDownStyle          = ComboBoxStyle.DropDownList;
			this.hotKeyComboBox.DropDownStyle		= ComboBoxStyle.DropDownList;

            this.modalityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

			this.contextMenuNameTextBox.CausesValidation = true;
            // The skin combo stays hidden, but its change handler still runs whenever
            // OnContextMenuChange sets its SelectedIndex in code.
            this.contextMenuSkinComboBox.Visible = false;
            this.sknLabel.Visible = false;

            // Add stays off until a command is selected; the list and menu handlers switch it on
            // and off after that.
            this.addButton.Enabled = false;
		}


        /**
         * Create Control event
         */
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // The worker only marshals back to the UI thread with BeginInvoke, so InitializeModel
            // runs on the UI thread once it pumps messages, after the window handle exists, which
            // model.Initialize needs. (Mono runs an Invoke made this early on the worker itself.)
            BackgroundWorker asyncLoadBackgroundWorker = new BackgroundWorker();
            asyncLoadBackgroundWorker.DoWork += new DoWorkEventHandler(this.InitializeModelAsync);
            asyncLoadBackgroundWorker.RunWorkerAsync();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Runs on the worker thread and does no work itself. BeginInvoke posts InitializeModel to
        /// the UI thread's message queue and returns at once.
        /// </summary>
        private void InitializeModelAsync(object sender, DoWorkEventArgs e)
        {
            this.BeginInvoke(new InitializeModelDelegate(this.InitializeModel));
        }

        private delegate void InitializeModelDelegate();
        /// <summary>
        /// Runs on the UI thread. The form is disabled while model.Initialize works with the window
        /// handle, then the controls are synced from the menu and their captions are set.
        /// </summary>
        private void InitializeModel()
        {
            this.Enabled = false;

            this.model.Initialize(this.Handle);
            this.Enabled = true;

            this.PublicCheckBox.Enabled = XPersist.isAdmin();
            // The controls are filled directly here, without waiting for a model event.
            OnContextMenuChange(this.model.ContextMenu, new ContextMenuEventArgs(this.model.ContextMenu));

            this.SetText();
            // Reset after the sync because that sync fires control handlers that write name,
            // columns, shared and default values back into the menu. Without the reset, an
            // untouched menu would trigger the unsaved-changes prompts.
            this.model.ContextMenu.Dirty = false;

            this.Activate();
        }

        /**
         * Set our labels
         */
        public void SetText()
        {
            this.Text = Localize.Translate("Text_SynapseDesigner");
            // The title gets a translated admin suffix in parentheses only when XPersist.isAdmin()
            // is true, for example "Designer (Admin)".
            this.Text = String.Format("{0}{1}", this.Text, XPersist.isAdmin() ? String.Format(" ({0})", Localize.Translate("Text_Admin")) : "");

            // InitializeComponent starts the four placeholder accelerators with literal "<None>"
            // or "HotKey_None" text; here both HotKey and Name get the translated none text.
            // hotKeyComboBox_SelectedIndexChanged compares the combo text against that same
            // translation.
            this.accelerator1.HotKey = Localize.Translate("HotKey_None");
            this.accelerator1.Name = Localize.Translate("HotKey_None");
            this.accelerator2.HotKey = Localize.Translate("HotKey_None");
            this.accelerator2.Name = Localize.Translate("HotKey_None");
            this.accelerator3.HotKey = Localize.Translate("HotKey_None");
            this.accelerator3.Name = Localize.Translate("HotKey_None");
            this.accelerator4.HotKey = Localize.Translate("HotKey_None");
            this.accelerator4.Name = Localize.Translate("HotKey_None");

            // Context Menus
            //
            this.tabPage1.Text                      = Localize.Translate("Text_ContextMenu");

            // The arrows point the way each button moves items: Import and Add toward the menu on
            // the right, Remove back toward the commands on the left.
            this.importButton.Text                  = String.Format("{0} >", Localize.Translate("Text_Import"));
            this.PublicContextMenuGroupBox.Text     = Localize.Translate("Text_PublicContextMenus");
            // The separator button caption is split over two lines, the translated word Add above
            // the word Separator.
            this.addSeparator.Text                  = String.Format("{0} \r\n{1}", Localize.Translate("Add"), Localize.Translate("Separator"));
            this.downButton.Text                    = Localize.Translate("Text_Down");
            this.upButton.Text                      = Localize.Translate("Text_Up");
            this.addButton.Text                     = String.Format("{0} >", Localize.Translate("Text_Add"));
            this.removeButton.Text                  = String.Format("< {0}", Localize.Translate("Text_Remove"));

            this.contextMenuGroupBox.Text           = Localize.Translate("Text_PrivateContextMenus");

            this.sknLabel.Text                      = String.Format("{0}:", Localize.Translate("Text_Skin"));
            this.modalityLabel.Text                 = String.Format("{0}:", Localize.Translate("Text_SOPClass"));

            this.PublicCheckBox.Text                = Localize.Translate("Text_Public");
            this.DefaultCheckBox.Text               = Localize.Translate("Text_Default");

            this.fileToolStripDropDownButton.Text   = Localize.Translate("Text_File");
            this.toolStripNewButton.Text            = Localize.Translate("Text_New");
            this.toolStripOpenButton.Text           = Localize.Translate("Text_Open");
            this.toolStripSaveButton.Text           = Localize.Translate("Text_Save");
            this.toolStripSaveAsButton.Text         = Localize.Translate("Text_SaveAs");
            this.toolStripDeleteButton.Text         = Localize.Translate("Text_Delete");

            this.editToolStripDropDownButton.Text   = Localize.Translate("Text_Edit");
            this.preferencesToolStripMenuItem.Text  = String.Format("{0}...", Localize.Translate("Text_Preferences"));
            this.previewToolStripButton.Text        = Localize.Translate("Text_ShowPreview");

            // The three column choices are rebuilt from translations. Setting Text selects the
            // matching item, which can fire columnsComboBox_SelectedIndexChanged and store
            // Int32.Parse of that text as the menu's column count.
            this.columnsComboBox.Items.Clear();
            this.columnsComboBox.Items.AddRange(new object[] {
                    Localize.Translate("Text_1"),
                    Localize.Translate("Text_2"),
                    Localize.Translate("Text_3") });
            this.columnsComboBox.Text               = Localize.Translate("Text_1");
            this.columnsLabel.Text                  = String.Format("{0}:", Localize.Translate("Text_Columns"));

            this.contextMenuNameLabel.Text          = String.Format("{0}:", Localize.Translate("Text_Name"));
            this.contextMenuHotKeyLable.Text        = String.Format("{0}:", Localize.Translate("Text_Shortcut"));

            this.groupBox2.Text                     = Localize.Translate("Text_Commands");

            this.menuItemIdLabel.Text               = String.Format("{0}:", Localize.Translate("Text_ID"));
            this.menuItemLabel.Text                 = String.Format("{0}", Localize.Translate("Text_MenuItem"));

            // The accelerator tab sets its own captions.
            this.acceleratorTab.SetText();
        }

        /// <summary>
        /// With Conditional("DEBUG"), calls to this method are dropped from builds that do not
        /// define DEBUG. It shows the GUID and ID fields that InitializeComponent hides and turns
        /// on stack traces in OnError.
        /// </summary>
        [Conditional("DEBUG")]
        public void OnDebug()
        {
            this.contextMenuIdLabel.Visible         = true;
            this.contextMenuIdTextBox.Visible       = true;
            this.menuItemGuidLabel.Visible          = true;
            this.menuItemGUIDTextBox.Visible        = true;
            this.menuItemIdLabel.Visible            = true;
            this.menuItemIDTextBox.Visible          = true;

            this.displayExceptions                  = true;
        }

        public void OnError(object sender, ErrorEventArgs args)
        {
            // args.Exception is only read when displayExceptions is true; otherwise an empty
            // string follows the message and the two blank lines.
            MessageBox.Show(String.Format("{0} \n\n {1}", args.Message, displayExceptions ? args.Exception.StackTrace : ""), "Error");
        }

        public void OnLoadPrivateMenusReferences(object sender, LoadMenuRefsEventArgs args)
		{
            // The Open submenu is rebuilt from scratch. Each entry shows the pair's Value, and
            // toolStripOpenItem_Click later loads a menu by that same text.
            this.toolStripOpenButton.DropDownItems.Clear();
            foreach (Pair<String, String> menu in args.Names)
            {
                this.toolStripOpenButton.DropDownItems.Add(menu.Value);
                // The entry just added is the last one, so Count - 1 finds it to attach the click
                // handler.
                this.toolStripOpenButton.DropDownItems[this.toolStripOpenButton.DropDownItems.Count - 1].Click += new System.EventHandler(toolStripOpenItem_Click);
            }
		}

        public void OnLoadPublicMenusReferences(object sender, LoadMenuRefsEventArgs args)
        {
            // The combo holds the Pair objects themselves; importButton_Click casts the selection
            // back to a Pair and imports by its Key.
            this.publicContextMenusComboBox.Items.Clear();
            foreach (Pair<String, String> menu in args.Names)
            {
                this.publicContextMenusComboBox.Items.Add(menu);
            }
        }

		public void OnGenericWindowChange(Object sender, GenericWindowEventArgs args)
        {
            this.contextMenuSkinComboBox.Items.Clear();
            // The skin pairs come from the GenericWindow; OnContextMenuChange later selects the
            // one whose Key equals the menu's Skin.
            foreach (Pair<String, String> skin in ((GenericWindow)args.GenericWindow).menuSkins)
            {
                this.contextMenuSkinComboBox.Items.Add(skin);
            }
        }

		/// <summary>
		/// Copies the current menu's state into the header controls. Model events and several local
		/// handlers call it after edits. It ignores sender and args and always reads
		/// model.ContextMenu.
		/// </summary>
		public void OnContextMenuChange(Object sender, ContextMenuEventArgs args)
		{
            // Setting combo Text selects the matching item and can fire the hotkey and columns
            // change handlers, which write the values back into the model.
            this.hotKeyComboBox.Text                        = this.model.ContextMenu.Shortcut.Accelerator.HotKey;
            this.columnsComboBox.Text                       = this.model.ContextMenu.Columns.ToString();

            this.contextMenuNameTextBox.Text                = this.model.ContextMenu.Caption;
            this.contextMenuIdTextBox.Text                  = this.model.ContextMenu.GUID;

            this.PublicCheckBox.Checked                     = this.model.ContextMenu.Shared;
            this.DefaultCheckBox.Checked                    = this.model.ContextMenu.Default;

            // All modality checks are cleared first, then each entry in the menu's Modality list
            // is checked by its Code, so the combo ends up matching the list exactly.
            this.modalityComboBox.ClearSelection(true);
            this.modalityComboBox.CheckAll(false);
            foreach (Modality modality in this.model.ContextMenu.Modality)
            {
                this.modalityComboBox.SetChecked(modality.Code, true, true);
            }

            // The tooltip shows the combo's string form and is refreshed again in
            // modalityComboBox_CheckBoxCheckedChanged.
            this.modalityToolTip.SetToolTip(this.modalityComboBox, this.modalityComboBox.ToString());
            this.modalityToolTip.ShowAlways = true;
            this.modalityToolTip.AutomaticDelay = 500;

            // Linear search for the first skin whose Key equals the menu's Skin. If none matches,
            // the current selection is left as it is.
            for (int i = 0; i < this.contextMenuSkinComboBox.Items.Count; i++)
            {
                if (((Pair<String, String>)this.contextMenuSkinComboBox.Items[i]).Key == this.model.ContextMenu.Skin)
                {
                    this.contextMenuSkinComboBox.SelectedIndex = i;
                    break;
                }
            }

            // Nothing is sent to the preview window until it exists and reports ready. After that,
            // the first call here loads settings, shortcuts and this menu into it once.
            if (this.model.GenericWindow != null && this.model.GenericWindow.isReady())
            {
                if (!this.initGenericWindow)
                {
                    this.model.GenericWindow.LoadSettings(this.model.Settings);
                    this.model.GenericWindow.LoadShortcuts(this.model.Shortcuts);
                    this.model.GenericWindow.LoadMenu(this.model.ContextMenu.GUID, this.model.ContextMenu);
                    this.initGenericWindow = true;
                }
                this.OnLocationChanged(new EventArgs());
            }
		}

        public void ContextMenu_DragDrop(object sender, DragEventArgs e)
        {
            OnContextMenuChange(this.model.ContextMenu, new ContextMenuEventArgs(this.model.ContextMenu));
        }

        /// <summary>
        /// Runs when an item in the menu list is selected. A separator has no matching command, so
        /// Add goes off and the command list selection is cleared.
        /// </summary>
        public void OnSelectedMenuItem(object sender, MenuItemEventArgs args)
        {
            // A null item passes this cast, but any non-null object that is not an ICustomizeItem
            // throws InvalidCastException.
            ICustomizeItem item = (ICustomizeItem) args.Item;

            if (item != null)
            {
                if (item is Separator)
                {
                    this.addButton.Enabled = false;
                    this.allCommandsListBox.SelectedIndex = -1;
                }
                else if (item is LorneNex.MenuItem)
                {
                    this.addButton.Enabled = true;

                    // Only a LorneNex.MenuItem that is also a ToolStripMenuItem shows its icon and
                    // has its command highlighted in the list.
                    if (item is ToolStripMenuItem)
                    {
                        this.iconBox.Image = ((ToolStripMenuItem)item).Image;
                        for (int i = 0; i < this.allCommandsListBox.Items.Count; i++)
                        {
                            if (((ICustomizeItem) this.allCommandsListBox.Items[i]).ID == item.ID)
                            {
                                // Setting SelectedIndex runs
                                // allCommandsListBox_SelectedIndexChanged. That handler deselects
                                // the menu and then reselects the first menu item with this ID,
                                // which keeps the two lists in step.
                                this.allCommandsListBox.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
                // Any non-null item, separators included, enables remove and move and fills the
                // read-only detail boxes and their tooltips.
                this.removeButton.Enabled   = true;
                this.upButton.Enabled       = true;
                this.downButton.Enabled		= true;

                this.menuItemNameTextBox.Text   = item.Name;
                this.menuItemIDTextBox.Text     = item.ID;
                this.menuItemGUIDTextBox.Text   = item.GUID;

                this.menuItemNameToolTip.SetToolTip(this.menuItemNameTextBox, item.Name);
                this.menuItemNameToolTip.ShowAlways = true;
                this.menuItemNameToolTip.AutomaticDelay = 500;

                this.menuItemIDToolTip.SetToolTip(this.menuItemIDTextBox, item.ID);
                this.menuItemIDToolTip.ShowAlways = true;
                this.menuItemIDToolTip.AutomaticDelay = 500;

            }
            else
            {
                // A null item (nothing selected) disables Add and clears the command list
                // selection.
                this.addButton.Enabled = false;
                this.allCommandsListBox.SelectedIndex = -1;
            }
        }

		public void OnDeselectedMenuItem(object sender, MenuItemEventArgs args)
        {
            // Remove and move are disabled and the detail boxes are cleared; the Add button keeps
            // its current state. Focus returns to the command list so keyboard navigation
            // continues there.
            this.removeButton.Enabled           = false;
            this.upButton.Enabled               = false;
            this.downButton.Enabled				= false;

            this.allCommandsListBox.Focus();

            this.menuItemIDTextBox.Text = "";
            this.menuItemGUIDTextBox.Text = "";
            this.menuItemNameTextBox.Text = "";
        }

		public void OnAddItem(object sender, MenuItemEventArgs args)
		{
            OnContextMenuChange(this.model.ContextMenu, new ContextMenuEventArgs(this.model.ContextMenu));
		}
 
		public void OnRemoveItem(object sender, MenuItemEventArgs args)
        {
            // The selection is cleared before the buttons are disabled and the header is
            // refreshed, so no removed item is left selected.
            this.model.ContextMenu.Deselect();

            this.upButton.Enabled               = false;
            this.downButton.Enabled				= false;

            this.removeButton.Enabled           = false;

            OnContextMenuChange(this.model.ContextMenu, new ContextMenuEventArgs(this.model.ContextMenu));
        }

        public void OnLoadCommands(object sender, LoadCommandsEventArgs args)
        {
            // A null command set leaves the list as it was. Otherwise the list is bound to the
            // Items collection of the list box passed in.
            if (args.Commands != null)
            {
                // The commands are expected as an LorneNex.ListBox, and its Items become this
                // list's data source.
                this.allCommandsListBox.DataSource = ((LorneNex.ListBox)args.Commands).Items;

                // The first command is selected, which may run the selection handler and switch
                // Add on; Add is then turned off so it waits for a user choice.
                if (this.allCommandsListBox.Items.Count > 0)
                {
                    this.allCommandsListBox.SelectedIndex = 0;
                    this.addButton.Enabled = false;
                }
            }
        }

        public void OnAcceleratorHotKeyChange(object sender, AcceleratorChangeEventArgs args)
        {
        }

        public void OnAcceleratorAltChange(object sender, AcceleratorChangeEventArgs args)
        {
        }

        public void OnAcceleratorCtrlChange(object sender, AcceleratorChangeEventArgs args)
        {
        }

        public void OnAcceleratorShiftChange(object sender, AcceleratorChangeEventArgs args)
        {
        }

        public void OnAcceleratorChange(object sender, AcceleratorChangeEventArgs args)
        {
            // With DropDownList style, setting Text selects the accelerator of that name and runs
            // hotKeyComboBox_SelectedIndexChanged.
            this.hotKeyComboBox.Text = args.Accelerator.Name;
        }

        public void OnLoadAccelerators(Object sender, LoadAcceleratorsEventArgs args)
        {
            // Visible accelerators are appended to what the combo already holds; those with
            // IsHidden set are left out.
            if (args.Accelerators != null)
            {
                foreach (Accelerator item in args.Accelerators)
                {
                    if (!item.IsHidden)
                    {
                        this.hotKeyComboBox.Items.Add(item);
                    }
                }
            }

            if (this.hotKeyComboBox.Items.Count > 0)
            {
                 // Selecting index 0 fires hotKeyComboBox_SelectedIndexChanged, which sends that
                 // accelerator to model.SetAccelerator.
                 this.hotKeyComboBox.SelectedIndex = 0;
            }
        }

        public void OnLoadModalities(Object sender, LoadModalitiesEventArgs args)
        {
            // Items are appended; OnContextMenuChange later checks them by their Code.
            if (args.Modalities != null)
            {
                foreach (Modality item in args.Modalities)
                {
                    this.modalityComboBox.Items.Add(item);
                }
            }
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            // Does nothing without a selection. A clean menu is imported right away; a dirty one
            // is imported only after the user answers Yes.
            if (0 <= this.publicContextMenusComboBox.SelectedIndex)
            {
                if (!this.model.ContextMenu.Dirty)
                {
                    this.model.ImportPublicMenu(((Pair<String, String>)this.publicContextMenusComboBox.SelectedItem).Key);
                    // Clearing the selection disables Import through
                    // publicContextMenusComboBox_SelectedIndexChanged. Save As and Delete go off,
                    // as after New.
                    this.publicContextMenusComboBox.SelectedIndex = -1;
                    this.toolStripSaveAsButton.Enabled = false;
                    this.toolStripDeleteButton.Enabled = false;
                }
                else
                {
                    if (this.model.ContextMenu.Dirty && MessageBox.Show(Localize.Translate("Warning_UnsavedChangesCreate"), Localize.Translate("Text_ConfirmNew"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.model.ImportPublicMenu(((Pair<String, String>)this.publicContextMenusComboBox.SelectedItem).Key);
                        this.publicContextMenusComboBox.SelectedIndex = -1;
                        this.toolStripSaveAsButton.Enabled = false;
                        this.toolStripDeleteButton.Enabled = false;
                    }
                }
            }
        }
        
		private void addButton_Click(object sender, EventArgs e)
        {
            // The index is checked against the list bounds before the selected command is cast to
            // ToolStripItem and added to the menu.
            if (this.allCommandsListBox.SelectedIndex >= 0 && this.allCommandsListBox.SelectedIndex < this.allCommandsListBox.Items.Count)
            {
                ToolStripItem item = (ToolStripItem)this.allCommandsListBox.Items[this.allCommandsListBox.SelectedIndex];
                this.model.AddMenuItem(item);
            }
        }

        private void addSeparator_Click(object sender, EventArgs e)
        {
           this.model.AddSeperator();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // Remove, Up and Down all act on the item the model currently has selected.
            this.model.RemoveSelectedMenuItem();
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            this.model.MoveSelectedItemUp();
        }

        private void downButton_Click(object sender, EventArgs e)
        {
            this.model.MoveSelectedItemDown();
        }

        /// <summary>
        /// Runs when the command selection changes. The list box's own OnSelectedIndexChanged is
        /// forwarded first, then the menu is deselected and Add starts off.
        /// </summary>
        private void allCommandsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.allCommandsListBox.OnSelectedIndexChanged(sender, e);

            this.addButton.Enabled      = false;
            // The selection is cast to LorneNex.MenuItem, so a null selection leaves item null,
            // and any other item type throws.
            LorneNex.MenuItem item      = (LorneNex.MenuItem)((LorneNex.ListBox)sender).SelectedItem;

            model.ContextMenu.Deselect();

            if (item != null)
            {
                this.addButton.Enabled = true;
                // The first menu item whose ID equals the command's ID becomes the model's
                // selected item and enables the move and remove buttons. For example, a command
                // whose ID is already in the menu at position 2 selects that entry.
                for (int i = 0; i < this.model.ContextMenu.Items.Count; i++)
                {
                    if (((ICustomizeItem)this.model.ContextMenu.Items[i]).ID == item.ID)
                    {
                        this.model.SelectedToolStripItem    = ((ToolStripItem)this.model.ContextMenu.Items[i]);
                        this.upButton.Enabled               = true;
                        this.downButton.Enabled             = true;
                        this.removeButton.Enabled           = true;
                        return;
                    }
                }
            }
            // Reached when there is no command or no matching menu item. Move and remove are
            // disabled only if the model still has no selected item after the Deselect above.
            if (this.model.SelectedToolStripItem == null)
            {
                this.upButton.Enabled               = false;
                this.downButton.Enabled             = false;
                this.removeButton.Enabled           = false;
            }
            
        }

        private void allCommandsListBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse press on the list enables Add, even on empty space.
            this.addButton.Enabled = true;
            // IndexFromPoint returns -1 when the point is below the last row, so the bounds test
            // below blocks adding on an empty area.
            int selectedIndex       = this.allCommandsListBox.IndexFromPoint(e.X, e.Y);
            if (selectedIndex >= 0 && selectedIndex < this.allCommandsListBox.Items.Count &&
                e.Clicks == 2 && e.Button == MouseButtons.Left)
            {
                ToolStripItem item = (ToolStripItem) this.allCommandsListBox.Items[selectedIndex];
                this.model.AddMenuItem(item);
            }
        }

        private void allCommandsListBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter adds the selected command, matching the add button.
            if (e.KeyCode == Keys.Enter && this.allCommandsListBox.SelectedIndex >= 0 && this.allCommandsListBox.SelectedIndex < this.allCommandsListBox.Items.Count)
            {
                ToolStripItem item = (ToolStripItem) this.allCommandsListBox.Items[this.allCommandsListBox.SelectedIndex];
                this.model.AddMenuItem(item);
            }
        }

        private void allCommandsListBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Up, Down, Page Up and Page Down: after keyboard navigation the
            // selection handler is re-run so the context menu selection follows.
            if (   e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown)
            {
                if (this.allCommandsListBox.SelectedIndex >= 0 && this.allCommandsListBox.SelectedIndex < this.allCommandsListBox.Items.Count)
                {
                    this.allCommandsListBox_SelectedIndexChanged(this.allCommandsListBox, new EventArgs());
                }
            }
            // Delete removes the menu's selected item even though focus is on the command list.
            if (e.KeyCode == Keys.Delete)
            {
                this.model.RemoveSelectedMenuItem();
            }
        }

        private void hotKeyComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SetAccelerator is called with every new selection; false means the model rejected
            // it. The warning and rollback happen only when the index really changed. Example:
            // previous 2, the user picks 5 and it is rejected; the warning shows and SelectedIndex
            // is set back to 2. That re-enters this handler, which calls SetAccelerator with item
            // 2 again, finds the index equal to the previous one and shows nothing.
            if (!this.model.SetAccelerator((Accelerator)((ComboBox)sender).SelectedItem) && hotKeyComboBox.SelectedIndex != previousHotKeyComboBoxIndex)
            {
                MessageBox.Show(String.Format("{0} [{1}] {2}.", Localize.Translate("Text_Shortcut"), ((Accelerator)((ComboBox)sender).SelectedItem).DisplayName, Localize.Translate("Warning_ShortcutAlreadyUsedByMenu")), Localize.Translate("Text_Error"));
                this.hotKeyComboBox.SelectedIndex = this.previousHotKeyComboBoxIndex;

            }
            // Choosing any real shortcut unchecks Default. DefaultCheckBox_CheckedChanged does the
            // reverse, so a menu never has both a shortcut and the Default flag.
            if (this.previousHotKeyComboBoxIndex != hotKeyComboBox.SelectedIndex && hotKeyComboBox.Text != Localize.Translate("HotKey_None"))
            {
                this.DefaultCheckBox.Checked = false;
            }
            // Recorded last, so during a rollback re-entry previousHotKeyComboBoxIndex still holds
            // the old index that the check above compares against.
            this.previousHotKeyComboBoxIndex = this.hotKeyComboBox.SelectedIndex;
        }

        private void contextMenuNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // The text and caret are saved because assigning Text below moves the caret, and the
            // validated text may differ from what was typed.
            String previousString = ((TextBox)sender).Text;
            int previousSelectionStart = ((TextBox)sender).SelectionStart;

            ((TextBox)sender).Text = this.model.ValidateMenuName(((TextBox)sender).Text);
            // Assigning Text can raise this handler again; the nested run receives text that is
            // already validated. The model's name is then set from the validated text.
            this.model.SetMenuName(((TextBox)sender).Text);

            // When validation changed the text, the caret is put one place before where it was,
            // clamped at 0: a caret at 5 becomes 4, and one at 0 stays at 0.
            if (previousString != ((TextBox)sender).Text)
            {
                ((TextBox)sender).SelectionStart = (previousSelectionStart <= 0) ? 0 : previousSelectionStart - 1;
            }
        }

		private void columnsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
            // The displayed text is parsed as an integer, so a columns translation that is not a
            // plain number makes Int32.Parse throw FormatException.
            this.model.ContextMenu.Columns = Int32.Parse(((ComboBox)sender).Text);
            this.OnContextMenuChange(this.model.ContextMenu, new ContextMenuEventArgs(this.model.ContextMenu));
		}

        private void PublicCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.model.ContextMenu.Shared         = ((CheckBox)sender).Checked;
        }

        private void DefaultCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checking Default resets the hotkey to the none text and clears the modality
            // selection. The hotkey handler leaves Default alone for the none text, and with
            // nothing checked the modality handler leaves it alone too.
            if (((CheckBox)sender).Checked)
            {
                this.hotKeyComboBox.Text = Localize.Translate("HotKey_None");
                this.modalityComboBox.ClearSelection(false);
            }
            this.model.ContextMenu.Default        = ((CheckBox)sender).Checked;
        }

        private void contextMenuSkinComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen skin's Key is stored on the menu, and the preview is placed at the screen
            // point just right of the preview button.
            this.model.ContextMenu.Skin = ((Pair<String, String>)this.contextMenuSkinComboBox.SelectedItem).Key;

            Rectangle     skinRect       = this.previewToolStripButton.AccessibilityObject.Bounds;
            Point         skinLocation   = new Point(skinRect.X + this.previewToolStripButton.Width, this.previewToolStripButton.AccessibilityObject.Bounds.Y);

            if (this.model.GenericWindow != null)
            {
                // "show" carries the preview button's checked state as lowercase "true" or
                // "false"; x and y carry the screen position worked out above.
                this.model.GenericWindow.LoadSkin(((Pair<String, String>)this.contextMenuSkinComboBox.SelectedItem).Key, new Dictionary<String, String>() { 
                    {"ent",  XPersist.URL},
                    {"tid",  ""},
                    {"guid",  this.model.ContextMenu.GUID},
                    {"show", this.previewToolStripButton.Checked.ToString().ToLower()},
                    {"x",    skinLocation.X.ToString()},
                    {"y",    skinLocation.Y.ToString()},
                    {"dp",   "false"}
                    
                });
            }

            this.Refresh();
        }

        private void modalityComboBox_CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // The menu's Modality list is rebuilt from the checked items, in the order the combo
            // returns them.
            List<object> selection = this.modalityComboBox.GetCheckedItems();

            this.model.ContextMenu.Modality.Clear();

            foreach (Object obj in selection)
            {
                this.model.ContextMenu.Modality.Add((Modality)obj);
            }

            // Checking any modality unchecks Default; if nothing is checked, Default keeps its
            // value.
            this.DefaultCheckBox.Checked                    = this.modalityComboBox.IsAnyChecked() ? false : this.DefaultCheckBox.Checked;

            this.modalityToolTip.SetToolTip(this.modalityComboBox, this.modalityComboBox.ToString());
            this.modalityToolTip.ShowAlways = true;
            this.modalityToolTip.AutomaticDelay = 500;
        }

        private void toolStripNewButton_Click(object sender, EventArgs e)
        {
            // A clean menu is replaced right away; a dirty one only after a Yes answer. A new menu
            // has not been stored yet, so Save As and Delete are disabled.
            if (!this.model.ContextMenu.Dirty)
            {
                this.model.NewMenu();
                this.toolStripSaveAsButton.Enabled = false;
                this.toolStripDeleteButton.Enabled = false;
            }
            else
            {
                if (this.model.ContextMenu.Dirty && MessageBox.Show(Localize.Translate("Warning_UnsavedChangesCreate"), Localize.Translate("Text_ConfirmNew"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.model.NewMenu();
                    this.toolStripSaveAsButton.Enabled = false;
                    this.toolStripDeleteButton.Enabled = false;
                }
            }
        }

        private void toolStripOpenItem_Click(object sender, EventArgs e)
        {
            // The text of the clicked Open entry is the name used to load the menu. A loaded menu
            // already exists in storage, which is why Save As and Delete are enabled after
            // loading.
            String name = ((ToolStripItem)sender).Text;
            if (!this.model.ContextMenu.Dirty)
            {
                this.model.LoadPrivateMenuByName(name);
                this.toolStripSaveAsButton.Enabled = true;
                this.toolStripDeleteButton.Enabled = true;
            }
            else
            {
                if (this.model.ContextMenu.Dirty && MessageBox.Show(String.Format("{0} {1}?", Localize.Translate("Warning_UnsavedChangesOpen"), name), Localize.Translate("Text_ConfirmOpen"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.model.LoadPrivateMenuByName(name);
                    this.toolStripSaveAsButton.Enabled = true;
                    this.toolStripDeleteButton.Enabled = true;
                }
            }
        }

        private void toolStripSaveButton_Click(object sender, EventArgs e)
        {
            // The second argument is false here and true for Save As. Buttons change only when
            // SaveMenu returns true; after a successful save both Save As and Delete are enabled.
            if (   this.model.SaveMenu(this.contextMenuNameTextBox.Text, false))
            {
                // Scans the private references from index 1, looking for the saved menu's GUID.
                for (int i = 1; i < this.model.privateMenuReferences.Count; i++)
                {
                    if (this.model.privateMenuReferences[i].Key == this.model.ContextMenu.GUID)
                    {
                        this.toolStripDeleteButton.Enabled = true;
                        break;
                    }
                }
                this.toolStripSaveAsButton.Enabled = true;
                this.toolStripDeleteButton.Enabled = true;
            }
        }

        private void toolStripSaveAsButton_Click(object sender, EventArgs e)
        {
            if (this.model.SaveMenu(this.contextMenuNameTextBox.Text, true))
            {
                for (int i = 1; i < this.model.privateMenuReferences.Count; i++)
                {
                    if (this.model.privateMenuReferences[i].Key == this.model.ContextMenu.GUID)
                    {
                        this.toolStripDeleteButton.Enabled = true;
                        break;
                    }
                }
            }
        }

        private void toolStripDeleteButton_Click(object sender, EventArgs e)
        {
            // The confirmation names the menu's caption. After a Yes and DeleteMenu, Save As and
            // Delete go off as for a new menu.
            if (MessageBox.Show(String.Format("{0} {1}?", Localize.Translate("Warning_Delete"), this.model.ContextMenu.Caption), Localize.Translate("Text_ConfirmDelete"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.model.DeleteMenu();
                this.toolStripSaveAsButton.Enabled = false;
                this.toolStripDeleteButton.Enabled = false;
            }
        }

        private void acceleratorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form is built once and model.OnLoadSettings is called right after it is created,
            // and only then. Later clicks reopen the same modal dialog.
            if (this.preferencesForm == null)
            {
                this.preferencesForm = new PreferencesForm(this.model);
                this.model.OnLoadSettings(this.model.Settings);
            }
            this.preferencesForm.StartPosition = FormStartPosition.CenterParent;
            this.preferencesForm.ShowDialog();
        }

        private void previewToolStripButton_Click(object sender, EventArgs e)
        {
            // The preview shows current edits because settings, shortcuts and the menu are pushed
            // again before ShowMenu.
            if (this.model.GenericWindow != null && this.model.GenericWindow.isReady())
            {
                // AccessibilityObject.Bounds is in screen coordinates, so the menu opens just
                // right of the button. For example, a button at X 500 and 103 wide gives X 603.
                Rectangle     skinRect       = this.previewToolStripButton.AccessibilityObject.Bounds;
                Point         skinLocation   = new Point(skinRect.X + this.previewToolStripButton.Width, this.previewToolStripButton.AccessibilityObject.Bounds.Y);

                this.model.GenericWindow.LoadSettings(this.model.Settings);
                this.model.GenericWindow.LoadShortcuts(this.model.Shortcuts);
                this.model.GenericWindow.LoadMenu(this.model.ContextMenu.GUID, this.model.ContextMenu);
                this.model.GenericWindow.ShowMenu(this.model.ContextMenu.GUID, skinLocation.X, skinLocation.Y);
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            Rectangle     skinRect       = this.previewToolStripButton.AccessibilityObject.Bounds;
            Point         skinLocation   = new Point(skinRect.X + this.previewToolStripButton.Width, this.previewToolStripButton.AccessibilityObject.Bounds.Y);
        }


        private void publicContextMenusComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Import is enabled only while a public menu is selected.
            if (((ComboBox)sender).SelectedIndex >= 0)
            {
                this.importButton.Enabled = true;
            }
            else
            {
                this.importButton.Enabled = false;
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
       }

        protected override void OnActivated(EventArgs e)
        {
            // When the designer becomes active again, any open preview menu on a ready
            // GenericWindow is hidden.
            base.OnActivated(e);
            Focus();

            if (this.model.GenericWindow != null && this.model.GenericWindow.isReady())
            {
                this.model.GenericWindow.HideMenu();
                this.OnLocationChanged(new EventArgs());
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Closing is cancelled only when the menu is dirty and the user answers No. In every
            // other case the form is disabled and, unless the exit message already did it, the
            // GenericWindow is unregistered and the model cleaned up.
            if (this.model.ContextMenu.Dirty && MessageBox.Show(Localize.Translate("Warning_UnsavedChangesExit"), Localize.Translate("Text_ConfirmExit"), MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                this.Enabled = false;
                if (!this.exit)
                {
                    if (this.model.GenericWindow != null)
                    {
                        this.model.GenericWindow.UnRegister();
                    }
                    this.model.CleanUp();
                }
            }
        }
    
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int GetForegroundWindow();

        protected override void WndProc(ref Message m)
        {
            // On the exit message, exit is set first so that the OnClosing run triggered by
            // Application.Exit skips its own unregister and CleanUp. The unsaved-changes prompt
            // there still applies, and the message then goes on to base.WndProc.
            if (m.Msg == GenericWindow.WM_COMMAND_MANAGER_EXIT)
            {
                this.exit = true;
                MessageBoxManager.Unregister();

                if (this.model.GenericWindow != null)
                {
                    this.model.GenericWindow.UnRegister();
                }
                Application.Exit();
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltips created in InitializeComponent.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, places it and sets its starting state: Import, move, remove, Save
        /// As and Delete are disabled, and the GUID and ID fields are hidden. It also hooks most
        /// change handlers. Most captions are left empty here and filled in by SetText. Four
        /// placeholder accelerator and shortcut pairs give both list boxes shortcut objects from
        /// creation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.allCommandsListBox = new LorneNex.ListBox(false);
            this.contextMenu = new LorneNex.ListBox(true);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContextMenuDesigner));
            this.shortcut1 = new LorneNex.Shortcut();
            this.accelerator1 = new Accelerator();
            this.shortcut2 = new LorneNex.Shortcut();
            this.accelerator2 = new Accelerator();
            this.shortcut3 = new LorneNex.Shortcut();
            this.accelerator3 = new Accelerator();
            this.shortcut4 = new LorneNex.Shortcut();
            this.accelerator4 = new Accelerator();
            this.modalityToolTip = new ToolTip(this.components);
            this.menuItemNameToolTip = new ToolTip(this.components);
            this.menuItemIDToolTip = new ToolTip(this.components);
            this.acceleratorMenuItemToolTip = new ToolTip(this.components);
            this.acceleratorMenuItemIDToolTip = new ToolTip(this.components);
            this.tabPage1 = new TabPage();
            this.acceleratorTab = new AcceleratorTab(this.model);
            this.importButton = new Button();
            this.PublicContextMenuGroupBox = new GroupBox();
            this.publicContextMenusComboBox = new ComboBox();
            this.addSeparator = new Button();
            this.downButton = new Button();
            this.upButton = new Button();
            this.addButton = new Button();
            this.removeButton = new Button();
            this.contextMenuGroupBox = new GroupBox();
            this.sknLabel = new Label();
            this.modalityLabel = new Label();
            this.contextMenuSkinComboBox = new ComboBox();
            this.modalityComboBox = new CheckBoxComboBox();
            this.PublicCheckBox = new CheckBox();
            this.DefaultCheckBox = new CheckBox();
            this.toolStrip1 = new ToolStrip();
            this.fileToolStripDropDownButton = new ToolStripDropDownButton();
            this.toolStripNewButton = new ToolStripButton();
            this.toolStripOpenButton = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSaveButton = new ToolStripButton();
            this.toolStripSaveAsButton = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripDeleteButton = new ToolStripButton();
            this.editToolStripDropDownButton = new ToolStripDropDownButton();
            this.preferencesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.previewToolStripButton = new ToolStripButton();
            this.columnsComboBox = new ComboBox();
            this.columnsLabel = new Label();
            this.contextMenuIdTextBox = new TextBox();
            this.contextMenuIdLabel = new Label();
            this.contextMenuNameTextBox = new TextBox();
            this.contextMenuNameLabel = new Label();
            this.hotKeyComboBox = new ComboBox();
            this.contextMenuHotKeyLable = new Label();
            this.groupBox2 = new GroupBox();
            this.menuItemGuidLabel = new Label();
            this.menuItemGUIDTextBox = new TextBox();
            this.menuItemIDTextBox = new TextBox();
            this.menuItemIdLabel = new Label();
            this.iconBox = new PictureBox();
            this.menuItemLabel = new Label();
            this.menuItemNameTextBox = new TextBox();
            this.PreferencesTabControl = new TabControl();
            this.tabPage1.SuspendLayout();
            this.acceleratorTab.SuspendLayout();
            this.PublicContextMenuGroupBox.SuspendLayout();
            this.contextMenuGroupBox.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.iconBox)).BeginInit();
            this.PreferencesTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // allCommandsListBox
            // 
            this.allCommandsListBox.AcceleratorText = null;
            this.allCommandsListBox.BackgroundBitmap = ((Bitmap)(resources.GetObject("allCommandsListBox.BackgroundBitmap")));
            this.allCommandsListBox.Caption = "menu";
            this.allCommandsListBox.Columns = 1;
            this.allCommandsListBox.Default = false;
            this.accelerator1.AltKey = false;
            this.accelerator1.CtrlKey = false;
            this.accelerator1.GUID = null;
            this.accelerator1.HotKey = "<None>";
            this.accelerator1.ID = null;
            this.accelerator1.IsFactory = false;
            this.accelerator1.Name = "<None>";
            this.accelerator1.NoInvert = false;
            this.accelerator1.ShiftKey = false;
            this.shortcut1.Accelerator = this.accelerator1;
            this.shortcut1.Command = "";
            this.shortcut1.GUID = "";
            this.shortcut1.ID = "";
            this.shortcut1.Menu = "";
            this.shortcut1.MouseButton = "";
            this.allCommandsListBox.DefaultShortcut = this.shortcut1;
            this.allCommandsListBox.Dirty = true;
            this.allCommandsListBox.DisableDropDowns = false;
            this.allCommandsListBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.allCommandsListBox.Font = new Font("Arial", 9F);
            this.allCommandsListBox.FontFamily = "SansSerif";
            this.allCommandsListBox.FontSize = 8;
            this.allCommandsListBox.FormattingEnabled = true;
            this.allCommandsListBox.GUID = "";
            this.allCommandsListBox.IconText = null;
            this.allCommandsListBox.ItemHeight = 20;
            this.allCommandsListBox.Location = new Point(7, 20);
            this.allCommandsListBox.Name = "allCommandsListBox";
            this.allCommandsListBox.PopupBitmap = ((Bitmap)(resources.GetObject("allCommandsListBox.PopupBitmap")));
            this.allCommandsListBox.Shared = false;
            this.accelerator2.AltKey = false;
            this.accelerator2.CtrlKey = false;
            this.accelerator2.GUID = null;
            this.accelerator2.HotKey = "HotKey_None";
            this.accelerator2.ID = null;
            this.accelerator2.IsFactory = false;
            this.accelerator2.Name = "HotKey_None";
            this.accelerator2.NoInvert = false;
            this.accelerator2.ShiftKey = false;
            this.shortcut2.Accelerator = this.accelerator2;
            this.shortcut2.Command = "";
            this.shortcut2.GUID = "";
            this.shortcut2.ID = "";
            this.shortcut2.Menu = "";
            this.shortcut2.MouseButton = "";
            this.allCommandsListBox.Shortcut = this.shortcut2;
            this.allCommandsListBox.Size = new Size(284, 494);
            this.allCommandsListBox.Skin = null;
            this.allCommandsListBox.TabIndex = 3;
            this.allCommandsListBox.ToolTipText = null;
            this.allCommandsListBox.XmlMenu = null;
            this.allCommandsListBox.SelectedIndexChanged += new System.EventHandler(this.allCommandsListBox_SelectedIndexChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.AcceleratorText = null;
            this.contextMenu.AllowDrop = true;
            this.contextMenu.BackgroundBitmap = ((Bitmap)(resources.GetObject("contextMenu.BackgroundBitmap")));
            this.contextMenu.Caption = "menu";
            this.contextMenu.Columns = 1;
            this.contextMenu.Cursor = Cursors.Arrow;
            this.contextMenu.Default = false;
            this.accelerator3.AltKey = false;
            this.accelerator3.CtrlKey = false;
            this.accelerator3.GUID = null;
            this.accelerator3.HotKey = "<None>";
            this.accelerator3.ID = null;
            this.accelerator3.IsFactory = false;
            this.accelerator3.Name = "<None>";
            this.accelerator3.NoInvert = false;
            this.accelerator3.ShiftKey = false;
            this.shortcut3.Accelerator = this.accelerator3;
            this.shortcut3.Command = "";
            this.shortcut3.GUID = "";
            this.shortcut3.ID = "";
            this.shortcut3.Menu = "";
            this.shortcut3.MouseButton = "";
            this.contextMenu.DefaultShortcut = this.shortcut3;
            this.contextMenu.Dirty = true;
            this.contextMenu.DisableDropDowns = false;
            this.contextMenu.DrawMode = DrawMode.OwnerDrawFixed;
            this.contextMenu.Font = new Font("Microsoft Sans Serif", 8F);
            this.contextMenu.FontFamily = "SansSerif";
            this.contextMenu.FontSize = 8;
            this.contextMenu.FormattingEnabled = true;
            this.contextMenu.GUID = "";
            this.contextMenu.IconText = null;
            this.contextMenu.ItemHeight = 20;
            this.contextMenu.Location = new Point(17, 191);
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.PopupBitmap = ((Bitmap)(resources.GetObject("contextMenu.PopupBitmap")));
            this.contextMenu.Shared = false;
            this.accelerator4.AltKey = false;
            this.accelerator4.CtrlKey = false;
            this.accelerator4.GUID = null;
            this.accelerator4.HotKey = "HotKey_None";
            this.accelerator4.ID = null;
            this.accelerator4.IsFactory = false;
            this.accelerator4.Name = "HotKey_None";
            this.accelerator4.NoInvert = false;
            this.accelerator4.ShiftKey = false;
            this.shortcut4.Accelerator = this.accelerator4;
            this.shortcut4.Command = "";
            this.shortcut4.GUID = "";
            this.shortcut4.ID = "";
            this.shortcut4.Menu = "";
            this.shortcut4.MouseButton = "";
            this.contextMenu.Shortcut = this.shortcut4;
            this.contextMenu.Size = new Size(389, 494);
            this.contextMenu.Skin = null;
            this.contextMenu.TabIndex = 14;
            this.contextMenu.ToolTipText = null;
            this.contextMenu.XmlMenu = null;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.importButton);
            this.tabPage1.Controls.Add(this.PublicContextMenuGroupBox);
            this.tabPage1.Controls.Add(this.addSeparator);
            this.tabPage1.Controls.Add(this.downButton);
            this.tabPage1.Controls.Add(this.upButton);
            this.tabPage1.Controls.Add(this.addButton);
            this.tabPage1.Controls.Add(this.removeButton);
            this.tabPage1.Controls.Add(this.contextMenuGroupBox);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(1020, 744);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // importButton
            // 
            this.importButton.Enabled = false;
            this.importButton.Location = new Point(316, 32);
            this.importButton.Name = "importButton";
            this.importButton.Size = new Size(115, 23);
            this.importButton.TabIndex = 2;
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // PublicContextMenuGroupBox
            // 
            this.PublicContextMenuGroupBox.Controls.Add(this.publicContextMenusComboBox);
            this.PublicContextMenuGroupBox.Location = new Point(12, 14);
            this.PublicContextMenuGroupBox.Name = "PublicContextMenuGroupBox";
            this.PublicContextMenuGroupBox.Size = new Size(295, 153);
            this.PublicContextMenuGroupBox.TabIndex = 10;
            this.PublicContextMenuGroupBox.TabStop = false;
            // 
            // publicContextMenusComboBox
            // 
            this.publicContextMenusComboBox.FormattingEnabled = true;
            this.publicContextMenusComboBox.Location = new Point(9, 20);
            this.publicContextMenusComboBox.Name = "publicContextMenusComboBox";
            this.publicContextMenusComboBox.Size = new Size(271, 21);
            this.publicContextMenusComboBox.TabIndex = 1;
            this.publicContextMenusComboBox.SelectedIndexChanged += new System.EventHandler(this.publicContextMenusComboBox_SelectedIndexChanged);
            // 
            // addSeparator
            // 
            this.addSeparator.Location = new Point(316, 273);
            this.addSeparator.Name = "addSeparator";
            this.addSeparator.Size = new Size(115, 37);
            this.addSeparator.TabIndex = 5;
            this.addSeparator.UseVisualStyleBackColor = true;
            this.addSeparator.Click += new System.EventHandler(this.addSeparator_Click);
            // 
            // downButton
            // 
            this.downButton.Enabled = false;
            this.downButton.Location = new Point(316, 404);
            this.downButton.Name = "downButton";
            this.downButton.Size = new Size(115, 23);
            this.downButton.TabIndex = 8;
            this.downButton.UseVisualStyleBackColor = true;
            this.downButton.Click += new System.EventHandler(this.downButton_Click);
            // 
            // upButton
            // 
            this.upButton.Enabled = false;
            this.upButton.Location = new Point(316, 375);
            this.upButton.Name = "upButton";
            this.upButton.Size = new Size(115, 23);
            this.upButton.TabIndex = 7;
            this.upButton.UseVisualStyleBackColor = true;
            this.upButton.Click += new System.EventHandler(this.upButton_Click);
            // 
            // addButton
            // 
            this.addButton.Enabled = false;
            this.addButton.Location = new Point(316, 244);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(115, 23);
            this.addButton.TabIndex = 4;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Enabled = false;
            this.removeButton.Location = new Point(316, 316);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new Size(115, 23);
            this.removeButton.TabIndex = 6;
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // contextMenuGroupBox
            // 
            this.contextMenuGroupBox.Controls.Add(this.sknLabel);
            this.contextMenuGroupBox.Controls.Add(this.modalityLabel);
            this.contextMenuGroupBox.Controls.Add(this.contextMenuSkinComboBox);
            this.contextMenuGroupBox.Controls.Add(this.modalityComboBox);
            this.contextMenuGroupBox.Controls.Add(this.PublicCheckBox);
            this.contextMenuGroupBox.Controls.Add(this.DefaultCheckBox);
            this.contextMenuGroupBox.Controls.Add(this.contextMenu);
            this.contextMenuGroupBox.Controls.Add(this.toolStrip1);
            this.contextMenuGroupBox.Controls.Add(this.columnsComboBox);
            this.contextMenuGroupBox.Controls.Add(this.columnsLabel);
            this.contextMenuGroupBox.Controls.Add(this.contextMenuIdTextBox);
            this.contextMenuGroupBox.Controls.Add(this.contextMenuIdLabel);
            this.contextMenuGroupBox.Controls.Add(this.contextMenuNameTextBox);
            this.contextMenuGroupBox.Controls.Add(this.contextMenuNameLabel);
            this.contextMenuGroupBox.Controls.Add(this.hotKeyComboBox);
            this.contextMenuGroupBox.Controls.Add(this.contextMenuHotKeyLable);
            this.contextMenuGroupBox.Location = new Point(443, 6);
            this.contextMenuGroupBox.Name = "contextMenuGroupBox";
            this.contextMenuGroupBox.Size = new Size(541, 695);
            this.contextMenuGroupBox.TabIndex = 1;
            this.contextMenuGroupBox.TabStop = false;
            // 
            // sknLabel
            // 
            this.sknLabel.AutoSize = true;
            this.sknLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sknLabel.Location = new Point(10, 153);
            this.sknLabel.Name = "sknLabel";
            this.sknLabel.Size = new Size(68, 13);
            this.sknLabel.TabIndex = 47;
            // 
            // modalityLabel
            // 
            this.modalityLabel.AutoSize = true;
            this.modalityLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.modalityLabel.Location = new Point(10, 128);
            this.modalityLabel.Name = "modalityLabel";
            this.modalityLabel.Size = new Size(100, 13);
            this.modalityLabel.TabIndex = 47;
            // 
            // contextMenuSkinComboBox
            // 
            this.contextMenuSkinComboBox.FormattingEnabled = true;
            this.contextMenuSkinComboBox.Location = new Point(160, 150);
            this.contextMenuSkinComboBox.Name = "contextMenuSkinComboBox";
            this.contextMenuSkinComboBox.Size = new Size(185, 20);
            this.contextMenuSkinComboBox.TabIndex = 13;
            this.contextMenuSkinComboBox.SelectedIndexChanged += new System.EventHandler(this.contextMenuSkinComboBox_SelectedIndexChanged);
            // 
            // modalityComboBox
            // 
            this.modalityComboBox.FormattingEnabled = true;
            this.modalityComboBox.Location = new Point(160, 123);
            this.modalityComboBox.Name = "modalityComboBox";
            this.modalityComboBox.Size = new Size(185, 20);
            this.modalityComboBox.TabIndex = 13;
            this.modalityComboBox.CheckBoxCheckedChanged += new System.EventHandler(this.modalityComboBox_CheckBoxCheckedChanged);
            // 
            // PublicCheckBox
            // 
            this.PublicCheckBox.AutoSize = true;
            this.PublicCheckBox.Location = new Point(355, 49);
            this.PublicCheckBox.Name = "PublicCheckBox";
            this.PublicCheckBox.Size = new Size(93, 17);
            this.PublicCheckBox.TabIndex = 10;
            this.PublicCheckBox.UseVisualStyleBackColor = true;
            this.PublicCheckBox.CheckedChanged += new System.EventHandler(this.PublicCheckBox_CheckedChanged);
            // 
            // DefaultCheckBox
            // 
            this.DefaultCheckBox.AutoSize = true;
            this.DefaultCheckBox.Location = new Point(355, 77);
            this.DefaultCheckBox.Name = "DefaultCheckBox";
            this.DefaultCheckBox.Size = new Size(99, 17);
            this.DefaultCheckBox.TabIndex = 11;
            this.DefaultCheckBox.UseVisualStyleBackColor = true;
            this.DefaultCheckBox.CheckedChanged += new System.EventHandler(this.DefaultCheckBox_CheckedChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                    this.fileToolStripDropDownButton,
                    this.editToolStripDropDownButton,
                    this.toolStripSeparator2,
                    this.previewToolStripButton });
            this.toolStrip1.Location = new Point(3, 16);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(415, 25);
            this.toolStrip1.TabIndex = 42;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // fileToolStripDropDownButton
            // 
            this.fileToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.fileToolStripDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
                    this.toolStripNewButton,
                    this.toolStripOpenButton,
                    this.toolStripSeparator1,
                    this.toolStripSaveButton,
                    this.toolStripSaveAsButton,
                    this.toolStripSeparator5,
                    this.toolStripDeleteButton });
            this.fileToolStripDropDownButton.Image = ((Image)(resources.GetObject("fileToolStripDropDownButton.Image")));
            this.fileToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.fileToolStripDropDownButton.Name = "fileToolStripDropDownButton";
            this.fileToolStripDropDownButton.Size = new Size(64, 22);
            // 
            // toolStripNewButton
            // 
            this.toolStripNewButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripNewButton.Image = ((Image)(resources.GetObject("toolStripNewButton.Image")));
            this.toolStripNewButton.ImageTransparentColor = Color.Magenta;
            this.toolStripNewButton.Name = "toolStripNewButton";
            this.toolStripNewButton.Size = new Size(60, 17);
            this.toolStripNewButton.Click += new System.EventHandler(this.toolStripNewButton_Click);
            // 
            // toolStripOpenButton
            // 
            this.toolStripOpenButton.Name = "toolStripOpenButton";
            this.toolStripOpenButton.Size = new Size(139, 22);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(136, 6);
            // 
            // toolStripSaveButton
            // 
            this.toolStripSaveButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripSaveButton.Image = ((Image)(resources.GetObject("toolStripSaveButton.Image")));
            this.toolStripSaveButton.ImageTransparentColor = Color.Magenta;
            this.toolStripSaveButton.Name = "toolStripSaveButton";
            this.toolStripSaveButton.Size = new Size(63, 17);
            this.toolStripSaveButton.Click += new System.EventHandler(this.toolStripSaveButton_Click);
            // 
            // toolStripSaveAsButton
            // 
            this.toolStripSaveAsButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripSaveAsButton.Enabled = false;
            this.toolStripSaveAsButton.Image = ((Image)(resources.GetObject("toolStripSaveAsButton.Image")));
            this.toolStripSaveAsButton.ImageTransparentColor = Color.Magenta;
            this.toolStripSaveAsButton.Name = "toolStripSaveAsButton";
            this.toolStripSaveAsButton.Size = new Size(75, 17);
            this.toolStripSaveAsButton.Click += new System.EventHandler(this.toolStripSaveAsButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(136, 6);
            // 
            // toolStripDeleteButton
            // 
            this.toolStripDeleteButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripDeleteButton.Enabled = false;
            this.toolStripDeleteButton.Image = ((Image)(resources.GetObject("toolStripDeleteButton.Image")));
            this.toolStripDeleteButton.ImageTransparentColor = Color.Magenta;
            this.toolStripDeleteButton.Name = "toolStripDeleteButton";
            this.toolStripDeleteButton.Size = new Size(70, 17);
            this.toolStripDeleteButton.Click += new System.EventHandler(this.toolStripDeleteButton_Click);
            // 
            // editToolStripDropDownButton
            // 
            this.editToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.editToolStripDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
                    this.preferencesToolStripMenuItem });
            this.editToolStripDropDownButton.Image = ((Image)(resources.GetObject("editToolStripDropDownButton.Image")));
            this.editToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.editToolStripDropDownButton.Name = "editToolStripDropDownButton";
            this.editToolStripDropDownButton.Size = new Size(66, 22);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new Size(185, 22);
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // previewToolStripButton
            // 
            this.previewToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.previewToolStripButton.Image = ((Image)(resources.GetObject("previewToolStripButton.Image")));
            this.previewToolStripButton.ImageTransparentColor = Color.Magenta;
            this.previewToolStripButton.Name = "previewToolStripButton";
            this.previewToolStripButton.Size = new Size(103, 22);
            this.previewToolStripButton.Click += new System.EventHandler(this.previewToolStripButton_Click);
            // 
            // columnsComboBox
            // 
            this.columnsComboBox.FormattingEnabled = true;
            this.columnsComboBox.Items.AddRange(new object[] {
                    "Text_1",
                    "Text_2",
                    "Text_3" });
            this.columnsComboBox.Location = new Point(160, 99);
            this.columnsComboBox.Name = "columnsComboBox";
            this.columnsComboBox.Size = new Size(185, 20);
            this.columnsComboBox.TabIndex = 12;
            this.columnsComboBox.SelectedIndexChanged += new System.EventHandler(this.columnsComboBox_SelectedIndexChanged);
            // 
            // columnsLabel
            // 
            this.columnsLabel.AutoSize = true;
            this.columnsLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.columnsLabel.Location = new Point(10, 102);
            this.columnsLabel.Name = "columnsLabel";
            this.columnsLabel.Size = new Size(90, 13);
            this.columnsLabel.TabIndex = 39;
            // 
            // contextMenuIdTextBox
            // 
            this.contextMenuIdTextBox.Location = new Point(160, 150);
            this.contextMenuIdTextBox.Name = "contextMenuIdTextBox";
            this.contextMenuIdTextBox.ReadOnly = true;
            this.contextMenuIdTextBox.Size = new Size(254, 20);
            this.contextMenuIdTextBox.TabIndex = 20;
            this.contextMenuIdTextBox.Visible = false;
            // 
            // contextMenuIdLabel
            // 
            this.contextMenuIdLabel.AutoSize = true;
            this.contextMenuIdLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuIdLabel.Location = new Point(10, 154);
            this.contextMenuIdLabel.Name = "contextMenuIdLabel";
            this.contextMenuIdLabel.Size = new Size(42, 13);
            this.contextMenuIdLabel.TabIndex = 22;
            this.contextMenuIdLabel.Text = "GUID:";
            this.contextMenuIdLabel.Visible = false;
            // 
            // contextMenuNameTextBox
            // 
            this.contextMenuNameTextBox.Location = new Point(160, 47);
            this.contextMenuNameTextBox.MaxLength = 26;
            this.contextMenuNameTextBox.Name = "contextMenuNameTextBox";
            this.contextMenuNameTextBox.Size = new Size(185, 20);
            this.contextMenuNameTextBox.TabIndex = 9;
            this.contextMenuNameTextBox.TextChanged += new System.EventHandler(this.contextMenuNameTextBox_TextChanged);
            // 
            // contextMenuNameLabel
            // 
            this.contextMenuNameLabel.AutoSize = true;
            this.contextMenuNameLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuNameLabel.Location = new Point(10, 50);
            this.contextMenuNameLabel.Name = "contextMenuNameLabel";
            this.contextMenuNameLabel.Size = new Size(75, 13);
            this.contextMenuNameLabel.TabIndex = 20;
            // 
            // hotKeyComboBox
            // 
            this.hotKeyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.hotKeyComboBox.FormattingEnabled = true;
            this.hotKeyComboBox.Location = new Point(160, 72);
            this.hotKeyComboBox.Name = "hotKeyComboBox";
            this.hotKeyComboBox.Size = new Size(185, 20);
            this.hotKeyComboBox.TabIndex = 11;
            // 
            // contextMenuHotKeyLable
            // 
            this.contextMenuHotKeyLable.AutoSize = true;
            this.contextMenuHotKeyLable.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuHotKeyLable.Location = new Point(10, 77);
            this.contextMenuHotKeyLable.Name = "contextMenuHotKeyLable";
            this.contextMenuHotKeyLable.Size = new Size(84, 13);
            this.contextMenuHotKeyLable.TabIndex = 18;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.allCommandsListBox);
            this.groupBox2.Location = new Point(12, 173);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(297, 526);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // menuItemGuidLabel
            // 
            this.menuItemGuidLabel.AutoSize = true;
            this.menuItemGuidLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.menuItemGuidLabel.Location = new Point(84, 373);
            this.menuItemGuidLabel.Name = "menuItemGuidLabel";
            this.menuItemGuidLabel.Size = new Size(42, 13);
            this.menuItemGuidLabel.TabIndex = 20;
            this.menuItemGuidLabel.Text = "GUID:";
            this.menuItemGuidLabel.Visible = false;
            // 
            // menuItemGUIDTextBox
            // 
            this.menuItemGUIDTextBox.Location = new Point(128, 370);
            this.menuItemGUIDTextBox.Name = "menuItemGUIDTextBox";
            this.menuItemGUIDTextBox.ReadOnly = true;
            this.menuItemGUIDTextBox.Size = new Size(245, 20);
            this.menuItemGUIDTextBox.TabIndex = 19;
            this.menuItemGUIDTextBox.Visible = false;
            // 
            // menuItemIDTextBox
            // 
            this.menuItemIDTextBox.Location = new Point(128, 344);
            this.menuItemIDTextBox.Name = "menuItemIDTextBox";
            this.menuItemIDTextBox.ReadOnly = true;
            this.menuItemIDTextBox.Size = new Size(245, 20);
            this.menuItemIDTextBox.TabIndex = 12;
            this.menuItemIDTextBox.Visible = false;
            // 
            // menuItemIdLabel
            // 
            this.menuItemIdLabel.AutoSize = true;
            this.menuItemIdLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.menuItemIdLabel.Location = new Point(103, 347);
            this.menuItemIdLabel.Name = "menuItemIdLabel";
            this.menuItemIdLabel.Size = new Size(56, 13);
            this.menuItemIdLabel.TabIndex = 11;
            this.menuItemIdLabel.Visible = false;
            // 
            // iconBox
            // 
            this.iconBox.BorderStyle = BorderStyle.Fixed3D;
            this.iconBox.Location = new Point(11, 318);
            this.iconBox.Name = "iconBox";
            this.iconBox.Padding = new Padding(2);
            this.iconBox.Size = new Size(24, 24);
            this.iconBox.TabIndex = 18;
            this.iconBox.TabStop = false;
            // 
            // menuItemLabel
            // 
            this.menuItemLabel.AutoSize = true;
            this.menuItemLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.menuItemLabel.Location = new Point(57, 321);
            this.menuItemLabel.Name = "menuItemLabel";
            this.menuItemLabel.Size = new Size(94, 13);
            this.menuItemLabel.TabIndex = 6;
            // 
            // menuItemNameTextBox
            // 
            this.menuItemNameTextBox.Location = new Point(128, 318);
            this.menuItemNameTextBox.Name = "menuItemNameTextBox";
            this.menuItemNameTextBox.ReadOnly = true;
            this.menuItemNameTextBox.Size = new Size(245, 20);
            this.menuItemNameTextBox.TabIndex = 10;
            // 
            // PreferencesTabControl
            // 
            this.PreferencesTabControl.Controls.Add(this.tabPage1);
            this.PreferencesTabControl.Controls.Add(this.acceleratorTab);
            this.PreferencesTabControl.Location = new Point(12, 3);
            this.PreferencesTabControl.Name = "PreferencesTabControl";
            this.PreferencesTabControl.SelectedIndex = 0;
            this.PreferencesTabControl.Size = new Size(1010, 734);
            this.PreferencesTabControl.TabIndex = 0;
            // 
            // ContextMenuDesigner
            // 
            this.ClientSize = new Size(1024, 738);
            this.Controls.Add(this.PreferencesTabControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContextMenuDesigner";
            this.tabPage1.ResumeLayout(false);
            this.acceleratorTab.ResumeLayout(false);
            this.PublicContextMenuGroupBox.ResumeLayout(false);
            this.contextMenuGroupBox.ResumeLayout(false);
            this.contextMenuGroupBox.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.iconBox)).EndInit();
            this.PreferencesTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
