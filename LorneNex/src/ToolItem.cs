/*
 * A WinForms menu item that also carries tool-menu settings such as script, folder, access control
 * and URL. Parse reads these from an XML element, ToXML writes them as a "toolsMenu" element, and
 * ToJSON writes an object text for a client. ID and GUID share one value, and Name returns
 * displayText. Parse sets the visible Text and the tooltip from what it reads. An icon can be
 * downloaded by LoadIcon or supplied ready-made by SetIcon.
 */
namespace LorneNex
{
    using Customize.Common;
    using Interop.xpersistLib;
    using MSXML2;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    public class ToolItem : ToolStripMenuItem, ICustomizeItem
    {
        public string displayFolder { get; set; }
        public string displayText { get; set; }
        /// <summary>
        /// Used by DisplayName to shorten long names.
        /// </summary>
        public static string TRUNCATE = "...";
        public static int TRUNCATE_LIMIT = 18;

        public string accessControl { get; set; }

        /// <summary>
        /// Stored by SetClickEventHandler.
        /// </summary>
        public EventHandler clickHandler;

        #region ICustomizeItem implementation
        public string DisplayName
        {
            get
            {
                string name = this.Name;
                // A name is cut only when its length minus 3 exceeds 18, that is, when it is
                // longer than 21 characters. For example, a 25-character name becomes its first 18
                // characters plus "..." (21 characters), while a 21-character name is kept whole.
                if ((this.Name.Length - TRUNCATE.Length) > TRUNCATE_LIMIT)
                {
                    name = string.Format("{0}{1}", this.Name.Substring(0, TRUNCATE_LIMIT), TRUNCATE);
                }
                return name;
            }
        }

        public string GUID { get; set; }

        /// <summary>
        /// Alias for GUID, so setting either one changes both.
        /// </summary>
        public string ID
        {
            get
            {
                return GUID;
            }
            set
            {
                this.GUID = value;
            }
        }

        public string IconURL { get; set; }

        public string Name
        {
            get
            {
                // The value comes from displayText, which Parse and the constructors fill. To
                // change what Name returns, set displayText.
                return displayText;
            }
            set
            {
                this.name = value;
            }
        }

        public int Position { get; set; }

        public Shortcut Shortcut { get; set; }
        #endregion
        private string name = "";

        public string scriptName { get; set; }

        public string showMenu { get; set; }

        public string urlName { get; set; }

        /// <summary>
        /// Starts with empty strings, position 0, an 8-point font and a new Shortcut.
        /// </summary>
        public ToolItem()
        {
            this.Shortcut = new Shortcut();
            this.GUID = "";
            this.Position = 0;
            this.FontSize = 8;
            this.IconURL = "";
            this.ToolTipText = this.Name;
            this.ShowShortcutKeys = true;
            this.scriptName = "";
            this.displayText = "";
            this.displayFolder = "";
            this.showMenu = "";
            this.accessControl = "";
            this.urlName = "";
        }

        /// <summary>
        /// toolItem must not be null, because it is dereferenced without a check. The Shortcut is
        /// copied into a new instance, but Image is the same object as the source's.
        /// </summary>
        public ToolItem(ToolItem toolItem)
        {
            this.Text = toolItem.Name;
            this.GUID = toolItem.GUID;
            this.Enabled = toolItem.Enabled;
            this.Checked = toolItem.Checked;
            this.FontSize = toolItem.FontSize;
            this.IconURL = toolItem.IconURL;
            this.Image = toolItem.Image;
            this.ToolTipText = this.Name;
            this.Shortcut = new Shortcut(toolItem.Shortcut);
            this.scriptName = toolItem.scriptName;
            this.displayText = toolItem.displayText;
            this.displayFolder = toolItem.displayFolder;
            this.showMenu = toolItem.showMenu;
            this.accessControl = toolItem.accessControl;
            this.urlName = toolItem.urlName;
        }

        public int FontSize { get; set; }

        public void LoadIcon(string url)
        {
            using (WebClient client = new WebClient())
            {
                // The download uses the current user's default network credentials.
                client.Credentials = CredentialCache.DefaultNetworkCredentials;
                try
                {
                    byte[] data = client.DownloadData(url);
                    // The MemoryStream is left open, because a Bitmap built from a stream needs
                    // that stream for as long as the Bitmap exists.
                    MemoryStream stream = new MemoryStream(data, true);
                    Bitmap bitmap = null;
                    // The decoder is chosen by a case-sensitive ".ico" suffix, so a URL ending in
                    // ".ICO" goes to the Bitmap path. IconURL is not set here, unlike in SetIcon.
                    if (url.EndsWith(".ico"))
                    {
                        using (Icon icon = new Icon(stream))
                            bitmap = icon.ToBitmap();
                    }
                    else
                    {
                        bitmap = new Bitmap(stream);
                    }
                    this.Image = bitmap;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        public void SetIcon(string url, Bitmap bitmap)
        {
            this.IconURL = url;
            this.Image = bitmap;
        }

        public void SetClickEventHandler(EventHandler clickHandler)
        {
            this.clickHandler = clickHandler;
        }

        #region XML To/From

        public void Parse(IXMLDOMNode node)
        {
            // The guid attribute must exist, or the .text access throws. Child names are matched
            // in any case, unknown children are ignored, and any setting with no matching child
            // keeps its earlier value.
            this.GUID = node.attributes.getNamedItem("guid").text;
            foreach (IXMLDOMNode child in node.childNodes)
            {
                switch (child.nodeName.ToLower())
                {
                    case "displaytext":
                        // The element text is used as the translation key, so displayText holds
                        // the translated result.
                        this.displayText = Localize.Translate(child.text, "");
                        break;
                    case "scriptname":
                        this.scriptName = child.text;
                        break;
                    case "displayfolder":
                        this.displayFolder = child.text;
                        break;
                    case "accesscontrol":
                        this.accessControl = child.text;
                        break;
                    case "showmenu":
                        this.showMenu = child.text;
                        break;
                    case "urlname":
                        this.urlName = child.text;
                        break;
                    default:
                        break;
                }
            }
            // Runs after the loop so that Text and the tooltip use the final values. For example,
            // folder "Reports" and text "Summary" give the tooltip "Reports.Summary".
            this.Text = this.displayText;
            this.ToolTipText = string.Format("{0}.{1}", this.displayFolder, this.displayText);
        }

        /// <summary>
        /// Writes a toolsMenu element with this.GUID and the values Parse reads. Parent is neither
        /// used nor appended to.
        /// </summary>
        public IXMLDOMNode ToXML(FreeThreadedDOMDocument60 doc, IXMLDOMNode parent)
        {
            try
            {
                IXMLDOMAttribute attribGUID = doc.createAttribute("guid");
                attribGUID.text = this.GUID;
                IXMLDOMNode menu = doc.createNode(DOMNodeType.NODE_ELEMENT, "toolsMenu", "");
                menu.attributes.setNamedItem(attribGUID);
                IXMLDOMNode displayText = doc.createNode(DOMNodeType.NODE_ELEMENT, "displayText", "");
                IXMLDOMNode scriptName = doc.createNode(DOMNodeType.NODE_ELEMENT, "scriptName", "");
                IXMLDOMNode displayFolder = doc.createNode(DOMNodeType.NODE_ELEMENT, "displayFolder", "");
                IXMLDOMNode accessControl = doc.createNode(DOMNodeType.NODE_ELEMENT, "accessControl", "");
                IXMLDOMNode showMenu = doc.createNode(DOMNodeType.NODE_ELEMENT, "showMenu", "");
                IXMLDOMNode urlName = doc.createNode(DOMNodeType.NODE_ELEMENT, "urlName", "");
                // Writes the translated displayText from Parse, not the key that was read.
                displayText.text = this.displayText;
                scriptName.text = this.scriptName;
                displayFolder.text = this.displayFolder;
                accessControl.text = this.accessControl;
                showMenu.text = this.showMenu;
                urlName.text = this.urlName;
                menu.appendChild(displayText);
                menu.appendChild(scriptName);
                menu.appendChild(displayFolder);
                menu.appendChild(accessControl);
                menu.appendChild(showMenu);
                menu.appendChild(urlName);
                return menu;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion XML To/From

        public string ToJSON()
        {
            // Doubled braces produce literal braces in the format string. Name and IconURL are
            // escaped, so a quote or backslash in them cannot break the output.
            return string.Format("{{id: \"{0}\", guid: \"{1}\", type: \"{2}\", name: \"{3}\", icon: \"{4}\", checked: {5}, disabled: {6}, submenu: \"{7}\", pos: {8}}}",
                this.ID, this.GUID, "MenuItem", Json.Escape(this.Name), Json.Escape(this.IconURL), "false", "false", "", this.Position);
        }

        public override string ToString()
        {
            // Returns displayText, through Name.
            return this.Name;
        }
    }
}
