/*
 * Holds the state behind a context-menu editor and keeps it in step with the XPersist
 * configuration documents and an optional preview window. Initialize loads accelerators,
 * modalities, commands, shortcuts, menu references and settings in a fixed order, then starts an
 * empty menu. The UI learns each result only through the events raised in the region at the end.
 * Editing methods change the shared ContextMenu list and the selected item. Save methods write
 * back through ContextMenu and Settings, set ReloadMenus and reload the reference lists. Failures
 * are reported through ErrorEvent, and during Initialize most of them end the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ConfigurationGUI.Model;
using Customize.Common;
using Customize.Events;
using LorneNex;
using Interop.CmdMgrLib;
using Interop.xpersistLib;
using MSXML2;
using MessageBox = System.Windows.Forms.MessageBox;
using MenuItem = LorneNex.MenuItem;
using ListBox = LorneNex.ListBox;
using Shortcut = LorneNex.Shortcut;
using TextBox = System.Windows.Forms.TextBox;

namespace Customize.Common
{
    /// <summary>
    /// Callers must subscribe to the events before calling Initialize. Every raiser except
    /// OnLoadSettings invokes its delegate directly, so each event needs a handler before it is
    /// first raised.
    /// </summary>
    public class CustomizeModel
    {
        /// <summary>
        /// Upper bound on menus stored under diagAppUI in the user's Menu document. SaveMenu
        /// refuses Save As once 15 exist, and refuses a plain save only when more than 15 exist.
        /// </summary>
        private const int MAX_MENUS = 15;
        /// <summary>
        /// Backing delegates for the events declared in the region at the end. Each is swapped
        /// atomically by its event's add and remove accessors.
        /// </summary>
        private ContextMenuChangeHandler contextMenuChangeEvent;
        private FontChangeHandler fontChangeEvent;
        private SelectMenuItemHandler selectMenuItemEvent;
        private DeselectMenuItemHandler deselectMenuItemEvent;
        private AddMenuItemHandler addMenuItemEvent;
        private RemoveMenuItemHandler removeMenuItemEvent;
        private MenuItemIconChangeHandler menuItemIconChangeEvent;
        private LoadCommandsHandler loadCommandsEvent;
        private LoadCommandsHandler loadShortcutsEvent;
        private LoadMenuRefsHandler loadPrivateMenuRefsEvent;
        private LoadMenuRefsHandler loadPublicMenuRefsEvent;
        private GenericWindowHandler genericWindowChangeEvent;
        private ErrorHandler errorEvent;
        private LoadSettingsHandler loadSettingsEvent;
        private LoadAcceleratorsHandler loadAcceleratorsEvent;
        private AcceleratorChangeHandler acceleratorChangeEvent;
        private LoadModalitiesHandler loadModalitiesChangeEvent;
        /// <summary>
        /// The menu being edited. NewMenu, LoadPrivateMenu and ImportPublicMenu refill this same
        /// instance and never reassign the field, so handlers attached to it stay attached.
        /// </summary>
        private ListBox contextMenu = new ListBox(true);
        private ToolStripItem selectedToolStripItem;
        /// <summary>
        /// Commands from the application resources. LoadPrivateMenu and ImportPublicMenu copy the
        /// shortcuts in this list onto matching menu items by ID.
        /// </summary>
        private ListBox commands = new ListBox(true);
        /// <summary>
        /// Second list read from the same resources, used as the editable shortcut table.
        /// IsCommandAcceleratorUsed checks for clashes against it, and SaveShortcuts writes it
        /// back.
        /// </summary>
        private ListBox shortcuts = new ListBox(true, true);
        /// <summary>
        /// Pairs of menu GUID (Key) and display name (Value) for the user's own menus, sorted by
        /// name. IsMenuNameUsed and LoadPrivateMenuByName search this list.
        /// </summary>
        public List<Pair<string, string>> privateMenuReferences = new List<Pair<string, string>>();
        /// <summary>
        /// Pairs of GUID and display name for shared menus, kept in query order. A name may end
        /// with a '-' suffix taken from a login name.
        /// </summary>
        public List<Pair<string, string>> publicMenuReferences = new List<Pair<string, string>>();
        private Settings settings = new Settings();
        /// <summary>
        /// After LoadAccelerators runs, index 0 holds a blank Accelerator that comes before the key
        /// entries. NewMenu copies it as a fresh menu's shortcut.
        /// </summary>
        private List<Accelerator> accelerators = new List<Accelerator>();
        private List<Modality> modalities = new List<Modality>();
        private string[] iconFiles;
        private Point contextMenuPoint = new Point(0, 0);
        /// <summary>
        /// Icon bitmaps keyed by full URL, which is XPersist.URL plus the resource path. SetIcon
        /// looks them up with the same key, so it can only use an icon that LoadIcons has loaded.
        /// </summary>
        private Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();
        /// <summary>
        /// Matches backslash, slash, ampersand, question mark, exclamation mark, double quote,
        /// angle brackets, asterisk and pipe anywhere, plus whitespace at the start. Example: "
        /// A&amp;B/C " becomes "ABC " after replacement; the trailing space stays.
        /// </summary>
        private Regex menuNameRegularExpression = new Regex(@"\\|/|&|\?|!|""|<|>|\*|\||^\s*");
        public GenericWindow GenericWindow;
        /// <summary>
        /// True while LoadPrivateMenu or ImportPublicMenu runs; their finally blocks reset it.
        /// SetAccelerator uses it to skip the clash check for the accelerator being read in.
        /// </summary>
        private bool loadingMenu;
        /// <summary>
        /// Window handle given to Initialize. It is used to bring the editor forward and is passed
        /// to GenericWindow.
        /// </summary>
        private IntPtr handle;

        /// <summary>
        /// Win32 call that brings a window to the foreground. Initialize passes the stored handle
        /// cast to int.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(int hWnd);

        /// <summary>
        /// Sets localized Yes and No captions for message boxes and registers MessageBoxManager;
        /// CleanUp unregisters it. Localization for the workstation is set up here, before any Load
        /// method translates its error text.
        /// </summary>
        public CustomizeModel()
        {
            try
            {
                System.Windows.Forms.MessageBoxManager.Yes = Localize.Translate("Text_Yes");
                System.Windows.Forms.MessageBoxManager.No = Localize.Translate("Text_No");
                System.Windows.Forms.MessageBoxManager.Register();
                Localize.Initialize("Workstation");
            }
            catch (Exception e)
            {
                // No handler can be subscribed to ErrorEvent yet, so the message is shown here.
                MessageBox.Show($"{Localize.Translate("Error_Localization")}: {XPersist.URL} \n {e.Message}", "Error");
            }
        }

        /// <summary>
        /// Runs the whole start-up sequence, and the order matters. XPersist must be initialized
        /// before any document is read. Commands must be loaded before shortcuts, because
        /// LoadShorcuts reads into the command list. Accelerators and settings must be loaded
        /// before NewMenu. Most Load methods catch and report their own errors, so the try blocks
        /// here only see what gets through: LoadCultures has no catch, and an error handler that
        /// throws also lands here. Those paths end the process with exit code 1.
        /// </summary>
        public void Initialize(IntPtr handle)
        {
            this.handle = handle;
            var configFileLocation = string.Format("{0}{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"\Fujifilm Medical Systems\Synapse\Workstation\config\EnterpriseConfig.xml");
            // Nothing has changed yet, so CleanUp reloads the preview's menus only if a later
            // save, delete or settings change sets this flag.
            ReloadMenus = false;

            try
            {
                // Errors reading the file are ignored and start-up goes on without it.
                Configuration.Read(configFileLocation);
            }
            catch (Exception)
            {
                // For now, if there is an error reading the config file..do nothing..
            }

            try
            {
                XPersist.init();
            }
            catch (Exception e)
            {
                // When the message contains this code, no error is reported, but the process still
                // exits below.
                if (!e.Message.Contains("0x80070005"))
                {
                    OnError(e, $"{Localize.Translate("Error_AccessingServer")}: {XPersist.URL} \n {e.Message}");
                }

                // Any XPersist.init failure ends the process, because every later load reads from
                // its documents.
                Environment.Exit(1);
            }

            // Brings the editor forward before the preview window is created and the loads begin.
            SetForegroundWindow((int)this.handle);
            // Creates the preview window once. If creation fails but the framework check passes,
            // start-up goes on with GenericWindow null, and every later use checks for that.
            LoadGenericWindow();
            try
            {
                // LoadCultures has no catch of its own, so any exception it throws is caught here
                // and ends the process.
                LoadCultures();
                LoadAccelerators();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingAccelerators")} \n {e.Message}");
                Environment.Exit(1);
            }

            try
            {
                LoadModalities();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingModalities")} \n {e.Message}");
                Environment.Exit(1);
            }

            try
            {
                LoadCommands();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingCommands")}\n {e.Message}");
                Environment.Exit(1);
            }

            try
            {
                LoadShorcuts();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingShortcuts")}\n {e.Message}");
                Environment.Exit(1);
            }

            try
            {
                LoadPrivateMenuRefs();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingPrivateMenus")}\n {e.Message}");
                Environment.Exit(1);
            }

            try
            {
                LoadPublicMenuRefs();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingPublicMenus")}\n {e.Message}");
                Environment.Exit(1);
            }

            try
            {
                // Factory defaults are read first and the user's settings second, into the same
                // Settings object; each read raises LoadSettingsEvent.
                LoadDefaultSettings();
                LoadSettings();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingPreferences")}\n {e.Message}");
                Environment.Exit(1);
            }

            // Starts with an empty, clean menu that carries the blank accelerator and the loaded
            // font settings.
            NewMenu();
        }

        /// <summary>
        /// Does nothing if a preview window already exists; on success it raises
        /// GenericWindowChangeEvent with the new window. On failure it reads the .NET Framework 3.5
        /// setup registry key. A missing key or value, or a failed version or install check, is
        /// reported and ends the process. Otherwise only the preview error is reported, and editing
        /// continues without a preview.
        /// </summary>
        public void LoadGenericWindow()
        {
            if (GenericWindow != null)
            {
                return;
            }

            try
            {
                GenericWindow = new GenericWindow(handle, 3);
                OnGenericWindowChange(GenericWindow);
            }
            catch (Exception e)
            {
                try
                {
                    // check for dotnet framework 3.5
                    var activeVersions = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5");
                    // A missing key leaves activeVersions null, so this line throws and takes the
                    // exit path below. A missing Version, Install or SP value does the same.
                    var version = activeVersions.GetValue("Version").ToString();
                    var install = activeVersions.GetValue("Install").ToString();
                    var sp = activeVersions.GetValue("SP").ToString();

                    // Passes only when Version contains "3.5" and Install contains "1"; anything
                    // else throws the localized version error.
                    if (!version.Contains("3.5") || !install.Contains("1"))
                    {
                        throw new Exception(Localize.Translate("Error_Version3.5"));
                    }
                }
                catch (Exception exception)
                {
                    OnError(exception, $"{Localize.Translate("Error_Initializing")}\n {exception.Message}");
                    Environment.Exit(1);
                }

                // Reached only when the framework check passed; GenericWindow stays null.
                OnError(e, $"{Localize.Translate("Error_InitializingPreview")}\n {e.Message}");
            }
        }

        /// <summary>
        /// Undoes the constructor's Register. If a save, delete or settings change set ReloadMenus,
        /// it then tells the preview window to reload.
        /// </summary>
        public void CleanUp()
        {
            System.Windows.Forms.MessageBoxManager.Unregister();
            if (ReloadMenus)
            {
                GenericWindow?.Reload();
            }
        }

        public ListBox ContextMenu
        {
            get
            {
                return contextMenu;
            }

            set
            {
                contextMenu = value;
            }
        }

        public Settings Settings
        {
            get
            {
                return settings;
            }

            set
            {
                settings = value;
            }
        }

        public ListBox Commands
        {
            get
            {
                return commands;
            }

            set
            {
                commands = value;
            }
        }

        public ListBox Shortcuts
        {
            get
            {
                return shortcuts;
            }

            set
            {
                shortcuts = value;
            }
        }

        public string[] IconFiles
        {
            get
            {
                return iconFiles;
            }
        }

        public Dictionary<string, Bitmap> Images
        {
            get
            {
                return images;
            }
        }

        public bool ReloadMenus { get; set; }

        /// <summary>
        /// Rebuilds privateMenuReferences from every menu element under diagAppUI in the first node
        /// of the Menu document, pairing each guid attribute with its content/name text. The list
        /// is sorted by name with string.CompareTo, which is culture-sensitive.
        /// LoadPrivateMenuRefsEvent then receives the list. A menu without a guid or a name makes
        /// the loop throw: the error is reported, and the list keeps the entries added so far,
        /// unsorted and not announced.
        /// </summary>
        public void LoadPrivateMenuRefs()
        {
            try
            {
                var enterpriseName = ((IXMLDOMNodeList)XPersist.Menu.nodeset).item[0].selectSingleNode("name").text;
                var menus = ((IXMLDOMNodeList)XPersist.Menu.nodeset).item[0].selectNodes("settings/synapse/diagnosticApp/diagAppUI/menu");
                privateMenuReferences.Clear();
                foreach (IXMLDOMNode menu in menus)
                {
                    privateMenuReferences.Add(new Pair<string, string>(
                        menu.attributes.getNamedItem("guid").text,
                        menu.selectSingleNode("content/name").text
                        ));
                }

                privateMenuReferences.Sort((a, b) => a.Value.CompareTo(b.Value));
                OnLoadPrivateMenuRefs(privateMenuReferences);
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingPrivateMenuReferences")} {XPersist.URL} \n {e.Message}");
            }
        }

        /// <summary>
        /// Runs the sharedMenuList query through the document cache. For each item's xref attribute
        /// it loads the referenced menu by appending the xref to XPersist.URL. The display name is
        /// the translated content/name, followed by '-' and the text of /Login/name when that node
        /// exists in the same document. Example: content name "Reading" and login name "Team" give
        /// "Reading-Team". Unlike the private list, this one is not sorted.
        /// </summary>
        public void LoadPublicMenuRefs()
        {
            try
            {
                publicMenuReferences.Clear();
                IXMLDOMNode query = (IXMLDOMNode)XPersist.DocCache.Query("<query name='sharedMenuList'/>", XPersist.URL);
                XmlObject menu;
                IXMLDOMNode node;
                string enterprise;
                foreach (IXMLDOMNode xref in query.selectNodes("item/@xref"))
                {
                    menu = new XmlObject();
                    menu.xref = $"{XPersist.URL}{xref.text}";
                    node = ((IXMLDOMNodeList)menu.nodeset).item[0];
                    var custom = node.selectSingleNode("/Login/name");
                    enterprise = custom != null ? $"-{custom.text}" : "";
                    publicMenuReferences.Add(new Pair<string, string>(
                        node.attributes.getNamedItem("guid").text,
                        $"{Localize.Translate(node.selectSingleNode("content/name").text)}{enterprise}")
                        );
                }

                OnLoadPublicMenuRefs(publicMenuReferences);
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingPublicMenuReferences")} {XPersist.URL} \n {e.Message}");
            }
        }

        /// <summary>
        /// Removes every character the regex matches, including leading whitespace. Trailing
        /// whitespace is kept; IsMenuNameUsed trims the name before comparing.
        /// </summary>
        public string ValidateMenuName(string name)
        {
            return menuNameRegularExpression.Replace(name, "");
        }

        /// <summary>
        /// Returns true when a private menu other than the one with this guid already has the
        /// trimmed name. The comparison is exact and case-sensitive, and stored names are not
        /// trimmed. Passing "" as guid, as SaveMenu does for Save As, makes every stored menu
        /// count. Passing the menu's own GUID lets a plain save keep its current name.
        /// </summary>
        public bool IsMenuNameUsed(string name, string guid)
        {
            bool used = false;
            foreach (Pair<string, string> item in privateMenuReferences)
            {
                if (item.Value == name.Trim() && item.Key != guid)
                {
                    used = true;
                    break;
                }
            }

            return used;
        }

        /// <summary>
        /// Reads the sopClassList from the factory settings and collects each child whose name is
        /// sopclass in any letter case, taking its guid attribute and code text. Other children are
        /// skipped. If the list node is missing, the existing modalities stay and no event is
        /// raised.
        /// </summary>
        public void LoadModalities()
        {
            try
            {
                IXMLDOMNode list = ((IXMLDOMNodeList)XPersist.Factory.nodeset).item[0].selectSingleNode("factorySettings/synapse/dicomConfig/sopClassList");
                if (list != null)
                {
                    modalities.Clear();
                    Modality item;
                    foreach (IXMLDOMNode node in list.childNodes)
                    {
                        if (node.nodeName.ToLower() == "sopclass")
                        {
                            item = new Modality();
                            item.GUID = node.attributes.getNamedItem("guid").text;
                            item.Code = node.selectSingleNode("code").text;
                            modalities.Add(item);
                        }
                    }

                    OnLoadModalities(modalities);
                }
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingModalities")} {XPersist.URL} \n {e.Message}");
            }
        }

        /// <summary>
        /// Fills Commands from the resources node of the AppByCode document, then raises
        /// LoadCommandsEvent with the list. LoadShorcuts and both menu loaders expect this list to
        /// be filled first.
        /// </summary>
        public void LoadCommands()
        {
            try
            {
                Commands.Read(
                    XPersist.AppByCode,
                    "resources",
                    true);
                OnLoadCommands();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingContextMenuCommands")} {XPersist.URL} \n {e.Message}");
            }
        }

        /// <summary>
        /// Parses each availableCulture node of the factory settings into a new Culture. Exceptions
        /// are not caught here, so they reach Initialize and end the process.
        /// </summary>
        public void LoadCultures()
        {
            IXMLDOMNodeList availableCultures = ((IXMLDOMNodeList)XPersist.Factory.nodeset).item[0].selectNodes("factorySettings/synapse/i18n/availableCulture");
            Culture culture;
            foreach (IXMLDOMNode cultureNode in availableCultures)
            {
                culture = new Culture();
                culture.Parse(cultureNode);
            }
        }

        /// <summary>
        /// Rebuilds accelerators from the key elements under commonAppResources in the Enterprise
        /// document. A blank Accelerator always goes first, so three key elements give four
        /// entries, and index 0 stands for no key. Each entry's Name and HotKey are the localized
        /// form of its id. A missing commonAppResources throws a localized error, which the catch
        /// below reports like any other failure.
        /// </summary>
        public void LoadAccelerators()
        {
            try
            {
                IXMLDOMNode commonAppResources = ((IXMLDOMNodeList)XPersist.Enterprise.nodeset).item[0].selectSingleNode("commonAppResources");

                if (commonAppResources != null)
                {
                    accelerators.Clear();
                    Accelerator item = new Accelerator();
                    accelerators.Add(item);
                    foreach (IXMLDOMNode node in commonAppResources.childNodes)
                    {
                        if (node.nodeName.ToLower() == "key")
                        {
                            item = new Accelerator();
                            item.GUID = node.attributes.getNamedItem("guid").text;
                            item.ID = node.selectSingleNode("id").text;
                            item.Name = Localize.LocalizeVirtualKey(item.ID);
                            item.HotKey = item.Name;
                            bool hidden = false;
                            IXMLDOMNode nodeHidden = node.selectSingleNode("hidden");
                            if (nodeHidden != null)
                            {
                                // The text is trimmed and lowered first, so " TRUE " counts as
                                // true. A value that does not parse leaves hidden false. IsHidden
                                // is assigned only when the hidden element exists.
                                bool.TryParse(nodeHidden.text.Trim().ToLower(), out hidden);
                                item.IsHidden = hidden;
                            }
                            
                            accelerators.Add(item);
                        }
                    }

                    OnLoadAccelerators(accelerators);
                }
                else
                {
                    throw new Exception(Localize.Translate("Error_CouldNotFindcommonAppResources"));
                }
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingAccelerators")} {XPersist.URL} \n {e.Message}");
            }
        }

        /// <summary>
        /// Downloads each icon listed under resources in AppByCode, using the current user's
        /// network credentials, and decodes it into a Bitmap keyed by full URL. A failed icon is
        /// reported and the loop goes on. A URL already in images makes Add throw, and it is
        /// reported the same way. Initialize does not call this method, so icons exist only after a
        /// caller runs it.
        /// </summary>
        public void LoadIcons()
        {
            images.Clear();
            iconFiles = null;
            IXMLDOMNode resources = ((IXMLDOMNodeList)XPersist.AppByCode.nodeset).item[0].selectSingleNode("resources");
            IXMLDOMNodeList icons = resources.selectNodes("icon");

            if (icons != null)
            {
                // Declared outside the loop so the outer catch can name the last URL tried.
                string url = "";

                try
                {
                    using (System.Net.WebClient wc = new System.Net.WebClient())
                    {
                        wc.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;

                        foreach (IXMLDOMNode icon in icons)
                        {
                            try
                            {
                                url = $"{XPersist.URL}{icon.selectSingleNode("url").text}";
                                byte[] image = wc.DownloadData(url);
                                // The stream stays open for the bitmap's lifetime, which a Bitmap
                                // created from a stream needs.
                                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(image, true);
                                Bitmap bitmap = new Bitmap(memoryStream);
                                images.Add(url, bitmap);
                            }
                            catch (Exception e)
                            {
                                OnError(e, $"{Localize.Translate("Error_LoadingIcons")}: {url}");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    OnError(e, $"{Localize.Translate("Error_LoadingIcons")} {url} \n {e.Message}");
                }
            }
        }

        public void NewMenu()
        {
            // The handler is taken off first, so repeated NewMenu calls leave it attached once.
            ContextMenu.SelectedIndexChanged -= toolStripItem_Click;
            ContextMenu.SelectedIndexChanged += toolStripItem_Click;
            // Clears the list and its state. The menu gets a copy of accelerators[0], the blank
            // entry, so editing it cannot change the shared list. If accelerators is empty, a new
            // blank Accelerator is used instead.
            ContextMenu.New();
            ContextMenu.Shortcut.Accelerator = accelerators.Count > 0 ? new Accelerator(accelerators[0]) : new Accelerator();
            ContextMenu.FontFamily = Settings.FontFamily;
            ContextMenu.FontSize = Settings.FontSize;
            // Clearing the selection raises the deselect and select events with no item.
            SelectedToolStripItem = null;
            OnContextMenuChange();
            // Set after OnContextMenuChange so nothing its handlers change counts as an edit; the
            // empty menu starts clean.
            ContextMenu.Dirty = false;
        }

        /// <summary>
        /// Deletes the current menu, refreshes both reference lists so the deleted menu disappears
        /// from them, and starts an empty menu. ReloadMenus is set only when all of this succeeds.
        /// Any failure is reported, and the remaining steps are skipped.
        /// </summary>
        public void DeleteMenu()
        {
            try
            {
                ContextMenu.Delete(true);
                LoadPrivateMenuRefs();
                LoadPublicMenuRefs();
                NewMenu();
                ReloadMenus = true;
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_DeletingMenu")}\n {e.Message}");
            }
        }

        /// <summary>
        /// Loads the user's menu whose guid attribute equals id, then the menu shortcuts. It
        /// applies the current font size and accelerator and copies each command's shortcut onto
        /// the matching menu item. Because loadingMenu is set, SetAccelerator accepts the stored
        /// accelerator without a clash check. The first item is then selected and
        /// ContextMenuChangeEvent is raised. Errors are reported, and loadingMenu is cleared in
        /// every case.
        /// </summary>
        public void LoadPrivateMenu(string id)
        {
            SelectedToolStripItem = null;
            try
            {
                loadingMenu = true;
                ContextMenu.Read(
                    XPersist.Menu,
                    $"settings/synapse/diagnosticApp/diagAppUI/menu[@guid='{id}']",
                    false);
                ContextMenu.ReadShorcuts(
                    XPersist.Menu,
                    "settings/synapse/diagnosticApp/diagAppUI");
                SetFontSize(Settings.FontSize);
                SetAccelerator(ContextMenu.Shortcut.Accelerator);
                // Menu items are matched to commands by ID. Each match gets a new Shortcut built
                // from the command's, and its display string becomes the key's display name. If
                // several commands share an ID, the last one wins. Entries that are not MenuItem,
                // such as separators, are skipped.
                foreach (var item in ContextMenu.Items)
                {
                    if (item is MenuItem)
                    {
                        foreach (var command in Commands.Items)
                        {
                            if (((MenuItem)item).ID == ((MenuItem)command).ID)
                            {
                                ((MenuItem)item).Shortcut = new Shortcut(((MenuItem)command).Shortcut);
                                ((MenuItem)item).ShortcutKeyDisplayString = ((MenuItem)item).Shortcut.Accelerator.DisplayName;
                            }
                        }
                    }
                }
                ContextMenu.Focus();
                ContextMenu.Refresh();
                // An empty menu leaves the selection null.
                if (ContextMenu.Items.Count > 0)
                {
                    SelectedToolStripItem = (ToolStripItem)ContextMenu.Items[0];
                }

                OnContextMenuChange();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingMenu")}\n {e.Message}");
            }
            finally
            {
                loadingMenu = false;
            }
        }

        /// <summary>
        /// Finds the first private menu with exactly this display name and loads it. If no name
        /// matches, Find returns null, reading pair.Key throws, and the failure is reported as a
        /// load error.
        /// </summary>
        public void LoadPrivateMenuByName(string name)
        {
            try
            {
                Pair<string, string> pair = privateMenuReferences.Find(p => p.Value == name);
                LoadPrivateMenu(pair.Key);
                // Setting it back to clean since its a loaded version
                ContextMenu.Dirty = false;
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingMenu")}\n {e.Message}");
            }
        }

        /// <summary>
        /// Reads the factory diagAppUI settings into Settings and raises LoadSettingsEvent, which
        /// may have no subscriber.
        /// </summary>
        public void LoadDefaultSettings()
        {
            try
            {
                Settings.Read(XPersist.Factory, "factorySettings/synapse/diagnosticApp/diagAppUI");
                OnLoadSettings(settings);
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingPreferences")} {XPersist.URL} \n {e.Message}");
            }
        }

        /// <summary>
        /// Works like LoadDefaultSettings but reads the user's Menu document; Initialize calls it
        /// second.
        /// </summary>
        public void LoadSettings()
        {
            try
            {
                Settings.Read(XPersist.Menu, "settings/synapse/diagnosticApp/diagAppUI");
                OnLoadSettings(settings);
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingPreferences")} {XPersist.URL} \n {e.Message}");
            }
        }

        /// <summary>
        /// Layers shortcuts in two passes, factory first and user settings second, onto both
        /// Commands and Shortcuts. Shortcuts is first rebuilt from the resources node. Commands
        /// must already be filled by LoadCommands. A single LoadShortcutsEvent is raised at the end
        /// with Shortcuts.
        /// </summary>
        public void LoadShorcuts()
        {
            try
            {
                Commands.ReadShorcuts(XPersist.Factory, "factorySettings/synapse/diagnosticApp/diagAppUI");
                Commands.ReadShorcuts(XPersist.Menu, "settings/synapse/diagnosticApp/diagAppUI");
                Shortcuts.Read(
                    XPersist.AppByCode,
                    "resources",
                    true);

                Shortcuts.ReadShorcuts(XPersist.Factory, "factorySettings/synapse/diagnosticApp/diagAppUI");
                Shortcuts.ReadShorcuts(XPersist.Menu, "settings/synapse/diagnosticApp/diagAppUI");
                OnLoadShortcuts();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingShortcuts")} {XPersist.URL} \n {e.Message}");
            }
        }

        /// <summary>
        /// Works like LoadShorcuts with only the user pass, so factory shortcuts are not read into
        /// Shortcuts again after it is rebuilt from resources. Errors are reported with the skins
        /// message.
        /// </summary>
        public void LoadSkins()
        {
            try
            {
                Commands.ReadShorcuts(XPersist.Menu, "settings/synapse/diagnosticApp/diagAppUI");
                Shortcuts.Read(
                    XPersist.AppByCode,
                    "resources",
                    true);
                Shortcuts.ReadShorcuts(XPersist.Menu, "settings/synapse/diagnosticApp/diagAppUI");
                OnLoadShortcuts();
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingSkins")} {XPersist.URL} \n {e.Message}");
            }
        }

        /// <summary>
        /// Imports the shared menu id from XPersist.URL into the editor. It then follows the same
        /// steps as LoadPrivateMenu: menu shortcuts, font, the accelerator with loadingMenu set,
        /// command shortcuts by ID, and selection of the first item.
        /// </summary>
        public void ImportPublicMenu(string id)
        {
            SelectedToolStripItem = null;
            try
            {
                loadingMenu = true;
                ContextMenu.Import(XPersist.URL, id);
                ContextMenu.ReadShorcuts(
                    XPersist.Menu,
                    "settings/synapse/diagnosticApp/diagAppUI");
                SetFontSize(Settings.FontSize);
                SetAccelerator(ContextMenu.Shortcut.Accelerator);
                foreach (var item in ContextMenu.Items)
                {
                    if (item is MenuItem)
                    {
                        foreach (var command in Commands.Items)
                        {
                            if (((MenuItem)item).ID == ((MenuItem)command).ID)
                            {
                                ((MenuItem)item).Shortcut = new Shortcut(((MenuItem)command).Shortcut);
                                ((MenuItem)item).ShortcutKeyDisplayString = ((MenuItem)item).Shortcut.Accelerator.DisplayName;
                            }
                        }
                    }
                }
                ContextMenu.Focus();
                ContextMenu.Refresh();
                if (ContextMenu.Items.Count > 0)
                {
                    SelectedToolStripItem = (ToolStripItem)ContextMenu.Items[0];
                }

                OnContextMenuChange();
                // Set to dirty since its loaded from a public menu
                ContextMenu.Dirty = true;
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_ImportingPublicMenu")} \n {e.Message}");
            }
            finally
            {
                loadingMenu = false;
            }
        }

        /// <summary>
        /// Validates the current menu and then writes it, returning true only if every step
        /// succeeds. Each rejection is an exception that is reported through ErrorEvent, and the
        /// method returns false. The checks run in this order: non-empty name, menu count, at least
        /// one item, unique name, and for Save As a free menu shortcut. Save As stores a copy
        /// through Copy; a plain save updates the stored menu through Write. Both then refresh the
        /// reference lists and set ReloadMenus.
        /// </summary>
        public bool SaveMenu(string name, bool saveAs)
        {
            try
            {
                if (name == "")
                {
                    throw new Exception(Localize.Translate("Error_MenuNameRequired"));
                }

                // Save As adds a menu, so 15 stored menus already reject it. A plain save rewrites
                // an existing menu, so it is refused only when more than 15 exist. Example: with
                // 14 stored, Save As passes and makes 15, and the next Save As fails.
                if (saveAs && ((IXMLDOMNodeList)XPersist.Menu.nodeset).item[0].selectNodes("settings/synapse/diagnosticApp/diagAppUI/menu").length >= MAX_MENUS)
                {
                    throw new Exception(
                        $"{Localize.Translate("Error_MaximumOf")} {MAX_MENUS} {Localize.Translate("Error_MenusCanBeSaved")}");
                }

                if (!saveAs && ((IXMLDOMNodeList)XPersist.Menu.nodeset).item[0].selectNodes("settings/synapse/diagnosticApp/diagAppUI/menu").length > MAX_MENUS)
                {
                    throw new Exception(
                        $"{Localize.Translate("Error_MaximumOf")} {MAX_MENUS} {Localize.Translate("Error_MenusCanBeSaved")}");
                }

                if (ContextMenu.Items.Count <= 0)
                {
                    throw new Exception(Localize.Translate("Error_MustContainOneMenuItem"));
                }

                if (IsMenuNameUsed(name, saveAs ? "" : ContextMenu.GUID))
                {
                    throw new Exception($"{Localize.Translate("Error_AlreadyMenuNamed")} {name}");
                }

                if (saveAs)
                {
                    // Only Save As checks the menu shortcut for clashes here; a plain save relies
                    // on the check SetAccelerator already made. The copy is a new menu, so the
                    // shortcut stored for this one counts too.
                    if (IsMenuAcceleratorUsed(ContextMenu.Shortcut.Accelerator, "") != null)
                    {
                        throw new Exception($"{Localize.Translate("Text_Shortcut")} [{ContextMenu.Shortcut.Accelerator}] {Localize.Translate("Warning_ShortcutAlreadyUsedByMenu")}");
                    }

                    ContextMenu.Copy();
                }
                else
                {
                    ContextMenu.Write();
                }

                // Refreshes both lists so a renamed or copied menu shows up; both load events fire
                // even though only private menus changed.
                LoadPrivateMenuRefs();
                LoadPublicMenuRefs();
                ReloadMenus = true;
                return true;
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_SavingMenu")}\n {e.Message}");
            }

            return false;
        }

        /// <summary>
        /// Writes Settings to the settings document, runs XPersist setup on the Menu document again
        /// and refreshes it. It then applies the font size to every menu item and pushes settings
        /// and shortcuts to the preview. All of this runs as one delegate passed to
        /// ContextMenu.Invoke, and errors are reported with the preferences message.
        /// </summary>
        public void SaveSettings()
        {
            MethodInvoker work = () =>
            {
                Settings.Write(XPersist.Settings);
                XPersist.setup(XPersist.Menu);
                XPersist.Menu.Refresh();
                ContextMenu.FontSize = Settings.FontSize;
                foreach (ICustomizeItem menuItem in ContextMenu.Items)
                {
                    // Only ToolStripMenuItem entries have a font to resize. The new Font keeps the
                    // family and style and takes the new size, and MenuItem entries also record
                    // the size.
                    if (menuItem is ToolStripMenuItem)
                    {
                        ((ToolStripMenuItem)menuItem).Font = new Font(((ToolStripMenuItem)menuItem).Font.FontFamily, Settings.FontSize, ((ToolStripMenuItem)menuItem).Font.Style);
                        if (menuItem is MenuItem)
                        {
                            ((MenuItem)menuItem).FontSize = Settings.FontSize;
                        }
                    }
                }

                OnFontChange();

                GenericWindow?.LoadSettings(Settings);
                GenericWindow?.LoadShortcuts(Shortcuts);
                // Keeps the clean flag through the change event. If the menu was clean, it is set
                // clean again; if it was dirty, it stays as the handlers leave it. Example: Dirty
                // is false and a handler sets it true, so it ends false.
                var dirty = ContextMenu.Dirty;
                OnContextMenuChange();
                ContextMenu.Dirty = !dirty ? dirty : ContextMenu.Dirty;
                GenericWindow?.ReloadSettings();
                // Makes CleanUp reload the preview's menus.
                ReloadMenus = true;
            };

            try
            {
                ContextMenu.Invoke(work);
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_SavingPreferences")} \n {e.Message}");
            }
        }

        /// <summary>
        /// Deletes the stored shortcuts and writes the current table. It then reads factory and
        /// user shortcuts back into Shortcuts, and user shortcuts into Commands and the menu, so
        /// all three lists match what was saved. The preview gets the new settings and shortcuts,
        /// and the menu's clean flag is kept as in SaveSettings.
        /// </summary>
        public void SaveShortcuts()
        {
            MethodInvoker work = () =>
            {
                Shortcuts.DeleteShorcuts();
                Shortcuts.WriteShortcuts();
                Shortcuts.ReadShorcuts(
                    XPersist.Factory,
                    "factorySettings/synapse/diagnosticApp/diagAppUI");
                Shortcuts.ReadShorcuts(
                    XPersist.Menu,
                    "settings/synapse/diagnosticApp/diagAppUI");
                Commands.ReadShorcuts(
                    XPersist.Menu,
                    "settings/synapse/diagnosticApp/diagAppUI");
                ContextMenu.ReadShorcuts(
                    XPersist.Menu,
                    "settings/synapse/diagnosticApp/diagAppUI");
                GenericWindow?.LoadSettings(Settings);
                GenericWindow?.LoadShortcuts(Shortcuts);
                var dirty = ContextMenu.Dirty;
                OnContextMenuChange();
                ContextMenu.Dirty = !dirty ? dirty : ContextMenu.Dirty;
                GenericWindow?.ReloadShortcuts();
            };

            try
            {
                ContextMenu.Invoke(work);
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_SavingShortcuts")}\n {e.Message}");
            }
        }

        /// <summary>
        /// Reads shortcuts back in the same way SaveShortcuts does after writing, but writes
        /// nothing. Unlike SaveShortcuts, it does not ask the preview to reload its shortcuts.
        /// </summary>
        public void ReloadShortcuts()
        {
            MethodInvoker work = () =>
            {
                Shortcuts.ReadShorcuts(
                    XPersist.Factory,
                    "factorySettings/synapse/diagnosticApp/diagAppUI");
                Shortcuts.ReadShorcuts(
                    XPersist.Menu,
                    "settings/synapse/diagnosticApp/diagAppUI");
                Commands.ReadShorcuts(
                    XPersist.Menu,
                    "settings/synapse/diagnosticApp/diagAppUI");
                ContextMenu.ReadShorcuts(
                    XPersist.Menu,
                    "settings/synapse/diagnosticApp/diagAppUI");
                GenericWindow?.LoadSettings(Settings);
                GenericWindow?.LoadShortcuts(Shortcuts);
                var dirty = ContextMenu.Dirty;
                OnContextMenuChange();
                ContextMenu.Dirty = !dirty ? dirty : ContextMenu.Dirty;
            };

            try
            {
                ContextMenu.Invoke(work);
            }
            catch (Exception e)
            {
                OnError(e, $"{Localize.Translate("Error_LoadingShortcuts")}\n {e.Message}");
            }
        }

        /// <summary>
        /// Hooked to the list's SelectedIndexChanged and to each added item's Click. It acts only
        /// when the sender is the ListBox and that list has a selected item. It then makes that
        /// item the selection and raises SelectMenuItemEvent.
        /// </summary>
        private void toolStripItem_Click(object sender, EventArgs e)
        {
            if (sender is ListBox && ((ListBox)sender).SelectedItem != null)
            {
                SelectedToolStripItem = (ToolStripItem)((ListBox)sender).SelectedItem;
                OnSelectMenuItem();
            }
        }

        /// <summary>
        /// Returns the accelerator that a command's new key combination clashes with, or null if
        /// the combination is free. It checks three sources in order: reserved shortcuts for the
        /// current culture in the factory settings, the editable Shortcuts table, and command
        /// shortcuts stored in the user's settings for the current culture. A match needs the same
        /// key ID and the same Ctrl, Alt and Shift flags. menuItem is the command being edited, and
        /// its own entries are not clashes; passing null makes every match count.
        /// </summary>
        public Accelerator IsCommandAcceleratorUsed(ICustomizeItem menuItem, Accelerator accelerator)
        {
            if (accelerator == null)
            {
                return null;
            }

            bool ctrl = false;
            bool alt = false;
            bool shift = false;
            string id = "";
            string guid = "";
            string name = "";
            string commandID = "";
            // Selects the availableCulture whose code equals the current culture and takes its
            // reservedShortcut children.
            IXMLDOMNodeList reservedShortcuts = ((IXMLDOMNodeList)XPersist.Factory.nodeset).item[0].selectNodes($"factorySettings/synapse/i18n/availableCulture/code[.=\'{Localize.GetCulture()}\']/../reservedShortcut");
            if (reservedShortcuts != null)
            {
                foreach (IXMLDOMNode reservedShortcut in reservedShortcuts)
                {
                    // Each key element is a reference; DocCache.Resolve turns it into the key
                    // element that carries the id and guid.
                    IXMLDOMNode key = reservedShortcut.selectSingleNode("key");
                    object nodeset = XPersist.DocCache.Resolve(key);
                    XmlObject keyObject = new XmlObject();
                    keyObject.nodeset = nodeset;
                    IXMLDOMNode node = ((IXMLDOMNodeList)keyObject.nodeset).item[0];
                    id = node.selectSingleNode("id").text;
                    guid = node.attributes.getNamedItem("guid").text;
                    name = Localize.LocalizeVirtualKey(id);
                    // Reserved shortcuts are checked first and are reported even when menuItem is
                    // the command that would use them.
                    if (id == accelerator.ID)
                    {
                        bool.TryParse(reservedShortcut.selectSingleNode("ctrl").text, out ctrl);
                        bool.TryParse(reservedShortcut.selectSingleNode("alt").text, out alt);
                        bool.TryParse(reservedShortcut.selectSingleNode("shift").text, out shift);
                        if (accelerator.CtrlKey == ctrl && accelerator.AltKey == alt && accelerator.ShiftKey == shift)
                        {
                            return new Accelerator(id, guid, name, ctrl, alt, shift);
                        }
                    }
                }
            }

            foreach (ICustomizeItem item in shortcuts.Items)
            {
                // A candidate with a null ID never matches here. The table entry for menuItem
                // itself is skipped, so giving a command its current key again is allowed.
                if (accelerator.ID != null && item.Shortcut.Accelerator.ID == accelerator.ID && item.Shortcut.Accelerator.CtrlKey == accelerator.CtrlKey && item.Shortcut.Accelerator.AltKey == accelerator.AltKey && item.Shortcut.Accelerator.ShiftKey == accelerator.ShiftKey)
                {
                    if (menuItem == null || menuItem.ID != item.ID)
                    {
                        return item.Shortcut.Accelerator;
                    }
                }
            }

            // Only shortcut elements whose culture xref, after '#', equals the current culture's
            // Xref are checked.
            IXMLDOMNodeList storedShortcuts = ((IXMLDOMNodeList)XPersist.Menu.nodeset).item[0].selectNodes($"settings/synapse/diagnosticApp/diagAppUI/shortcut[substring-after(culture/@xref,'#')='{Culture.GetCulture(Localize.GetCulture()).Xref}']");
            if (storedShortcuts != null)
            {
                foreach (IXMLDOMNode storedShortcut in storedShortcuts)
                {
                    if (storedShortcut.selectSingleNode("command") != null)
                    {
                        IXMLDOMNode key = storedShortcut.selectSingleNode("key");
                        object nodeset = XPersist.DocCache.Resolve(key);
                        XmlObject keyObject = new XmlObject();
                        keyObject.nodeset = nodeset;
                        IXMLDOMNode node = ((IXMLDOMNodeList)keyObject.nodeset).item[0];
                        id = node.selectSingleNode("id").text;
                        guid = node.attributes.getNamedItem("guid").text;
                        name = Localize.LocalizeVirtualKey(id);
                        bool.TryParse(storedShortcut.selectSingleNode("ctrl").text, out ctrl);
                        bool.TryParse(storedShortcut.selectSingleNode("alt").text, out alt);
                        bool.TryParse(storedShortcut.selectSingleNode("shift").text, out shift);
                        if (accelerator.ID == id && accelerator.CtrlKey == ctrl && accelerator.AltKey == alt && accelerator.ShiftKey == shift)
                        {
                            IXMLDOMNode command = storedShortcut.selectSingleNode("command");
                            if (command != null)
                            {
                                object commandNodeset = XPersist.DocCache.Resolve(command);
                                XmlObject commandObject = new XmlObject();
                                commandObject.nodeset = commandNodeset;
                                IXMLDOMNode commandNode = ((IXMLDOMNodeList)commandObject.nodeset).item[0];

                                commandID = commandNode.selectSingleNode("id").text;
                                if (menuItem != null && menuItem.ID == commandID)
                                {
                                    return null; // Menu Item is allowed to overwrite ownself..
                                }
                            }

                            // If the Shortcuts table now gives that command a different
                            // combination, the stored binding is out of date and does not count as
                            // a clash. Example: Ctrl+F is stored for command A, but the table now
                            // gives A Ctrl+G, so asking about Ctrl+F returns null.
                            foreach (ICustomizeItem item in shortcuts.Items)
                            {
                                if (item.ID == commandID && (item.Shortcut.Accelerator.ID != id || item.Shortcut.Accelerator.CtrlKey != ctrl || item.Shortcut.Accelerator.AltKey != alt || item.Shortcut.Accelerator.ShiftKey != shift))
                                {
                                    return null;
                                }
                            }

                            // Otherwise the stored binding still applies, and its key is returned
                            // as the clash.
                            return new Accelerator(id, guid, name, ctrl, alt, shift);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a menu-bound shortcut in the user's settings for the current culture that has the
        /// same key ID and modifiers. The shortcut of the menu menuGUID itself is skipped.
        /// </summary>
        public Accelerator IsMenuAcceleratorUsed(Accelerator accelerator, string menuGUID)
        {
            if (accelerator == null)
            {
                return null;
            }

            bool ctrl = false;
            bool alt = false;
            bool shift = false;
            String id = "";
            String guid = "";
            String name = "";
            // Uses the same culture filter as IsCommandAcceleratorUsed. Only shortcuts with a menu
            // child count here; command shortcuts are left to that method.
            IXMLDOMNodeList storedShortcuts = ((IXMLDOMNodeList)XPersist.Menu.nodeset).item[0].selectNodes($"settings/synapse/diagnosticApp/diagAppUI/shortcut[substring-after(culture/@xref,'#')='{Culture.GetCulture(Localize.GetCulture()).Xref}']");
            if (storedShortcuts != null)
            {
                foreach (IXMLDOMNode storedShortcut in storedShortcuts)
                {
                    IXMLDOMNode menu = storedShortcut.selectSingleNode("menu");
                    if (menu != null)
                    {
                        string menuXref = menu.attributes.getNamedItem("xref").text;
                        IXMLDOMNode key = storedShortcut.selectSingleNode("key");
                        // The menu GUID is the part of the xref after '#'. With no '#', IndexOf
                        // returns -1, so the whole xref is compared. Example: xref "x#abc" with
                        // menuGUID "abc" is skipped. Passing "" skips nothing, which is how
                        // SaveMenu checks Save As.
                        if (key != null && menuXref.Substring(menuXref.IndexOf("#") + 1) != menuGUID)
                        {
                            object nodeset = XPersist.DocCache.Resolve(key);
                            XmlObject keyObject = new XmlObject();
                            keyObject.nodeset = nodeset;
                            IXMLDOMNode node = ((IXMLDOMNodeList)keyObject.nodeset).item[0];
                            id = node.selectSingleNode("id").text;
                            guid = node.attributes.getNamedItem("guid").text;
                            name = Localize.LocalizeVirtualKey(id);
                            bool.TryParse(storedShortcut.selectSingleNode("ctrl").text, out ctrl);
                            bool.TryParse(storedShortcut.selectSingleNode("alt").text, out alt);
                            bool.TryParse(storedShortcut.selectSingleNode("shift").text, out shift);
                            if (accelerator.ID == id && accelerator.CtrlKey == ctrl && accelerator.AltKey == alt && accelerator.ShiftKey == shift)
                            {
                                return new Accelerator(id, guid, name, ctrl, alt, shift);
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Adds a new separator to the menu, raises AddMenuItemEvent with it and selects it.
        /// </summary>
        public void AddSeperator()
        {
            Separator item = new Separator();
            ContextMenu.AddItem(item);
            item.Click += toolStripItem_Click;
            OnAddMenuItem(item);
            SelectedToolStripItem = item;
        }

        /// <summary>
        /// Adds a command to the menu at most once: an existing entry with the same ID is removed
        /// first. Only LorneNex.MenuItem instances are added. The menu gets a new MenuItem built
        /// from the given one, so the command list's own item object is not placed in the menu.
        /// </summary>
        public void AddMenuItem(ToolStripItem item)
        {
            for (int i = 0; i < ContextMenu.Items.Count; i++)
            {
                if (((ICustomizeItem)(ContextMenu.Items[i])).ID == ((ICustomizeItem)item).ID)
                {
                    // Removes the entry with Items.RemoveAt directly, so RemoveMenuItemEvent is
                    // not raised for the replaced entry.
                    ContextMenu.Items.RemoveAt(i);
                    break;
                }
            }

            if (item is LorneNex.MenuItem)
            {
                LorneNex.MenuItem toolStripItem = new LorneNex.MenuItem((LorneNex.MenuItem)item);
                toolStripItem.Click += toolStripItem_Click;
                ContextMenu.AddItem(toolStripItem);
                OnAddMenuItem(toolStripItem);
                SelectedToolStripItem = toolStripItem;
            }
        }

        /// <summary>
        /// Removes the selected item and selects a neighbour. That is the item before it, the new
        /// first item if the first was removed, or nothing if the menu is now empty. Example: with
        /// items A, B, C and B selected, A ends up selected; with A selected, B does; removing the
        /// only item clears the selection.
        /// </summary>
        public void RemoveSelectedMenuItem()
        {
            if (selectedToolStripItem != null)
            {
                SelectedToolStripItem.BackColor = System.Drawing.SystemColors.Control;
                int index = ContextMenu.Items.IndexOf(selectedToolStripItem);
                ContextMenu.RemoveItem(selectedToolStripItem);
                OnRemoveMenuItem(selectedToolStripItem);
                if (index > 0)
                {
                    SelectedToolStripItem = (ToolStripItem)ContextMenu.Items[--index];
                }
                else if (index < ContextMenu.Items.Count)
                {
                    SelectedToolStripItem = (ToolStripItem)ContextMenu.Items[index];
                }
                else
                {
                    SelectedToolStripItem = null;
                }
            }
        }

        /// <summary>
        /// Moves the selected item up one place by inserting it at index - 1; the first item does
        /// not move. Assigning the selection to itself runs the setter again, which re-highlights
        /// the item and syncs the list's SelectedItem after the move.
        /// </summary>
        public void MoveSelectedItemUp()
        {
            int index = ContextMenu.Items.IndexOf(selectedToolStripItem);
            if (index > 0)
            {
                ContextMenu.InsertItem(index - 1, selectedToolStripItem);
                SelectedToolStripItem = SelectedToolStripItem;
                OnContextMenuChange();
            }
        }

        /// <summary>
        /// Mirror of MoveSelectedItemUp. The last item does not move, since index must be below
        /// Count - 1. Example: with 4 items, the item at 2 moves to 3, and the item at 3 stays.
        /// </summary>
        public void MoveSelectedItemDown()
        {
            var index = ContextMenu.Items.IndexOf(selectedToolStripItem);
            if (index < ContextMenu.Items.Count - 1)
            {
                ContextMenu.InsertItem(index + 1, selectedToolStripItem);
                SelectedToolStripItem = SelectedToolStripItem;
                OnContextMenuChange();
            }
        }

        /// <summary>
        /// Changing the selection raises DeselectMenuItemEvent with the old item and resets its
        /// background. It then highlights the new item with MenuHighlight, sets the list's
        /// SelectedItem and raises SelectMenuItemEvent. The setter runs in full even when the value
        /// is unchanged or null, so both events fire on every assignment.
        /// </summary>
        public ToolStripItem SelectedToolStripItem
        {
            get
            {
                return selectedToolStripItem;
            }

            set
            {
                OnDeselectMenuItem();
                if (SelectedToolStripItem != null)
                {
                    SelectedToolStripItem.BackColor = System.Drawing.SystemColors.Control;
                }

                selectedToolStripItem = value;
                if (selectedToolStripItem != null)
                {
                    SelectedToolStripItem.BackColor = System.Drawing.SystemColors.MenuHighlight;
                }

                ContextMenu.SelectedItem = SelectedToolStripItem;
                OnSelectMenuItem();
            }
        }

        /// <summary>
        /// Stores the size in Settings, so a later SaveSettings writes it. It also applies the size
        /// to every ToolStripMenuItem in the menu, keeping each font's family and style.
        /// </summary>
        public void SetFontSize(Int32 size)
        {
            Settings.FontSize = size;
            foreach (ICustomizeItem menuItem in ContextMenu.Items)
            {
                if (menuItem is ToolStripMenuItem)
                {
                    ((ToolStripMenuItem)menuItem).Font = new Font(((ToolStripMenuItem)menuItem).Font.FontFamily, Settings.FontSize, ((ToolStripMenuItem)menuItem).Font.Style);
                    if (menuItem is MenuItem)
                    {
                        ((MenuItem)menuItem).FontSize = Settings.FontSize;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the menu's own shortcut. During editing it refuses a combination another menu
        /// already uses in the current culture and returns false. On success it marks the menu
        /// dirty, stores a copy and raises AcceleratorChangeEvent. While a menu is loading, it
        /// stores the copy without a clash check or a dirty mark.
        /// </summary>
        public bool SetAccelerator(Accelerator accelerator)
        {
            if (!loadingMenu)
            {
                // A clash is looked up only among shortcuts bound to other menus in the current
                // culture, so the menu's own saved shortcut can be picked again.
                if (IsMenuAcceleratorUsed(accelerator, ContextMenu.GUID) == null)
                {
                    ContextMenu.Dirty = true;
                    ContextMenu.Shortcut.Accelerator = new Accelerator(accelerator);
                    OnAcceleratorChange(ContextMenu.Shortcut.Accelerator);
                    return true;
                }

                return false;
            }

            // The designer answers the change by picking the key in its combo, which calls back
            // here with the bare key, so the stored accelerator (with Ctrl, Alt, Shift) is set last.
            OnAcceleratorChange(accelerator);
            ContextMenu.Shortcut.Accelerator = new Accelerator(accelerator);
            return true;
        }

        /// <summary>
        /// Marks the menu dirty only when the caption actually changes, but always updates the
        /// caption. If a preview exists, it also sends the preview a request with the menu GUID and
        /// the name in double quotes.
        /// </summary>
        public void SetMenuName(string name)
        {
            if (ContextMenu.Caption != name)
            {
                ContextMenu.Dirty = true;
            }

            ContextMenu.Caption = name;

            if (GenericWindow != null)
            {
                GenericWindow.SendRequest(20, "", ContextMenu.GUID, "", "", $"\"{name}\"");
            }
        }

        /// <summary>
        /// Finds the first menu item with this ID that is a ToolStripMenuItem and stops searching
        /// there. Its icon changes only if the current selection is a MenuItem. A non-empty name is
        /// joined to XPersist.URL and looked up in images, which LoadIcons must already have
        /// filled; an empty name clears the icon. In both cases MenuItemIconChangeEvent is raised
        /// with the item.
        /// </summary>
        public void SetIcon(string id, string name)
        {
            foreach (var item in ContextMenu.Items)
            {
                if (((ICustomizeItem)item).ID == id && item is System.Windows.Forms.ToolStripMenuItem)
                {
                    if (selectedToolStripItem is MenuItem)
                    {
                        if (name != "")
                        {
                            var url = $"{XPersist.URL}{name}";
                            ((MenuItem)item).SetIcon(url, images[url]);
                            OnMenuItemIconChange((System.Windows.Forms.ToolStripMenuItem)item);
                        }
                        else
                        {
                            ((MenuItem)item).SetIcon("", null);
                            OnMenuItemIconChange((System.Windows.Forms.ToolStripMenuItem)item);
                        }
                    }

                    break;
                }
            }
        }

        #region Change Event Controllers

        /// <summary>
        /// Every event in this region uses the same lock-free accessor pair. It reads the delegate,
        /// builds the combined or reduced list, and swaps it in with Interlocked.CompareExchange
        /// only if no other thread changed it in between. Otherwise it retries with the newer
        /// value, so subscriptions made on several threads do not overwrite one another.
        /// </summary>
        public event ContextMenuChangeHandler ContextMenuChangeEvent
        {
            add
            {
                ContextMenuChangeHandler prev;
                ContextMenuChangeHandler curr = contextMenuChangeEvent;
                do
                {
                    prev = curr;
                    ContextMenuChangeHandler next = (ContextMenuChangeHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<ContextMenuChangeHandler>(ref contextMenuChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                ContextMenuChangeHandler prev;
                ContextMenuChangeHandler curr = contextMenuChangeEvent;
                do
                {
                    prev = curr;
                    ContextMenuChangeHandler next = (ContextMenuChangeHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<ContextMenuChangeHandler>(ref contextMenuChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Hides the preview's menu, then raises the change event with ContextMenu. The delegate is
        /// called without a null check, so a handler must already be subscribed.
        /// </summary>
        protected void OnContextMenuChange()
        {
            if (GenericWindow != null)
            {
                GenericWindow.HideMenu();
            }

            contextMenuChangeEvent(this, new ContextMenuEventArgs(ContextMenu));
        }

        /// <summary>
        /// Signature of FontChangeEvent, which SaveSettings raises after resizing the item fonts.
        /// </summary>
        public delegate void FontChangeHandler(object sender, EventArgs args);

        /// <summary>
        /// Uses the same compare-and-swap accessors as ContextMenuChangeEvent.
        /// </summary>
        public event FontChangeHandler FontChangeEvent
        {
            add
            {
                FontChangeHandler prev;
                FontChangeHandler curr = fontChangeEvent;
                do
                {
                    prev = curr;
                    FontChangeHandler next = (FontChangeHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<FontChangeHandler>(ref fontChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                FontChangeHandler prev;
                FontChangeHandler curr = fontChangeEvent;
                do
                {
                    prev = curr;
                    FontChangeHandler next = (FontChangeHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<FontChangeHandler>(ref fontChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Raised only by SaveSettings, after the menu item fonts have been replaced.
        /// </summary>
        protected void OnFontChange()
        {
            fontChangeEvent(this, new EventArgs());
        }

        /// <summary>
        /// Raised by the selection setter and by toolStripItem_Click.
        /// </summary>
        public event SelectMenuItemHandler SelectMenuItemEvent
        {
            add
            {
                SelectMenuItemHandler prev;
                SelectMenuItemHandler curr = selectMenuItemEvent;
                do
                {
                    prev = curr;
                    SelectMenuItemHandler next = (SelectMenuItemHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<SelectMenuItemHandler>(ref selectMenuItemEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                SelectMenuItemHandler prev;
                SelectMenuItemHandler curr = selectMenuItemEvent;
                do
                {
                    prev = curr;
                    SelectMenuItemHandler next = (SelectMenuItemHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<SelectMenuItemHandler>(ref selectMenuItemEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Passes the current selection, which may be null.
        /// </summary>
        protected void OnSelectMenuItem()
        {
            selectMenuItemEvent(this, new MenuItemEventArgs(SelectedToolStripItem));
        }

        public event DeselectMenuItemHandler DeselectMenuItemEvent
        {
            add
            {
                DeselectMenuItemHandler prev;
                DeselectMenuItemHandler curr = deselectMenuItemEvent;
                do
                {
                    prev = curr;
                    DeselectMenuItemHandler next = (DeselectMenuItemHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<DeselectMenuItemHandler>(ref deselectMenuItemEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                DeselectMenuItemHandler prev;
                DeselectMenuItemHandler curr = deselectMenuItemEvent;
                do
                {
                    prev = curr;
                    DeselectMenuItemHandler next = (DeselectMenuItemHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<DeselectMenuItemHandler>(ref deselectMenuItemEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// The setter calls this before the field changes, so the event carries the item being
        /// left.
        /// </summary>
        protected void OnDeselectMenuItem()
        {
            deselectMenuItemEvent(this, new MenuItemEventArgs(SelectedToolStripItem));
        }

        /// <summary>
        /// Raised by AddSeperator and AddMenuItem.
        /// </summary>
        public event AddMenuItemHandler AddMenuItemEvent
        {
            add
            {
                AddMenuItemHandler prev;
                AddMenuItemHandler curr = addMenuItemEvent;
                do
                {
                    prev = curr;
                    AddMenuItemHandler next = (AddMenuItemHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<AddMenuItemHandler>(ref addMenuItemEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                AddMenuItemHandler prev;
                AddMenuItemHandler curr = addMenuItemEvent;
                do
                {
                    prev = curr;
                    AddMenuItemHandler next = (AddMenuItemHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<AddMenuItemHandler>(ref addMenuItemEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Hides the preview's menu before announcing the added item, as the other change raisers
        /// do.
        /// </summary>
        protected void OnAddMenuItem(ToolStripItem item)
        {
            if (GenericWindow != null)
            {
                GenericWindow.HideMenu();
            }

            addMenuItemEvent(this, new MenuItemEventArgs(item));
        }

        public event RemoveMenuItemHandler RemoveMenuItemEvent
        {
            add
            {
                RemoveMenuItemHandler prev;
                RemoveMenuItemHandler curr = removeMenuItemEvent;
                do
                {
                    prev = curr;
                    RemoveMenuItemHandler next = (RemoveMenuItemHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<RemoveMenuItemHandler>(ref removeMenuItemEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                RemoveMenuItemHandler prev;
                RemoveMenuItemHandler curr = removeMenuItemEvent;
                do
                {
                    prev = curr;
                    RemoveMenuItemHandler next = (RemoveMenuItemHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<RemoveMenuItemHandler>(ref removeMenuItemEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Raised after the item has left ContextMenu but before a new item is selected.
        /// </summary>
        protected void OnRemoveMenuItem(ToolStripItem item)
        {
            if (GenericWindow != null)
            {
                GenericWindow.HideMenu();
            }

            removeMenuItemEvent(this, new MenuItemEventArgs(item));
        }

        /// <summary>
        /// Raised by SetIcon both when it sets an icon and when it clears one.
        /// </summary>
        public event MenuItemIconChangeHandler MenuItemIconChangeEvent
        {
            add
            {
                MenuItemIconChangeHandler prev;
                MenuItemIconChangeHandler curr = menuItemIconChangeEvent;
                do
                {
                    prev = curr;
                    MenuItemIconChangeHandler next = (MenuItemIconChangeHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<MenuItemIconChangeHandler>(ref menuItemIconChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                MenuItemIconChangeHandler prev;
                MenuItemIconChangeHandler curr = menuItemIconChangeEvent;
                do
                {
                    prev = curr;
                    MenuItemIconChangeHandler next = (MenuItemIconChangeHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<MenuItemIconChangeHandler>(ref menuItemIconChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Passes the ToolStripMenuItem whose icon changed.
        /// </summary>
        protected void OnMenuItemIconChange(ToolStripItem item)
        {
            menuItemIconChangeEvent(this, new MenuItemEventArgs(item));
        }

        public event LoadCommandsHandler LoadCommandsEvent
        {
            add
            {
                LoadCommandsHandler prev;
                LoadCommandsHandler curr = loadCommandsEvent;
                do
                {
                    prev = curr;
                    LoadCommandsHandler next = (LoadCommandsHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadCommandsHandler>(ref loadCommandsEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                LoadCommandsHandler prev;
                LoadCommandsHandler curr = loadCommandsEvent;
                do
                {
                    prev = curr;
                    LoadCommandsHandler next = (LoadCommandsHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadCommandsHandler>(ref loadCommandsEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Passes the Commands list filled by LoadCommands.
        /// </summary>
        protected void OnLoadCommands()
        {
            loadCommandsEvent(this, new LoadCommandsEventArgs(commands));
        }

        /// <summary>
        /// Uses the same handler type as LoadCommandsEvent, because both pass a ListBox; handlers
        /// tell them apart only by which event they subscribed to.
        /// </summary>
        public event LoadCommandsHandler LoadShortcutsEvent
        {
            add
            {
                LoadCommandsHandler prev;
                LoadCommandsHandler curr = loadShortcutsEvent;
                do
                {
                    prev = curr;
                    LoadCommandsHandler next = (LoadCommandsHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadCommandsHandler>(ref loadShortcutsEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                LoadCommandsHandler prev;
                LoadCommandsHandler curr = loadShortcutsEvent;
                do
                {
                    prev = curr;
                    LoadCommandsHandler next = (LoadCommandsHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadCommandsHandler>(ref loadShortcutsEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Raised by LoadShorcuts and LoadSkins with the Shortcuts table.
        /// </summary>
        protected void OnLoadShortcuts()
        {
            loadShortcutsEvent(this, new LoadCommandsEventArgs(shortcuts));
        }

        public event LoadMenuRefsHandler LoadPrivateMenuRefsEvent
        {
            add
            {
                LoadMenuRefsHandler prev;
                LoadMenuRefsHandler curr = loadPrivateMenuRefsEvent;
                do
                {
                    prev = curr;
                    LoadMenuRefsHandler next = (LoadMenuRefsHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadMenuRefsHandler>(ref loadPrivateMenuRefsEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                LoadMenuRefsHandler prev;
                LoadMenuRefsHandler curr = loadPrivateMenuRefsEvent;
                do
                {
                    prev = curr;
                    LoadMenuRefsHandler next = (LoadMenuRefsHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadMenuRefsHandler>(ref loadPrivateMenuRefsEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Called after the private list has been sorted.
        /// </summary>
        protected void OnLoadPrivateMenuRefs(List<Pair<string, string>> menus)
        {
            loadPrivateMenuRefsEvent(this, new LoadMenuRefsEventArgs(menus));
        }

        public event LoadMenuRefsHandler LoadPublicMenuRefsEvent
        {
            add
            {
                LoadMenuRefsHandler prev;
                LoadMenuRefsHandler curr = loadPublicMenuRefsEvent;
                do
                {
                    prev = curr;
                    LoadMenuRefsHandler next = (LoadMenuRefsHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadMenuRefsHandler>(ref loadPublicMenuRefsEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                LoadMenuRefsHandler prev;
                LoadMenuRefsHandler curr = loadPublicMenuRefsEvent;
                do
                {
                    prev = curr;
                    LoadMenuRefsHandler next = (LoadMenuRefsHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadMenuRefsHandler>(ref loadPublicMenuRefsEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Called with publicMenuReferences in query order.
        /// </summary>
        protected void OnLoadPublicMenuRefs(List<Pair<string, string>> menus)
        {
            loadPublicMenuRefsEvent(this, new LoadMenuRefsEventArgs(menus));
        }

        public event GenericWindowHandler GenericWindowChangeEvent
        {
            add
            {
                GenericWindowHandler prev;
                GenericWindowHandler curr = genericWindowChangeEvent;
                do
                {
                    prev = curr;
                    GenericWindowHandler next = (GenericWindowHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<GenericWindowHandler>(ref genericWindowChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                GenericWindowHandler prev;
                GenericWindowHandler curr = genericWindowChangeEvent;
                do
                {
                    prev = curr;
                    GenericWindowHandler next = (GenericWindowHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<GenericWindowHandler>(ref genericWindowChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Raised once, when LoadGenericWindow creates the preview.
        /// </summary>
        protected void OnGenericWindowChange(GenericWindow genericWindow)
        {
            genericWindowChangeEvent(this, new GenericWindowEventArgs(genericWindow));
        }

        public event ErrorHandler ErrorEvent
        {
            add
            {
                ErrorHandler prev;
                ErrorHandler curr = errorEvent;
                do
                {
                    prev = curr;
                    ErrorHandler next = (ErrorHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<ErrorHandler>(ref errorEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                ErrorHandler prev;
                ErrorHandler curr = errorEvent;
                do
                {
                    prev = curr;
                    ErrorHandler next = (ErrorHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<ErrorHandler>(ref errorEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Every failure path in the class goes through here. During Initialize the process exits
        /// as soon as this returns.
        /// </summary>
        protected void OnError(Exception e, string msg)
        {
            errorEvent(this, new ErrorEventArgs(e, msg));
        }

        public event LoadSettingsHandler LoadSettingsEvent
        {
            add
            {
                LoadSettingsHandler prev;
                LoadSettingsHandler curr = loadSettingsEvent;
                do
                {
                    prev = curr;
                    LoadSettingsHandler next = (LoadSettingsHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadSettingsHandler>(ref loadSettingsEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                LoadSettingsHandler prev;
                LoadSettingsHandler curr = loadSettingsEvent;
                do
                {
                    prev = curr;
                    LoadSettingsHandler next = (LoadSettingsHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadSettingsHandler>(ref loadSettingsEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Public, and the only raiser that works with no subscriber, because it uses ?.Invoke.
        /// </summary>
        public void OnLoadSettings(Settings settings)
        {
            loadSettingsEvent?.Invoke(this, new LoadSettingsEventArgs(settings));
        }

        public event LoadAcceleratorsHandler LoadAcceleratorsEvent
        {
            add
            {
                LoadAcceleratorsHandler prev;
                LoadAcceleratorsHandler curr = loadAcceleratorsEvent;
                do
                {
                    prev = curr;
                    LoadAcceleratorsHandler next = (LoadAcceleratorsHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadAcceleratorsHandler>(ref loadAcceleratorsEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                LoadAcceleratorsHandler prev;
                LoadAcceleratorsHandler curr = loadAcceleratorsEvent;
                do
                {
                    prev = curr;
                    LoadAcceleratorsHandler next = (LoadAcceleratorsHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadAcceleratorsHandler>(ref loadAcceleratorsEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Passes the list whose first entry is the blank accelerator.
        /// </summary>
        protected void OnLoadAccelerators(List<Accelerator> accelerators)
        {
            loadAcceleratorsEvent(this, new LoadAcceleratorsEventArgs(accelerators));
        }

        public event AcceleratorChangeHandler AcceleratorChangeEvent
        {
            add
            {
                AcceleratorChangeHandler prev;
                AcceleratorChangeHandler curr = acceleratorChangeEvent;
                do
                {
                    prev = curr;
                    AcceleratorChangeHandler next = (AcceleratorChangeHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<AcceleratorChangeHandler>(ref acceleratorChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                AcceleratorChangeHandler prev;
                AcceleratorChangeHandler curr = acceleratorChangeEvent;
                do
                {
                    prev = curr;
                    AcceleratorChangeHandler next = (AcceleratorChangeHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<AcceleratorChangeHandler>(ref acceleratorChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Carries either the stored copy during normal editing or the caller's accelerator while a
        /// menu is loading, depending on the SetAccelerator path.
        /// </summary>
        protected void OnAcceleratorChange(Accelerator accelerator)
        {
            acceleratorChangeEvent(this, new AcceleratorChangeEventArgs(accelerator));
        }

        public event LoadModalitiesHandler LoadModalitiesChangeEvent
        {
            add
            {
                LoadModalitiesHandler prev;
                LoadModalitiesHandler curr = loadModalitiesChangeEvent;
                do
                {
                    prev = curr;
                    LoadModalitiesHandler next = (LoadModalitiesHandler)System.Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadModalitiesHandler>(ref loadModalitiesChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        remove
            {
                LoadModalitiesHandler prev;
                LoadModalitiesHandler curr = loadModalitiesChangeEvent;
                do
                {
                    prev = curr;
                    LoadModalitiesHandler next = (LoadModalitiesHandler)System.Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange<LoadModalitiesHandler>(ref loadModalitiesChangeEvent, next, prev);
                }
                while (curr != prev);
            }
        }

        /// <summary>
        /// Raised only when the sopClassList node exists.
        /// </summary>
        protected void OnLoadModalities(List<Modality> modalities)
        {
            loadModalitiesChangeEvent(this, new LoadModalitiesEventArgs(modalities));
        }

        #endregion
    }
}
