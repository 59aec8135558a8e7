/*
 * Wraps a toolbar separator as a customizable item. It carries an identifier pair, a position and
 * an icon URL, and it serializes itself as an XML item element or as a JSON object literal. The
 * explicit interface property routes ICustomizeItem.Name to the ToolStripItem Name.
 */
using System;
using System.Windows.Forms;
using MSXML2;
using Customize.Common;
using Interop.xpersistLib;

namespace LorneNex
{
    public class Separator : ToolStripSeparator, ICustomizeItem
    {
        public string ID { get; set; }
        public string GUID { get; set; }
        public int Position { get; set; }
        public Shortcut Shortcut { get; set; }
        public string IconURL { get; set; }

        public Separator()
        {
            // A new separator starts with GUID equal to ID. ToXML later replaces GUID, so the two
            // match only until the first serialization.
            ID = XPersist.Login.GenerateUID();
            GUID = ID;
            Position = 0;
            IconURL = "";
            Name = "Separator";
            this.Shortcut = null;
        }

        /// <summary>
        /// Copies the identity and layout fields, so the copy shares ID and GUID with the source;
        /// Shortcut is set to null rather than copied.
        /// </summary>
        public Separator(Separator separator)
        {
            ID = separator.ID;
            GUID = separator.GUID;
            Name = separator.Name;
            Position = separator.Position;
            IconURL = separator.IconURL;
            this.Shortcut = null;
        }

        public void Parse(IXMLDOMNode node)
        {
        }
        
        public IXMLDOMNode ToXML(FreeThreadedDOMDocument60 doc, IXMLDOMNode parent)
        {
            try
            {
                IXMLDOMAttribute guid = doc.createAttribute("guid");
                // GUID is regenerated on every call and stored back on the object, so a later
                // ToJSON reports the value written here.
                this.GUID = XPersist.Login.GenerateUID();
                guid.text = this.GUID;

                IXMLDOMNode node = doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "item", "");
                node.attributes.setNamedItem(guid);

                IXMLDOMNode pos = doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "pos", "");
                node.appendChild(pos);

                return node;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        public string ToJSON()
        {
            // Doubled braces emit literal braces. Only Name is escaped. Type, checked, disabled
            // and submenu are fixed values for every separator.
            return String.Format("{{id: \"{0}\", guid: \"{1}\", type: \"{2}\", name: \"{3}\", icon: \"{4}\", checked: {5}, disabled: {6}, submenu: \"{7}\", pos: {8}}}", this.ID, this.GUID, "Separator", Customize.Common.Json.Escape(this.Name), this.IconURL, "false", "false", "", this.Position);
        }
        
        public override string ToString()
        {
            return this.Name;
        }

        string ICustomizeItem.Name
        {
            get
            {
                return Name;
            }
            set
            {
                this.Name = value;
            }
        }
    }
}
