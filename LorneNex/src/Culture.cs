/*
 * Keeps culture definitions, each a code, a display name and a cross-reference id, in the static
 * Cultures registry keyed by code. Parse fills an instance from a settings node and then registers
 * it. It either follows the node's xref through the DocCache or reads the node itself when it
 * carries a guid. GetCulture looks up a code, falling back first to the default culture from
 * Localize and then to "en-US". ToXML writes the culture back only as a reference element whose
 * xref rebuilds the form Parse strips.
 */
using System;
using System.Collections.Generic;

namespace LorneNex
{
    public class Culture
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Xref { get; set; }

        /// <summary>
        /// Shared by every instance; the first culture parsed for a code stays registered, and
        /// later ones with the same code are not added.
        /// </summary>
        public static Dictionary<string, Culture> Cultures = new Dictionary<string, Culture>();

        public Culture()
        {
            Code = "";
            Name = "";
			Xref = "";
        }

        public Culture(Culture culture)
        {	
            Code = culture.Code;
            Name = culture.Name;
            Xref = culture.Xref;
        }

        public static Culture GetCulture(string culture)
        {
            if (Cultures.ContainsKey(culture))
            {
                return Cultures[culture];
            }

            if (Cultures.ContainsKey(Customize.Common.Localize.GetDefaultCulture()))
            {
                return Cultures[Customize.Common.Localize.GetDefaultCulture()];
            }

            // Reached when neither the requested nor the default culture is registered; the
            // dictionary indexer throws KeyNotFoundException if "en-US" is missing too.
            return Cultures["en-US"];
        }

        public void Parse(MSXML2.IXMLDOMNode node)
        {
            try
            {
                if (node != null)
                {
                    MSXML2.IXMLDOMNode cultureNode = null;
                    MSXML2.IXMLDOMNode xref = node.attributes.getNamedItem("xref");
                    MSXML2.IXMLDOMNode guidAttribute = node.attributes.getNamedItem("guid");

                    if (xref != null)
                    {
                        Xref = xref.text;
                        // Keeps only the text after the first '#', so "factoryRef#abc" gives
                        // "abc"; with no '#', IndexOf returns -1 and the whole string is kept.
                        Xref = Xref.Substring(Xref.IndexOf('#') + 1);

                        object s = Customize.Common.XPersist.DocCache.Resolve(node);
                        Interop.xpersistLib.XmlObject xref_obj = new Interop.xpersistLib.XmlObjectClass();
                        xref_obj.nodeset = s;

                        // Only the first node of the resolved nodeset is read as the culture
                        // definition.
                        cultureNode = ((MSXML2.IXMLDOMNodeList)xref_obj.nodeset)[0];
                    }
                    else if (guidAttribute != null)
                    {
                        Xref = guidAttribute.text;
                        // A node carrying a guid holds its own code and name children, so no
                        // resolving is needed.
                        cultureNode = node;
                    }

                    if (cultureNode != null)
                    {
                        MSXML2.IXMLDOMNode codeNode = cultureNode.selectSingleNode("code");
                        MSXML2.IXMLDOMNode nameNode = cultureNode.selectSingleNode("name");

                        if (codeNode != null)
                        {
                            Code = codeNode.text;
                        }

                        if (nameNode != null)
                        {
                            Name = nameNode.text;
                        }

                        if (!Cultures.ContainsKey(Code))
                        {
                            Cultures.Add(Code, this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public MSXML2.IXMLDOMNode ToXML(MSXML2.FreeThreadedDOMDocument60 doc, MSXML2.IXMLDOMNode parent)
        {
            try
            {
                MSXML2.IXMLDOMNode cultureNode = doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "culture", "");
                MSXML2.IXMLDOMAttribute cultureXref = doc.createAttribute("xref");
                // Rebuilds the "factory#id" form that Parse cut down to the id.
                cultureXref.text = $"{Customize.Common.XPersist.FactoryXref}#{Xref}";
                cultureNode.attributes.setNamedItem(cultureXref);

                return cultureNode;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        public string ToJSON()
        {
            return "";
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
