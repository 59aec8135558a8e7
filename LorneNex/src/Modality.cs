/*
 * Links a modality to a menu inside the settings document. Each link is a modalityDefMenu element
 * under settings/synapse/diagnosticApp/diagAppUI, holding a menu child with xref "#menu" and a
 * modality child with xref "FactoryXref#GUID". Read lists the modalities linked to a menu, Write
 * replaces this modality's link or clears the menu's links, and Delete clears all links for a
 * menu. Each of them calls XPersist.init and then setup with the same document before using
 * XPersist.doc, FactoryXref or the DocCache.
 */
using System;
using System.Collections.Generic;

namespace LorneNex
{
    public class Modality
    {
        public string Code { get; set; }

        public string GUID { get; set; }

        public string Menu { get; set; }

        public string Name { get; set; }

        public Modality()
        {
            // Unassigned modalities show the translated "HotKey_None" text, since ToString returns
            // Code.
            Code = Customize.Common.Localize.Translate("HotKey_None", "");
            GUID = "";
            Menu = "";
            Name = "";
        }

        public Modality(Modality modality)
        {
            Code = modality.Code;
            GUID = modality.GUID;
            Menu = modality.Menu;
            Name = modality.Name;
        }

        public static List<Modality> Read(Interop.xpersistLib.XmlObject x, string menu)
        {
            try
            {
                Customize.Common.XPersist.init();
                Customize.Common.XPersist.setup(x);

                // Only Read sets the DocCache transaction from x and refreshes x before querying.
                Customize.Common.XPersist.DocCache.SetTransaction(x.GetTransaction());
                x.Refresh();

                List<Modality> list = new List<Modality>();

                if (x != null)
                {
                    // For menu "M1" this matches menu[@xref='#M1']; the parent of each match is
                    // one modalityDefMenu link.
                    MSXML2.IXMLDOMNodeList nodes = ((MSXML2.IXMLDOMNodeList)x.nodeset)[0].selectNodes(string.Format("settings/synapse/diagnosticApp/diagAppUI/modalityDefMenu/menu[@xref='#{0}']", menu));

                    if (nodes != null)
                    {
                        foreach(MSXML2.IXMLDOMNode node in nodes)
                        {
                            Modality m = new Modality();
                            m.Menu = menu;

                            MSXML2.IXMLDOMNode parent = node.parentNode;
                            MSXML2.IXMLDOMNode modalityNode = parent.selectSingleNode("modality");
                            string xref = modalityNode.attributes.getNamedItem("xref").text;

                            // The modality element is a reference; resolving it yields the
                            // modality definition, whose first node gives the guid attribute and
                            // the code text.
                            object s = Customize.Common.XPersist.DocCache.Resolve(modalityNode);
                            Interop.xpersistLib.XmlObject xref_obj = new Interop.xpersistLib.XmlObjectClass();
                            xref_obj.nodeset = s;

                            m.GUID = ((MSXML2.IXMLDOMNodeList)xref_obj.nodeset)[0].attributes.getNamedItem("guid").text;
                            m.Code = ((MSXML2.IXMLDOMNodeList)xref_obj.nodeset)[0].selectSingleNode("code").text;

                            list.Add(m);
                        }
                    }
                }

                // An empty list is returned when no link references the menu.
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Write(Interop.xpersistLib.XmlObject x)
        {
            try
            {
                if (!string.IsNullOrEmpty(GUID) && !string.IsNullOrEmpty(Menu))
                {
                    Customize.Common.XPersist.init();
                    Customize.Common.XPersist.setup(x);

                    MSXML2.IXMLDOMNode diagAppUINode = ((MSXML2.IXMLDOMNodeList)x.nodeset)[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI");
                    // Matches by exact xref text, so only a link written with the current
                    // FactoryXref is found; the first match's whole modalityDefMenu is removed
                    // before a new one is added.
                    MSXML2.IXMLDOMNode existingModalityMenu = ((MSXML2.IXMLDOMNodeList)x.nodeset)[0].selectSingleNode(string.Format("settings/synapse/diagnosticApp/diagAppUI/modalityDefMenu/modality[@xref='{0}#{1}']", Customize.Common.XPersist.FactoryXref, GUID));

                    if (existingModalityMenu != null)
                    {
                        MSXML2.IXMLDOMNode parentOfExisting = existingModalityMenu.parentNode;
                        diagAppUINode.removeChild(parentOfExisting);
                    }

                    MSXML2.IXMLDOMNode menuGroupNode = ((MSXML2.IXMLDOMNodeList)x.nodeset)[0].selectSingleNode(string.Format("settings/synapse/diagnosticApp/diagAppUI/modalityDefMenu/menu[@xref='#{0}']", Menu));
                    
                    // For Menu "M1" and GUID "g" this builds a modalityDefMenu with a new guid,
                    // containing menu xref="#M1" and modality xref="FactoryXref#g", and appends it
                    // to diagAppUI.
                    MSXML2.IXMLDOMNode modalityMenuNode = Customize.Common.XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "modalityDefMenu", "");
                    
                    MSXML2.IXMLDOMAttribute guid = Customize.Common.XPersist.doc.createAttribute("guid");
                    guid.text = x.GenerateUID();
                    modalityMenuNode.attributes.setNamedItem(guid);

                    menuGroupNode = Customize.Common.XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "menu", "");
                    MSXML2.IXMLDOMAttribute xref = Customize.Common.XPersist.doc.createAttribute("xref");
                    xref.text = string.Format("#{0}", Menu);
                    menuGroupNode.attributes.setNamedItem(xref);

                    MSXML2.IXMLDOMNode modalityNode = Customize.Common.XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "modality", "");
                    xref = Customize.Common.XPersist.doc.createAttribute("xref");
                    xref.text = string.Format("{0}#{1}", Customize.Common.XPersist.FactoryXref, GUID);
                    modalityNode.attributes.setNamedItem(xref);

                    modalityMenuNode.appendChild(menuGroupNode);
                    modalityMenuNode.appendChild(modalityNode);
                    diagAppUINode.appendChild(modalityMenuNode);
                }
                else
                {
                    // With no GUID or no Menu, Write removes every link for Menu instead, leaving
                    // the menu without a modality.
                    foreach (MSXML2.IXMLDOMNode existingMenuGroupMenu in ((MSXML2.IXMLDOMNodeList)x.nodeset)[0].selectNodes(string.Format("settings/synapse/diagnosticApp/diagAppUI/modalityDefMenu/menu[@xref='#{0}']", Menu)))
                    {
                        MSXML2.IXMLDOMNode diagAppUINode = ((MSXML2.IXMLDOMNodeList)x.nodeset)[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI");
                        MSXML2.IXMLDOMNode parentOfExisting = existingMenuGroupMenu.parentNode;
                        diagAppUINode.removeChild(parentOfExisting);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void Delete(Interop.xpersistLib.XmlObject x, string menu)
        {
            try
            {
                Customize.Common.XPersist.init();
                Customize.Common.XPersist.setup(x);

                // A null document or an empty menu leaves the document unchanged.
                if (x != null && !string.IsNullOrEmpty(menu))
                {
                    MSXML2.IXMLDOMNodeList nodes = ((MSXML2.IXMLDOMNodeList)x.nodeset)[0].selectNodes(string.Format("settings/synapse/diagnosticApp/diagAppUI/modalityDefMenu/menu[@xref='#{0}']", menu));
                    if (nodes != null)
                    {
                        foreach (MSXML2.IXMLDOMNode node in nodes)
                        {
                            // Removes the whole modalityDefMenu link from its own parent, not just
                            // the menu element.
                            node.parentNode.parentNode.removeChild(node.parentNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override string ToString()
        {
            return Code;
        }

        public string toJson()
        {
            // Only Name is escaped; Code, GUID and Menu are written as they are.
            return $"{{code: {Code}, guid: \"{GUID}\", name: \"{Customize.Common.Json.Escape(Name)}\", menu: \"{Menu}\"}}";
        }
    }
}
