/*
 * Drives menu previews through a COM command manager bound to a parent window handle. The
 * constructor reads the gwConfig node from the XPersist factory settings and collects each skin of
 * the widget whose id is Menu as (guid, name) pairs. It then builds the starting URL from the
 * first skin and registers with the command manager. LoadSkin records the chosen skin GUID, which
 * LoadMenu and ShowMenu later put into the MENU[n] ids they send, so it should run before them.
 * Payloads go out as hand-built JSON strings through SendRequest, and reloads are broadcast as
 * registered window messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Interop.CmdMgrLib;
using System.Windows.Forms;
using MSXML2;
using Interop.xpersistLib;
using System.IO;
using LorneNex;

namespace ConfigurationGUI.Model
{
    public class GenericWindow
    {
        /// <summary>
        /// Created by Register, which the constructor calls. UnRegister, HideMenu, LoadSkin and
        /// SendRequest all use it.
        /// </summary>
        private CommandManager commandManager;
        /// <summary>
        /// Configuration.GenericWindowURL followed directly by the Menu widget's folder text, with
        /// no separator added between them.
        /// </summary>
        private String baseURL = "";
        private String url = "";
        private IntPtr parentHandle;

        /// <summary>
        /// One (guid, name) pair per skin element, in document order. It is filled only by
        /// LoadWidget, and its first entry picks the starting URL.
        /// </summary>
        public List<Pair<String, String>> menuSkins = new List<Pair<String,String>>();

        private IXMLDOMNode config;
        private IXMLDOMNodeList skins;

        /// <summary>
        /// Set by Register and cleared by UnRegister. isReady returns false at once while it is
        /// false.
        /// </summary>
        private bool commandManagerLoaded;
        /// <summary>
        /// isReady checks the menu indices 0 to numberOfMenus - 1.
        /// </summary>
        private int numberOfMenus = 1;

        /// <summary>
        /// Empty until LoadSkin runs. Before that, LoadMenu and ShowMenu send ids such as
        /// "MENU[0]." with no GUID after the dot.
        /// </summary>
        private string loadedSkinGUID = "";
        private string threadID = string.Empty;

        public String BaseUrl
        {
            get { return baseURL;  }
        }
        /// <summary>
        /// Constructor: Loads the gwConfig node from xp_config
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="numberOfMenus"></param>
        public GenericWindow(IntPtr handle, int numberOfMenus)
        {
            this.parentHandle = handle;
            this.numberOfMenus = numberOfMenus;
            // The id of the thread running the constructor, passed to the command manager on
            // Register.
            threadID = AppDomain.GetCurrentThreadId().ToString();

            // If this path is missing, selectSingleNode returns null and the next lookup on config
            // throws.
            config = Customize.Common.XPersist.Factory.nodeset.get_item(0).selectSingleNode("factorySettings/synapse/diagnosticApp/diagAppUI/gwConfig");

            baseURL = Customize.Common.Configuration.GenericWindowURL;

            // The XPath matches the id element whose text is Menu, and parentNode climbs from it
            // to the enclosing widget element.
            IXMLDOMNode widget = config.selectSingleNode("widget/id[.='Menu']").parentNode;
            baseURL += widget.selectSingleNode("folder").text;

            // This must run before the next line, because menuSkins stays empty until LoadWidget
            // fills it and First() throws on an empty list.
            this.LoadWidget();

            // For base B and a first-skin path P this gives "B/P". It replaces whatever LoadWidget
            // appended to url.
            url = baseURL + "/" + config.selectSingleNode("widget/skin[@guid='" + menuSkins.First().Key + "']/path").text;

            this.Register();
        }

        /// <summary>
        /// Registers the COULD component with the xpfe
        /// </summary>
        public void Register()
        {
            commandManager = new CommandManagerClass();
            _RemotableHandle menuHandle = new _RemotableHandle();
            // The handle is narrowed with ToInt32, which throws OverflowException if it does not
            // fit in 32 bits.
            menuHandle.u.hInproc = parentHandle.ToInt32();
            commandManager.Register(menuHandle.u.hInproc, "com.belbevel.Menu.standard400Menu", threadID, 0x08);
            commandManagerLoaded = true;
        }

        /// <summary>
        /// unregisters the COULD component from the xpfe
        /// </summary>
        public void UnRegister()
        {
            _RemotableHandle menuHandle = new _RemotableHandle();
            // Uses the same conversion as Register, so the value passed matches the one that was
            // registered.
            menuHandle.u.hInproc = parentHandle.ToInt32();
            commandManager.Unregister(menuHandle.u.hInproc);
            commandManagerLoaded = false;
        }

        /// <summary>
        /// Loads the widget node from gwConfig
        /// </summary>
        private void LoadWidget()
        {
            IXMLDOMNode widget = config.selectSingleNode("widget/id[.='Menu']").parentNode;
            // Appends to url. The constructor then overwrites url right after this method returns.
            url += widget.selectSingleNode("folder").text;
            skins = widget.selectNodes("skin");
            foreach (IXMLDOMNode skin in skins)
            {
                // The guid attribute becomes the Key and the name child's text the Value. A skin
                // lacking either makes the lookup return null and throws.
                menuSkins.Add(new Pair<string, String>(skin.attributes.getNamedItem("guid").text, skin.selectSingleNode("name").text));
            }
        }

        /// <summary>
        /// IS the command manager ready for use?
        /// </summary>
        /// <returns></returns>
        public bool isReady()
        {
            if (!commandManagerLoaded)
            {
                return false;
            }

            // Every menu index is checked against every skin. With 2 menus and skins A and B it
            // checks MENU[0].A, MENU[0].B, MENU[1].A and MENU[1].B, and the first one that is
            // missing or not in readyState "load" makes it return false.
            for (int i = 0; i < numberOfMenus; i++)
            {
                foreach (Pair<String, String> menu in menuSkins)
                {
                    string gwid = "MENU[" + i + "]." + menu.Key;

                    if (commandManager.GetMenu(gwid) == null || commandManager.GetMenu(gwid).readyState != "load")
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Registered when the type is initialized. RegisterWindowMessage gives the same id for the
        /// same string in every process of the session, so a receiver that registers these names
        /// gets matching ids.
        /// </summary>
        public static int WM_COMMAND_MANAGER_RELOAD = WindowMessenger.RegisterWindowMessage("CommandManagerReload");
        public static int WM_COMMAND_MANAGER_RELOAD_SETTINGS = WindowMessenger.RegisterWindowMessage("CommandManagerReloadSettings");
        public static int WM_COMMAND_MANAGER_RELOAD_SHORTCUTS = WindowMessenger.RegisterWindowMessage("CommandManagerReloadShortcuts");
        public static int WM_COMMAND_MANAGER_RELOAD_MENU = WindowMessenger.RegisterWindowMessage("CommandManagerReloadMenu");
        public static int WM_COMMAND_MANAGER_EXIT = WindowMessenger.RegisterWindowMessage("CommandManagerExit");

        /// <summary>
        /// Reload the generic window
        /// </summary>
        public void Reload()
        {
            // 65535 is HWND_BROADCAST, so every top-level window receives the message.
            // SendNotifyMessage does not wait on windows owned by other threads.
            WindowMessenger.SendNotifyMessage(65535, WM_COMMAND_MANAGER_RELOAD, 0, 0);
        }

        /// <summary>
        /// Reloads the settings
        /// </summary>
        public void ReloadSettings()
        {
            WindowMessenger.SendNotifyMessage(65535, WM_COMMAND_MANAGER_RELOAD_SETTINGS, 0, 0);
        }

        /// <summary>
        /// Reloads the shortcuts
        /// </summary>
        public void ReloadShortcuts()
        {
            WindowMessenger.SendNotifyMessage(65535, WM_COMMAND_MANAGER_RELOAD_SHORTCUTS, 0, 0);
        }

        /// <summary>
        /// Loads the currently selected menu
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="menu"></param>
        public void LoadMenu(String guid, LorneNex.ListBox menu)
        {
            // Keys are left unquoted and menu.ToJSON() is inserted verbatim. The parent and child
            // ids are MENU[-1] and MENU[1] of the loaded skin, and the request itself targets
            // MENU[0].
            string json = "{" +
                          "showRecent: " + "false" + ", " +
                          "showFrequent: " + "false" + ", " +
                          "parentgwid: \"" + "MENU[-1]." + loadedSkinGUID + "\", " +
                          "childgwid: \"" + "MENU[1]." + loadedSkinGUID + "\", " +
                          "hwnd: " + 0 + ", " +
                          "menu: " + menu.ToJSON() + 
                          "}";
            SendRequest(10, "MENU[0]." + loadedSkinGUID, guid, "", "", json);
        }

        /// <summary>
        /// Loads the settings
        /// </summary>
        /// <param name="settings"></param>
        public void LoadSettings(Settings settings)
        {
            // Settings go with empty gwid, guid and id, and settings.toJson() is inserted
            // verbatim.
            string json = "{" +
                         "showRecent: " + "false" + ", " +
                         "showFrequent: " + "false" + ", " +
                         "render: " + "false" + ", " +
                         "settings: " + settings.toJson() +
                         "}";
            SendRequest(12, "", "", "", "", json);
        }

        /// <summary>
        /// Loads the shortcuts
        /// </summary>
        /// <param name="shortcuts"></param>
        public void LoadShortcuts(LorneNex.ListBox shortcuts)
        {
            // With three items this builds "{render: false, shortcuts: [a,b,c]}", putting a comma
            // after every item but the last. An empty list gives "[]", and an item that is not an
            // ICustomizeItem throws InvalidCastException.
            String json = "{render: false, shortcuts: [";
            for (int i = 0; i < shortcuts.Items.Count; i++)
            {
                json += String.Format("{0}{1}", ((ICustomizeItem)shortcuts.Items[i]).Shortcut.toJson(), i < shortcuts.Items.Count - 1 ? "," : "");
            }
            json += "]}";
            SendRequest(11, "", "", "", "", json);
        }

        /// <summary>
        /// Loads the context menus and shows it at the location that was clicked
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void ShowMenu(string guid, int x, int y)
        {
            // The four requests are sent in this order. Each goes through SendRequest, so a step
            // that throws is swallowed and the later ones still run. x is sent as both altx and x.
            string gwid = "MENU[0]." + loadedSkinGUID;
            SendRequest(8, "", "", "", "", "true");
            SendRequest(13, gwid, "", "", "", "{pos: {altx: " + x + ", x: " + x + ", y: " + y + "}}");
            SendRequest(8, gwid, guid, "", "", "false");
            SendRequest(7, gwid, "", "", "", "true");
        }

        /// <summary>
        /// Hide all the menus in the generic window
        /// </summary>
        public void HideMenu()
        {
            commandManager.HideAllMenus();
        }

        /// <summary>
        /// Load the skin
        /// </summary>
        /// <param name="key"></param>
        public void LoadSkin(String key, Dictionary<String, String> requestParameters)
        {
            // A call with the already-loaded key does nothing, so new requestParameters passed
            // with the same key are ignored.
            if (key != loadedSkinGUID) {
                loadedSkinGUID = key;
                // Rebuilt from baseURL so query strings from an earlier skin do not pile up. A key
                // with no matching skin element makes .text throw, after loadedSkinGUID has
                // already been changed.
                url = baseURL + "/" + config.selectSingleNode("widget/skin[@guid='" + key + "']/path").text;

                foreach (var parameter in requestParameters) {
                    // The first parameter gets "?" and the rest get "&", so {a:1, b:2} on "B/P"
                    // gives "B/P?a=1&b=2". Values are not URL-encoded.
                    url += String.Format("{0}{1}={2}", url.Contains("?") ? "&" : "?", parameter.Key, parameter.Value);
                }

                string gwid = "MENU[0]." + key;
                string pgwid = "";
                string cgwid = "MENU[1]." + key;

                // The menu-only parameters go on a copy, so url keeps just the caller's
                // parameters. An empty pgwid yields "pgwid=" with no value.
                string menuUrl = url;
                menuUrl += String.Format("{0}{1}={2}", menuUrl.Contains("?") ? "&" : "?", "gwid", gwid);
                menuUrl += String.Format("{0}{1}={2}", menuUrl.Contains("?") ? "&" : "?", "cgwid", cgwid);
                menuUrl += String.Format("{0}{1}={2}", menuUrl.Contains("?") ? "&" : "?", "pgwid", pgwid);
                menuUrl += String.Format("{0}{1}={2}", menuUrl.Contains("?") ? "&" : "?", "depth", 0);
                menuUrl += String.Format("{0}{1}={2}", menuUrl.Contains("?") ? "&" : "?", "debug", "false");
                menuUrl += String.Format("{0}{1}={2}", menuUrl.Contains("?") ? "&" : "?", "des", "true");
                menuUrl += String.Format("{0}{1}={2}", menuUrl.Contains("?") ? "&" : "?", "frequent", "false");
                menuUrl += String.Format("{0}{1}={2}", menuUrl.Contains("?") ? "&" : "?", "recent", "false");
                menuUrl += String.Format("{0}{1}={2}", menuUrl.Contains("?") ? "&" : "?", "lazy", "true");

                // When the command manager is not ready, only the fields above are updated and no
                // menu is touched. A later call with the same key stops at the first check and
                // does not try again.
                if (isReady()) {
                    // An open menu for this id gets its url swapped in place; otherwise a new menu
                    // is added.
                    if (commandManager.GetMenu(gwid) != null && commandManager.GetMenu(gwid).IsOpen()) {
                        commandManager.GetMenu(gwid).url = menuUrl;
                    }
                    else {
                        commandManager.AddMenu(menuUrl, gwid, -1, false);
                    }
                }
            }
        }

        /// <summary>
        /// Sends a request to the xpfe
        /// </summary>
        /// <param name="name"></param>
        /// <param name="gwid"></param>
        /// <param name="guid"></param>
        /// <param name="id"></param>
        /// <param name="transaction"></param>
        /// <param name="value"></param>
        public void SendRequest(int name, string gwid, string guid, string id, string transaction, string value)
        {
            // Any exception from the COM call is dropped, so callers get no sign of failure.
            try {
                commandManager.SendUpdate(name, gwid, guid, id, value);
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Deletes all the cache files
        /// </summary>
        /// <param name="folder"></param>
        private void EmptyCacheFolder(DirectoryInfo folder)
        {
            // Deletes files at each level and ignores files it cannot remove, then recurses. The
            // folders themselves are kept, and errors from GetFiles or GetDirectories are not
            // caught.
            FileInfo[] files = folder.GetFiles();
            foreach (FileInfo file in files)
            {
                try
                {
                    file.Delete();
                }
                catch (Exception) { }
            }
            DirectoryInfo[] subFolders = folder.GetDirectories();
            foreach (DirectoryInfo subFolder in subFolders)
            {
                EmptyCacheFolder(subFolder);
            }
        }

        /// <summary>
        /// Clears the cache
        /// </summary>
        private void ClearCache()
        {
            // Points at the current user's internet cache folder.
            EmptyCacheFolder(new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache)));
        }
    }
}
