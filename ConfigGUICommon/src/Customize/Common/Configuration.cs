/*
 * Copies the text of the root element's persistenceUrl, login, genericWindowUrl and iconUrl
 * children of an XML file into the store URL and these properties; a missing child keeps the value
 * already held.
 */
using System;
using System.IO;
using System.Xml;

namespace Customize.Common
{
    /// <summary>The enterprise configuration: where the store, the generic window and the icons are, and who logs in.</summary>
    public static class Configuration
    {
        public static string GenericWindowURL { get; set; } = "";
        public static string IconURL { get; set; } = "";
        public static string Login { get; set; } = Environment.UserName;

        public static void Read(string path)
        {
            XmlDocument config = new XmlDocument();
            // A missing file or malformed XML throws here, before any value changes.
            config.LoadXml(File.ReadAllText(path));
            XPersist.URL = Value(config, "persistenceUrl", XPersist.URL);
            Login = Value(config, "login", Login);
            GenericWindowURL = Value(config, "genericWindowUrl", GenericWindowURL);
            IconURL = Value(config, "iconUrl", IconURL);
        }

        private static string Value(XmlDocument config, string name, string otherwise)
        {
            XmlNode node = config.DocumentElement.SelectSingleNode(name);
            // An element that is present but empty yields "", not the fallback.
            return node != null ? node.InnerText.Trim() : otherwise;
        }
    }
}
