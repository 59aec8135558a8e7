/*
 * Holds one keyboard shortcut: a key, its Ctrl, Alt and Shift modifiers, and some flags. It is
 * filled by a constructor or by Parse from a "key" XML element, and ToXML writes it back as a new
 * "key" element. HotKey holds either the key id or the translated no-key text. DisplayName stays
 * empty while HotKey equals that no-key text. The modifier labels are translated once and kept in
 * static fields that every instance shares.
 */
namespace LorneNex
{
    using Customize.Common;
    using MSXML2;
    using System;

    public class Accelerator
    {
        public string GUID { get; set; }
        public string ID { get; set; }

        public bool AltKey { get; set; }

        public bool CtrlKey { get; set; }
        /// <summary>
        /// Builds the modifiers in the fixed order Ctrl, Alt, Shift, each followed by "+", then the
        /// key name. For example, with CtrlKey and ShiftKey set and Name "F5", the result is the
        /// Ctrl label, "+", the Shift label, "+", "F5".
        /// </summary>
        public string DisplayName
        {
            get
            {
                string displayName = "";
                if (this.HotKey != Localize.Translate("HotKey_None", ""))
                {
                    displayName = string.Format("{0}{1}{2}{3}", 
                        this.CtrlKey ? CtrlText + "+" : "",
                        this.AltKey ? AltText + "+" : "", 
                        this.ShiftKey ? ShiftText + "+" : "", 
                        this.Name);
                }
                return displayName;
            }
        }
        public string Name
        {
            get
            {
                // A stored literal "<None>" is replaced by its translation, and the translation is
                // written back into the field, so later reads return it directly.
                if (name == "<None>")
                    name = Localize.Translate(name,"");
                return name;
            }
            set { this.name = value; }
        }
        public string HotKey { get; set; }

        public bool IsFactory { get; set; }

        public bool IsHidden { get; set; }

        public bool NoInvert { get; set; }

        public bool ShiftKey { get; set; }


        /// <summary>
        /// HotKey is given the same translated no-key text as Name, so DisplayName returns an empty
        /// string for a default instance.
        /// </summary>
        public Accelerator()
        {
            this.Name = Localize.Translate("HotKey_None", "");
            this.HotKey = this.Name;
            this.AltKey = false;
            this.CtrlKey = false;
            this.ShiftKey = false;
            NoInvert = false;
            IsFactory = false;
            IsHidden = false;
        }

        public Accelerator(string id, string guid, string name, bool ctrl, bool alt, bool shift)
        {
            this.ID = id;
            this.GUID = guid;
            this.Name = name;
            // The given name also becomes HotKey, so DisplayName is non-empty unless name equals
            // the translated no-key text.
            this.HotKey = name;
            this.AltKey = alt;
            this.CtrlKey = ctrl;
            this.ShiftKey = shift;
            NoInvert = false;
            IsFactory = false;
            IsHidden = false;
        }

        public Accelerator(Accelerator accelerator)
        {
            if (accelerator != null)
            {
                this.ID = accelerator.ID;
                this.GUID = accelerator.GUID;
                this.Name = accelerator.Name;
                this.HotKey = accelerator.HotKey;
                this.AltKey = accelerator.AltKey;
                this.CtrlKey = accelerator.CtrlKey;
                this.ShiftKey = accelerator.ShiftKey;
                this.NoInvert = accelerator.NoInvert;
                this.IsHidden = accelerator.IsHidden;
            }
            else
            {
                this.Name = Localize.Translate("HotKey_None", "");
                this.AltKey = false;
                this.CtrlKey = false;
                this.ShiftKey = false;
                this.NoInvert = false;
                this.IsHidden = false;
            }
        }

        private string name = string.Empty;

        /// <summary>
        /// Translated lazily by the properties below. A field is filled on its first read and then
        /// reused for all later reads.
        /// </summary>
        private static string ctrlText;
        private static string altText;
        private static string shiftText;
        public static string CtrlText { get {
            if (ctrlText == null)
                ctrlText = Localize.Translate("Text_ShortcutCtrl", "");
            return ctrlText; } }
        public static string AltText {get {
            if (altText == null)
                altText = Localize.Translate("Text_ShortcutAlt", "");
            return altText;
        } }
        public static string ShiftText {get {
            if (shiftText == null)
                shiftText = Localize.Translate("Text_ShortcutShift", "");
            return shiftText;
        } }
        #region XML To/From
        /// <summary>
        /// Only an element named "key", in any case, is read; any other node leaves the object
        /// unchanged. The guid attribute and the id child must exist, because a missing one makes
        /// getNamedItem or selectSingleNode return null and the .text access throws.
        /// </summary>
        public void Parse(IXMLDOMNode node)
        {
            string nodeName = node.nodeName.ToLower();
            if (nodeName == "key")
            {
                GUID = node.attributes.getNamedItem("guid").text;
                ID = node.selectSingleNode("id").text;
                this.HotKey = ID;
                // Name comes from the localized virtual-key id, not from the name element that
                // ToXML writes.
                this.Name = Localize.LocalizeVirtualKey(this.ID);
                bool isFlagSet = false;
                IXMLDOMNode hiddenNode = node.selectSingleNode("hidden");
                if(hiddenNode != null)
                {
                    // If TryParse fails, isFlagSet is reset to false, so unreadable text clears
                    // IsHidden. A missing hidden element leaves IsHidden as it was.
                    bool.TryParse(hiddenNode.text.Trim().ToLower(), out isFlagSet);
                    this.IsHidden = isFlagSet;
                }
            }
        }

        public IXMLDOMNode ToXML(FreeThreadedDOMDocument60 doc, IXMLDOMNode parent)
        {
            try
            {
                IXMLDOMNode key = doc.createNode(DOMNodeType.NODE_ELEMENT, "key", "");

                IXMLDOMAttribute attribGUID = doc.createAttribute("guid");
                // The attribute is built from ID with a fixed prefix, not from the GUID property.
                attribGUID.text = string.Format("com.belbevel.Key.{0}", this.ID);
                key.attributes.setNamedItem(attribGUID);

                IXMLDOMNode id = doc.createNode(DOMNodeType.NODE_ELEMENT, "id", "");
                id.text = this.ID;
                IXMLDOMNode name = doc.createNode(DOMNodeType.NODE_ELEMENT, "name", "");
                name.text = this.Name;

                IXMLDOMNode hidden = doc.createNode(DOMNodeType.NODE_ELEMENT, "hidden", "");
                // Lower-case "true" or "false" is text that bool.TryParse in Parse accepts.
                hidden.text = this.IsHidden.ToString().ToLower();

                key.appendChild(id);
                key.appendChild(name);
                key.appendChild(hidden);
                // The element is created but never appended to parent or to doc; the caller must
                // attach it.
                return key;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion XML To/From

        public string ToJSON()
        {
            return "";
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
