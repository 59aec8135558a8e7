/*
 * Holds parsed menu items by GUID; the first item added for a GUID is kept and later ones are
 * ignored. GetMenuItem hands out the shared instance, GetMenuItemCopy a new one built by the
 * MenuItem copy constructor.
 */
using MSXML2;
using System.Collections.Generic;

namespace LorneNex
{
    public static class MenuItemStore
    {
        private static Dictionary<string, MenuItem> data = new Dictionary<string, MenuItem>();

        public static void AddMenuItem(string id, MenuItem item)
        {
            if (!data.ContainsKey(id))
            {
                data.Add(id, item);
            }
        }

        public static MenuItem GetMenuItem(string id)
        {
            if (data.ContainsKey(id))
            {
                return data[id];
            }

            return null;
        }

        public static MenuItem GetMenuItemCopy(string id)
        {
            if (data.ContainsKey(id))
            {
                return new MenuItem(data[id]);
            }

            return null;
        }
    }
}
