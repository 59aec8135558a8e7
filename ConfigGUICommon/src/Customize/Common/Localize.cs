using System;
using System.Collections.Generic;
using System.Globalization;
using ConfigGUICommon.res.localization;
using MSXML2;

namespace Customize.Common
{
    /// <summary>
    /// Texts for the current culture: the application's strings from the store, then the
    /// built-in Localization resources, else the key itself.
    /// </summary>
    public static class Localize
    {
        private static Dictionary<string, string> strings;
        private static string application;

        /// <summary>Loads the application's strings now if the store is configured, else at the first Translate after it is.</summary>
        public static void Initialize(string app)
        {
            application = app;
            strings = null;
            Load();
        }

        private static void Load()
        {
            if (strings != null || application == null || XPersist.URL == "")
                return;
            XPersist.init();
            strings = new Dictionary<string, string>();
            IXMLDOMNodeList list = ((IXMLDOMNodeList)XPersist.Factory.nodeset)[0].selectNodes(
                $"factorySettings/synapse/i18n/availableCulture[code='{GetCulture()}']/strings[@app='{application}']/string");
            foreach (IXMLDOMNode s in list)
                strings[s.attributes.getNamedItem("key").text] = s.text;
        }

        public static string Translate(string key)
        {
            return Translate(key, "");
        }

        public static string Translate(string key, string comment)
        {
            string text;
            try { Load(); }
            catch (Exception) { strings = new Dictionary<string, string>(); }
            if (key == null)
                return "";
            if (strings != null && strings.TryGetValue(key, out text))
                return text;
            return Localization.ResourceManager.GetString(key) ?? key;
        }

        /// <summary>The current UI culture's name, or the default culture where it has none.</summary>
        public static string GetCulture()
        {
            string name = CultureInfo.CurrentUICulture.Name;
            return name == "" ? GetDefaultCulture() : name;
        }

        public static string GetDefaultCulture()
        {
            return "en-US";
        }

        /// <summary>The display name of a virtual key id such as "vkF5" or "vkDelete".</summary>
        public static string LocalizeVirtualKey(string id)
        {
            if (string.IsNullOrEmpty(id))
                return Translate("HotKey_None");
            return id.StartsWith("vk") ? id.Substring(2) : id;
        }
    }
}
