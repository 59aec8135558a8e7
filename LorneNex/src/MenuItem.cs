using Interop.xpersistLib;
using MSXML2;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LorneNex
{
	public class MenuItem : ToolStripMenuItem, ICustomizeItem
    {
        public EventHandler clickHandler;

        public static string TRUNCATE = "...";

        public static int TRUNCATE_LIMIT = 18;
        public string DisplayName
        {
            get
            {
                string label = Name;

                if(Name.Length - TRUNCATE.Length > TRUNCATE_LIMIT)
                {
                    label = $"{Name.Substring(0, TRUNCATE_LIMIT)}{TRUNCATE}";
                }

                return label;
            }
        }

        public string ID { get; set; }

        public string GUID { get; set; }

        public string SubmenuGUID { get; set; }

        public int Position { get; set; }

        public int FontSize { get; set; }

        public string IconURL { get; set; }

        public Shortcut Shortcut { get; set; }

        public bool CanPopup { get; set; }

        public bool UseInMenu { get; set; }

        public MenuItem()
        {
            Shortcut = new Shortcut();
            ID = "";
            GUID = "";
            Position = 0;
            FontSize = 8;
            IconURL = "";
            ToolTipText = Name;
            ShowShortcutKeys = true;
            CanPopup = false;
            UseInMenu = false;
        }

        public MenuItem(MenuItem menuItem)
        {
            Copy(menuItem);
        }

        private void Copy(MenuItem menuItem)
        {
            Text = menuItem.Name;
            ID = menuItem.ID;
            GUID = menuItem.GUID;
            SubmenuGUID = menuItem.SubmenuGUID;
            Name = menuItem.Name;
            Enabled = menuItem.Enabled;
            Checked = menuItem.Checked;
            FontSize = menuItem.FontSize;
            IconURL = menuItem.IconURL;
            Image = menuItem.Image;
            ToolTipText = Name;
            Shortcut = new Shortcut(menuItem.Shortcut);
            CanPopup = menuItem.CanPopup;
            UseInMenu = menuItem.UseInMenu;

            for (int i = 0; i < menuItem.DropDownItems.Count; i++)
            {
                if (menuItem.DropDownItems[i] is MenuItem)
                {
                    DropDownItems.Add(new MenuItem((MenuItem)menuItem.DropDownItems[i]));
                }
                else if(menuItem.DropDownItems[i] is Separator)
                {
                    DropDownItems.Add(new Separator((Separator)menuItem.DropDownItems[i]));
                }
            }
        }

        public void SetIcon(string url, Bitmap bitmap)
        {
            IconURL = url;
            Image = bitmap;
        }

        public bool IsPopup()
        {
            if(DropDownItems.Count <= 0 && !CanPopup) {
                return false;
            }

            return true;
        }

        public void SetClickEventHandler(EventHandler clickHandler)
        {
            this.clickHandler = clickHandler;
        }

        public void Parse(IXMLDOMNode node)
        {	
            XmlObject xml_obj = new XmlObjectClass();
            DocCache docCache = new DocCacheClass();
            XmlObject xml = new XmlObjectClass();

            string nodeName = node.nodeName.ToLower();

            GUID = node.attributes.getNamedItem("guid").text;
            
            MenuItem cachedItem = MenuItemStore.GetMenuItem(GUID);

            if(cachedItem != null)
            {
                Copy(cachedItem);
            }
            else
            {
                if (nodeName == "command")
                {
                    foreach (IXMLDOMNode child in node.childNodes)
                    {
                        switch (child.nodeName)
                        {
                            case "name":
                                string translatedName = Customize.Common.Localize.Translate(child.text, "");
                                Name = translatedName;
                                Text = translatedName;
                                ToolTipText = Name;

                                break;
                            case "id":
                                ID = child.text;

                                break;
                            case "useInMenu":

                                bool useInMenu = true;
                                if (!Boolean.TryParse(child.text, out useInMenu))
                                    useInMenu = true;

                                UseInMenu = useInMenu;

                                break;
                            case "icon":

                                object s = docCache.Resolve(child);

                                xml_obj = new XmlObjectClass();
                                xml_obj.nodeset = s;

                                IXMLDOMNode iconNode = ((IXMLDOMNodeList)xml_obj.nodeset)[0];

                                IconURL = iconNode.selectSingleNode("url").text;

                                Image = IconStore.GetIcon(ID, $"{Customize.Common.Configuration.IconURL}/{IconURL}");

                                break;
                        }
                    }
                }
                else if (nodeName == "submenu")
                {
                    ID = node.selectSingleNode("id").text;
                    SubmenuGUID = node.attributes.getNamedItem("guid").text;

                    CanPopup = true;

                    bool useInMenu = true;
                    if (!Boolean.TryParse(node.selectSingleNode("useInMenu").text, out useInMenu))
                        useInMenu = true;
                    UseInMenu = useInMenu;

                    IXMLDOMNode content = node.selectSingleNode("content");

                    if (content != null)
                    {
                        foreach (IXMLDOMNode child in content.childNodes)
                        {
                            switch (child.nodeName.ToLower())
                            {
                                case "name":
                                    string translatedName = Customize.Common.Localize.Translate(child.text, "");
                                    Name = translatedName;
                                    Text = translatedName;
                                    ToolTipText = Name;

                                    break;
                                case "icon":

                                    object s = Customize.Common.XPersist.DocCache.Resolve(child);

                                    xml_obj = new XmlObjectClass();
                                    xml_obj.nodeset = s;

                                    IXMLDOMNode iconNode = ((IXMLDOMNodeList)xml_obj.nodeset)[0];

                                    IconURL = iconNode.selectSingleNode("url").text;

                                    Image = IconStore.GetIcon(ID, $"{Customize.Common.Configuration.IconURL}/{IconURL}");

                                    break;
                                case "item":
                                    // Menu item node
                                    int pos = 0;
                                    string xrefguid = child.attributes.getNamedItem("guid").text;
                                    IXMLDOMNode posNode = child.selectSingleNode("pos");
                                    if (posNode != null)
                                    {
                                        Int32.TryParse(posNode.text, out pos);
                                    }

                                    IXMLDOMNode commandReference = child.selectSingleNode("command");
                                    IXMLDOMNode submenuReference = child.selectSingleNode("submenu");

                                    if(commandReference != null)
                                    {
                                        xml.nodeset = Customize.Common.XPersist.DocCache.Resolve(commandReference);

                                        IXMLDOMNode commandNode = ((IXMLDOMNodeList)xml.nodeset)[0];

                                        MenuItem menuItem = new MenuItem();
                                        menuItem.Parse(commandNode);
                                        menuItem.Position = pos;

                                        DropDownItems.Add(menuItem);

                                        if(clickHandler != null)
                                        {
                                            menuItem.Click += clickHandler;
                                        }
                                    }
                                    else if(submenuReference != null)
                                    {
                                        xml.nodeset = Customize.Common.XPersist.DocCache.Resolve(submenuReference);

                                        IXMLDOMNode submenuNode = ((IXMLDOMNodeList)xml.nodeset)[0];

                                        MenuItem menuItem = new MenuItem();
                                        menuItem.SetClickEventHandler(clickHandler);
                                        menuItem.Parse(submenuNode);
                                        menuItem.GUID = xrefguid;
                                        menuItem.Position = pos;

                                        DropDownItems.Add(menuItem);

                                        if (clickHandler != null)
                                        {
                                            menuItem.Click += clickHandler;
                                        }
                                    }
                                    else
                                    {
                                        // Separator
                                        Separator separator = new Separator();
                                        separator.ID = xrefguid;
                                        separator.Position = pos;

                                        DropDownItems.Add(separator);

                                        if(clickHandler != null)
                                        {
                                            separator.Click += clickHandler;
                                        }
                                    }

                                    break;
                            }
                        }
                    }
                }
            }

            if(!string.IsNullOrEmpty(GUID))
            {
                MenuItemStore.AddMenuItem(GUID, this);
            }
        }

        public IXMLDOMNode ToXML(FreeThreadedDOMDocument60 doc, IXMLDOMNode parent)
        {
            try
            {
                IXMLDOMAttribute guid = doc.createAttribute("guid");
                guid.text = Customize.Common.XPersist.Login.GenerateUID();

                if (IsPopup())
                {
                    IXMLDOMNode item = doc.createNode(DOMNodeType.NODE_ELEMENT, "item", "");
                    item.attributes.setNamedItem(guid);

                    IXMLDOMNode posNode = doc.createNode(DOMNodeType.NODE_ELEMENT, "pos", "");

                    IXMLDOMNode submenuNode = doc.createNode(DOMNodeType.NODE_ELEMENT, "submenu", "");

                    IXMLDOMAttribute submenuXref = doc.createAttribute("xref");
                    submenuXref.text = $"{Customize.Common.XPersist.AppByCodeXref}#{GUID}";
                    submenuNode.attributes.setNamedItem(submenuXref);

                    item.appendChild(posNode);
                    item.appendChild(submenuNode);

                    return item;
                }
                else
                {
                    IXMLDOMNode item = doc.createNode(DOMNodeType.NODE_ELEMENT, "item", "");
                    item.attributes.setNamedItem(guid);

                    IXMLDOMNode posNode = doc.createNode(DOMNodeType.NODE_ELEMENT, "pos", "");

                    IXMLDOMNode commandNode = doc.createNode(DOMNodeType.NODE_ELEMENT, "command", "");

                    IXMLDOMAttribute commandXref = doc.createAttribute("xref");
                    commandXref.text = $"{Customize.Common.XPersist.AppByCodeXref}#{GUID}";
                    commandNode.attributes.setNamedItem(commandXref);

                    item.appendChild(posNode);
                    item.appendChild(commandNode);

                    return item;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string ToJSON()
        {
            return $"{{id: \"{ID}\", guid: \"{GUID}\", type: \"{(CanPopup ? "Popup" : "MenuItem")}\", name: \"{Customize.Common.Json.Escape(this.Name)}\", icon: \"{IconURL}\", checked: false, disabled: false, submenu: \"{SubmenuGUID}\", pos: {Position}}}";
        }

        public override string ToString()
        {
            return this.Name;
        }

        string ICustomizeItem.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }
    }
}
