// Stand-in for Interop.CmdMgrLib, the command manager that hosts the preview menus. It renders
// nothing: it keeps the menus of the registered window and prints each call to standard output.
namespace Interop.CmdMgrLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public interface CommandManager
    {
        void Register(int hwnd, string name, string threadID, int flags);
        void Unregister(int hwnd);
        IMenu GetMenu(string gwid);
        void AddMenu(string url, string gwid, int position, bool show);
        void HideAllMenus();
        void SendUpdate(int name, string gwid, string guid, string id, string value);
    }

    public interface IMenu
    {
        string readyState { get; }
        string url { get; set; }
        bool IsOpen();
    }

    public class CommandManagerClass : CommandManager
    {
        // Request 7 shows (value "true") or hides the menu named by gwid.
        private const int SHOW_MENU = 7;

        private readonly Dictionary<string, Menu> menus = new Dictionary<string, Menu>();
        private bool registered;

        public void Register(int hwnd, string name, string threadID, int flags)
        {
            Log("Register", hwnd, name, threadID, flags);
            registered = true;
        }

        public void Unregister(int hwnd)
        {
            Log("Unregister", hwnd);
            registered = false;
            menus.Clear();
        }

        /// <summary>
        /// Once the window is registered every menu it asks for is there; before that there is none.
        /// </summary>
        public IMenu GetMenu(string gwid)
        {
            Log("GetMenu", gwid);
            if (!registered)
            {
                return null;
            }
            Menu menu;
            if (!menus.TryGetValue(gwid, out menu))
            {
                menu = menus[gwid] = new Menu(this, gwid, "");
            }
            return menu;
        }

        public void AddMenu(string url, string gwid, int position, bool show)
        {
            Log("AddMenu", url, gwid, position, show);
            menus[gwid] = new Menu(this, gwid, url) { Open = show };
        }

        public void HideAllMenus()
        {
            Log("HideAllMenus");
            foreach (Menu menu in menus.Values)
            {
                menu.Open = false;
            }
        }

        public void SendUpdate(int name, string gwid, string guid, string id, string value)
        {
            Log("SendUpdate", name, gwid, guid, id, value);
            Menu menu;
            if (name == SHOW_MENU && menus.TryGetValue(gwid, out menu))
            {
                menu.Open = value == "true";
            }
        }

        private static void Log(string method, params object[] args)
        {
            Console.WriteLine("CommandManager.{0}({1})", method,
                string.Join(", ", args.Select(a => a == null ? "null" : a is string ? "\"" + a + "\"" : a is bool ? a.ToString().ToLower() : a.ToString())));
            Console.Out.Flush();
        }

        private class Menu : IMenu
        {
            private readonly CommandManagerClass owner;
            private readonly string gwid;
            private string menuUrl;

            public Menu(CommandManagerClass owner, string gwid, string url)
            {
                this.owner = owner;
                this.gwid = gwid;
                this.menuUrl = url;
            }

            public bool Open { get; set; }

            public string readyState
            {
                get { return owner.registered ? "load" : "uninitialized"; }
            }

            public string url
            {
                get { return menuUrl; }
                set
                {
                    Log("Menu.url", gwid, value);
                    menuUrl = value;
                }
            }

            public bool IsOpen()
            {
                return Open;
            }
        }
    }
}
