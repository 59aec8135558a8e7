/*
 * Models a keyboard or mouse shortcut bound to one menu, command or tool for a culture, and maps
 * it to and from shortcut elements under diagAppUI. Read locates a matching shortcut element by
 * menu, then command, then tool. It fills GUID, the target reference, Culture, Accelerator and
 * MouseButton from that element, resolving cross-references through XPersist.DocCache. Write
 * rebuilds the element from the current properties and appends it or replaces an existing one by
 * guid. Delete removes the shortcut elements for the current culture that match one target, and
 * toJson describes the accelerator.
 */
using System;
using Interop.xpersistLib;
using MSXML2;
using Customize.Common;

namespace LorneNex
{
    public class Shortcut
    {
        public string ID { get; set; }
        public string GUID { get; set; }
        public string Menu { get; set; }
        public string Command { get; set; }
        public string Tool { get; set; }
        public string MouseButton { get; set; }
        public Culture Culture { get; set; }
        public Accelerator Accelerator { get; set; }

        /// <summary>
        /// Empty strings, not null, mark unset targets; Read, Write and Delete all compare against
        /// "".
        /// </summary>
        public Shortcut()
        {
            ID = "";
            GUID = "";
            Menu = "";
            Command = "";
            Tool = "";
            MouseButton = "";
            this.Culture = new Culture();
            this.Accelerator = new Accelerator();
        }

        /// <summary>
        /// Culture and Accelerator get new instances built from the source's values instead of
        /// shared references.
        /// </summary>
        public Shortcut(Shortcut shortcut)
        {
            ID = shortcut.ID;
            GUID = shortcut.GUID;
            Menu = shortcut.Menu;
            Command = shortcut.Command;
            Tool = shortcut.Tool;
            MouseButton = shortcut.MouseButton;
            this.Culture = new Culture(shortcut.Culture);
            this.Accelerator = new Accelerator(shortcut.Accelerator);
        }

        /// <summary>
        /// For command and tool lookups, expects xpath to select a node whose children are shortcut
        /// elements. Menu lookups climb one level with /.. and search that node's siblings. The
        /// cache transaction is taken from x before any query runs.
        /// </summary>
        public void Read(XmlObject x, string xpath)
        {
            try
            {
                XPersist.init();
                XPersist.setup(x);
                XPersist.DocCache.SetTransaction(x.GetTransaction());
                x.Refresh();
                // Menu matching strips every '#' from Menu and compares the result with the part
                // of the stored xref after the first '#': Menu "#Edit" and xref "#Edit" both
                // reduce to Edit. Culture matching likewise compares the text after '#' with the
                // Xref of the current culture. The first query that finds something wins, so a
                // shortcut element carrying both a menu and a command is read as a menu shortcut.
                if (x != null)
                {
                    // see if this shortcut uses a menu
                    IXMLDOMNode shortcut = x.nodeset.item[0].selectSingleNode(String.Format("{0}/../shortcut[substring-after(menu/@xref,'#')='{1}' and substring-after(culture/@xref,'#')='{2}']/menu", xpath, Menu.Replace("#", ""), LorneNex.Culture.GetCulture(Localize.GetCulture()).Xref));

                    // see if this shortcut uses a command
                    if (shortcut == null)
                        shortcut = x.nodeset.item[0].selectSingleNode(String.Format("{0}/shortcut[command/@xref='{1}' and substring-after(culture/@xref,'#')='{2}']/command", xpath, Command, LorneNex.Culture.GetCulture(Localize.GetCulture()).Xref));
                    
					// see if this shortcut uses a tool
                    if (shortcut == null)
                        shortcut = x.nodeset.item[0].selectSingleNode(String.Format("{0}/shortcut[tool/@xref='{1}' and substring-after(culture/@xref,'#')='{2}']/tool", xpath, Tool, LorneNex.Culture.GetCulture(Localize.GetCulture()).Xref));

                    // The query returned the menu, command or tool child, so its parent is the
                    // shortcut element. A shortcut element without a guid attribute makes the next
                    // line fail.
                    if (shortcut != null)
                    {
                        IXMLDOMNode shortcutNode = shortcut.parentNode;
                        GUID = shortcutNode.attributes.getNamedItem("guid").text;

                        // load the menu or command referenced by the Shortcut
                        if (x.nodeset.item[0].selectSingleNode(String.Format("{0}/../shortcut[substring-after(menu/@xref,'#')='{1}' and substring-after(culture/@xref,'#')='{2}']/menu", xpath, Menu.Replace("#", ""), LorneNex.Culture.GetCulture(Localize.GetCulture()).Xref)) != null)
                        {
                            // The three queries run again, in the same order, to decide which
                            // target was found, so this chain lands on the same kind as the first
                            // hit. Menu keeps only the text after the first '#'; with no '#',
                            // IndexOf gives -1 and the whole xref is kept.
                            Menu = shortcut.attributes.getNamedItem("xref").text;
                            Menu = Menu.Substring(Menu.IndexOf("#") + 1);
                        }
                        else if (x.nodeset.item[0].selectSingleNode(String.Format("{0}/shortcut[command/@xref='{1}' and substring-after(culture/@xref,'#')='{2}']/command", xpath, Command, LorneNex.Culture.GetCulture(Localize.GetCulture()).Xref)) != null)
                        {
                            // Command keeps the full xref. The referenced command element is
                            // resolved so its id child can be read into ID, which toJson reports.
                            Command = shortcut.attributes.getNamedItem("xref").text;
                            var node = XPersist.DocCache.Resolve(shortcut);
                            XmlObject o = new XmlObjectClass();
                            o.nodeset = node;
                            ID = o.nodeset.item[0].selectSingleNode("id").text;
                        }
                        else if (x.nodeset.item[0].selectSingleNode(String.Format("{0}/shortcut[tool/@xref='{1}' and substring-after(culture/@xref,'#')='{2}']/tool", xpath, Tool, LorneNex.Culture.GetCulture(Localize.GetCulture()).Xref)) != null)
                        {
                            // Tool stores the full xref, without the '#' trimming applied to
                            // menus.
                            Tool = shortcut.attributes.getNamedItem("xref").text;
                            var node = XPersist.DocCache.Resolve(shortcut);
                            XmlObject o = new XmlObjectClass();
                            o.nodeset = node;
                        }

                        //Parse culture
                        IXMLDOMNode cultureNode = shortcutNode.selectSingleNode("culture");
                        // Culture is parsed from the shortcut's own culture child when present;
                        // otherwise the Culture from construction is kept.
                        if (cultureNode != null)
                        {
                            this.Culture.Parse(cultureNode);
                        }

                        IXMLDOMNode keyNode = shortcutNode.selectSingleNode("key");
                        if (keyNode != null)
                        {
                            // The key element holds an xref to an accelerator element. It is
                            // resolved, and the first node of the result is handed to
                            // Accelerator.Parse.
                            var node = XPersist.DocCache.Resolve(keyNode);
                            XmlObject o = new XmlObjectClass();
                            o.nodeset = node;
                            var accNode = o.nodeset.item[0];
                            this.Accelerator.Parse(accNode);
                        }

                        IXMLDOMNode mouseButtonNode = shortcutNode.selectSingleNode("mouseButton");
                        // A mouse button is read only for shortcuts that have no key element.
                        if (keyNode == null && mouseButtonNode != null)
                        {
                            IXMLDOMNode xrefMouse = mouseButtonNode.attributes.getNamedItem("xref");
                            MouseButton = xrefMouse.text;
                        }

                        // The alt, ctrl, shift and isFactory children are read after
                        // Accelerator.Parse, so when present they override whatever Parse set.
                        // flag is reused, but TryParse overwrites it each time and leaves it false
                        // for text that does not parse.
                        bool flag = false;
                        IXMLDOMNode altKey = shortcutNode.selectSingleNode("alt");
                        if (altKey != null)
                        {
                            Boolean.TryParse(altKey.text, out flag);
                            this.Accelerator.AltKey = flag;
                        }

                        IXMLDOMNode ctrlKey = shortcutNode.selectSingleNode("ctrl");
                        if (ctrlKey != null)
                        {
                            Boolean.TryParse(ctrlKey.text, out flag);
                            this.Accelerator.CtrlKey = flag;
                        }

                        IXMLDOMNode shiftKey = shortcutNode.selectSingleNode("shift");
                        if (shiftKey != null)
                        {
                            Boolean.TryParse(shiftKey.text, out flag);
                            this.Accelerator.ShiftKey = flag;
                        }

                        IXMLDOMNode isFactory = shortcutNode.selectSingleNode("isFactory");
                        if (isFactory != null)
                        {
                            Boolean.TryParse(isFactory.text, out flag);
                            this.Accelerator.IsFactory = flag;
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Writes nothing unless there is an accelerator whose HotKey and ID are both non-null, or
        /// both Menu and MouseButton are set.
        /// </summary>
        public void Write(XmlObject x)
        {
            try
            {
                if ((Accelerator.HotKey != null && Accelerator.ID != null) || (Menu != "" && MouseButton != ""))//Save only shortcuts with an accelerator
                {
                    XPersist.init();
                    XPersist.setup(x, true);
                    IXMLDOMNode diagAppUI = x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI");

                    IXMLDOMNode shortcutNode = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "shortcut", "");
                    IXMLDOMAttribute guid = XPersist.doc.createAttribute("guid");
                    // A fresh GUID is generated on every write and stored on the object. The
                    // replace branch at the end therefore runs only when this new value already
                    // names a shortcut element.
                    GUID = x.GenerateUID();
                    guid.text = this.GUID;
                    shortcutNode.attributes.setNamedItem(guid);

                    IXMLDOMAttribute keyxref = XPersist.doc.createAttribute("xref");
                    IXMLDOMNode key = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "key", "");
                    // The key xref joins the enterprise xref and the accelerator GUID with '#'.
                    // This key element is appended only in the accelerator branch below.
                    keyxref.text = String.Format("{0}#{1}", XPersist.EnterpriseXref, this.Accelerator.GUID);
                    key.attributes.setNamedItem(keyxref);

                    IXMLDOMNode cultureNode = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "culture", "");
                    IXMLDOMNode menuNode = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "menu", "");
                    IXMLDOMNode commandNode = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "command", "");
                    IXMLDOMNode toolNode = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "tool", "");
                    IXMLDOMNode mouseButtonNode = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "mouseButton", "");

                    // A culture with no Xref is replaced by the current UI culture before it is
                    // written.
                    if (string.IsNullOrEmpty(this.Culture.Xref))
                    {
                        this.Culture = new Culture(LorneNex.Culture.GetCulture(Localize.GetCulture()));
                    }
                    IXMLDOMNode xmlNode = this.Culture.ToXML(XPersist.doc, shortcutNode);
                    if (xmlNode != null)
                    {
                        shortcutNode.appendChild(xmlNode);
                    }

                    if (Menu != "")
                    {
                        keyxref = XPersist.doc.createAttribute("xref");
                        // Menu is written with a leading '#', which Read strips again; command and
                        // tool xrefs are written as held. Only the first non-empty of Menu,
                        // Command and Tool receives an xref.
                        keyxref.text = String.Format("#{0}", Menu);
                        menuNode.attributes.setNamedItem(keyxref);
                    }
                    else if (Command != "")
                    {
                        keyxref = XPersist.doc.createAttribute("xref");
                        keyxref.text = String.Format("{0}", Command);
                        commandNode.attributes.setNamedItem(keyxref);
                    }
                    else if (Tool != "")
                    {
                        keyxref = XPersist.doc.createAttribute("xref");
                        keyxref.text = String.Format("{0}", Tool);
                        toolNode.attributes.setNamedItem(keyxref);
                    }

                    // mouseButton is appended before the key and target elements, so the child
                    // order is culture, mouseButton, then key, target, alt, ctrl and shift.
                    if (MouseButton != "")
                    {
                        keyxref = XPersist.doc.createAttribute("xref");
                        keyxref.text = MouseButton;
                        mouseButtonNode.attributes.setNamedItem(keyxref);

                        shortcutNode.appendChild(mouseButtonNode);
                    }

                    // With a non-empty accelerator ID, the element gets the key, one target
                    // element, and the alt, ctrl and shift flags in lowercase text.
                    if (this.Accelerator.ID != null && this.Accelerator.ID != "")
                    {
                        IXMLDOMNode alt = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "alt", "");
                        alt.text = this.Accelerator.AltKey.ToString().ToLower();
                        IXMLDOMNode ctrl = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "ctrl", "");
                        ctrl.text = this.Accelerator.CtrlKey.ToString().ToLower();
                        IXMLDOMNode shift = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "shift", "");
                        shift.text = this.Accelerator.ShiftKey.ToString().ToLower();

                        shortcutNode.appendChild(key);
                        if (Menu != "")
                        {
                            shortcutNode.appendChild(menuNode);
                        }
                        else if (Command != "")
                        {
                            shortcutNode.appendChild(commandNode);
                        }
                        else if (Tool != "")
                        {
                            shortcutNode.appendChild(toolNode);
                        }
                        shortcutNode.appendChild(alt);
                        shortcutNode.appendChild(ctrl);
                        shortcutNode.appendChild(shift);
                    }
                    else
                    {
                        // Without an accelerator ID only the menu element is added, and it carries
                        // an xref only when Menu is non-empty.
                        shortcutNode.appendChild(menuNode);
                    }

                    // Looks up an existing shortcut by the guid just generated and replaces it;
                    // otherwise the new element is appended to diagAppUI.
                    if (x.nodeset.item[0].selectSingleNode(String.Format("settings/synapse/diagnosticApp/diagAppUI/shortcut[@guid='{0}']", GUID)) == null)
                        diagAppUI.appendChild(shortcutNode);
                    else
                    {
                        IXMLDOMNode replace = x.nodeset.item[0].selectSingleNode(String.Format("settings/synapse/diagnosticApp/diagAppUI/shortcut[@guid='{0}']", GUID));
                        diagAppUI.replaceChild(shortcutNode, replace);
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Removes shortcut elements for the current culture, and does nothing unless Menu, Command
        /// or Tool is set.
        /// </summary>
        public void Delete(XmlObject x)
        {
            try
            {
                XPersist.init();
                XPersist.setup(x, true);
                if (x != null)
                {
                    if (Command != "" || Menu != "" || Tool != "")
                    {
                        string currentCulture = LorneNex.Culture.GetCulture(Localize.GetCulture()).Xref;
                        IXMLDOMNode diagAppUI = x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI");

                        IXMLDOMNodeList deleteNodes = null;

                        // Criteria are tried in the order mouse button, menu, command, tool. A
                        // later query runs only while deleteNodes is still null, so once a query
                        // returns a list the remaining fields are not tried. Unlike Read, the menu
                        // value is compared as held, without stripping '#'.
                        if (MouseButton != "")
                        {
                            deleteNodes = x.nodeset.item[0].selectNodes(String.Format("settings/synapse/diagnosticApp/diagAppUI/shortcut[mouseButton/@xref='{0}' and substring-after(culture/@xref,'#')='{1}']/mouseButton", MouseButton, currentCulture));
                        }

                        if (deleteNodes == null && Menu != "")
                        {
                            deleteNodes = x.nodeset.item[0].selectNodes(String.Format("settings/synapse/diagnosticApp/diagAppUI/shortcut[substring-after(menu/@xref,'#')='{0}' and substring-after(culture/@xref,'#')='{1}']/menu", Menu, currentCulture));
                        }
                        if (deleteNodes == null && Command != "")
                        {
                            deleteNodes = x.nodeset.item[0].selectNodes(String.Format("settings/synapse/diagnosticApp/diagAppUI/shortcut[command/@xref='{0}' and substring-after(culture/@xref,'#')='{1}']/command", Command, currentCulture));
                        }
                        if (deleteNodes == null && Tool != "")
                        {
                            deleteNodes = x.nodeset.item[0].selectNodes(String.Format("settings/synapse/diagnosticApp/diagAppUI/shortcut[tool/@xref='{0}' and substring-after(culture/@xref,'#')='{1}']/tool", Tool, currentCulture));
                        }
                        if (deleteNodes != null)
                        {
                            // Each match is a target child, so its parent shortcut element is the
                            // node removed from diagAppUI.
                            foreach (IXMLDOMNode node in deleteNodes)
                            {
                                diagAppUI.removeChild(node.parentNode);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Needs a non-empty HotKey, because key is the character code of its first character:
        /// HotKey "S" gives 83. An empty ID becomes 0. Modifier texts appear only for modifiers
        /// that are on; otherwise the field is an empty string.
        /// </summary>
        public string toJson()
        {
            //To use it the shortcut have to have at least an accelerator
            //OR anhor point, mouse button and references an item
            return string.Format("{{id: {0}, guid: \"{1}\", name: \"{2}\", key: {3}, alt: \"{4}\", ctrl: \"{5}\", shift: \"{6}\", command: \"{7}\", menu: \"{8}\"}}", (ID == "" ? "0" : ID), Accelerator.GUID, Json.Escape(Accelerator.Name), (int)Accelerator.HotKey.ToCharArray()[0], Accelerator.AltKey ? Json.Escape(Accelerator.AltText) : "", Accelerator.CtrlKey ? Json.Escape(Accelerator.CtrlText) : "", Accelerator.ShiftKey ? Json.Escape(Accelerator.ShiftText) : "", Command, Menu);
        }
    }
}
