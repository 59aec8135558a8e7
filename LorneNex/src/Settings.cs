/*
 * Holds the diagnostic UI preferences (recent and frequent list sizes, redundant command display,
 * font) and moves them between these properties and child elements of a diagAppUI settings node
 * through XPersist. Read loads whichever elements exist under a path the caller gives. Write
 * replaces or appends all four elements under a fixed path and then commits the transaction of the
 * XmlObject. toJson emits the current values. FontFamily takes part only in copying and JSON;
 * neither Read nor Write touches it.
 */
using Customize.Common;
using Interop.xpersistLib;
using MSXML2;
using System;

namespace LorneNex
{
    public class Settings
    {
        public bool Redundancy { get; set; }
        public int FrequentlyUsed { get; set; }
        public int RecentlyUsed { get; set; }
        public string FontFamily { get; set; }
        public int FontSize { get; set; }

        /// <summary>
        /// These defaults stay in place for any element Read does not find: 10 recent items, no
        /// frequent items, 8 pt Arial, redundancy off.
        /// </summary>
        public Settings()
        {
            FrequentlyUsed = 0;
            RecentlyUsed = 10;
            FontSize = 8;
            FontFamily = "Arial";
            Redundancy = false;
        }

        public Settings(Settings settings)
        {
            Redundancy = settings.Redundancy;
            FrequentlyUsed = settings.FrequentlyUsed;
            RecentlyUsed = settings.RecentlyUsed;
            FontFamily = settings.FontFamily;
            FontSize = settings.FontSize;
        }

        /// <summary>
        /// Reads from the first node of x.nodeset using xpath. A missing settings node or a missing
        /// child element leaves the matching property unchanged.
        /// </summary>
        public void Read(XmlObject x, string xpath)
        {
            try
            {
                int value = 0;
                bool redundancy = false;
                XPersist.init();
                XPersist.setup(x);
                if (x != null)
                {
                    IXMLDOMNode settings = x.nodeset.item[0].selectSingleNode(xpath);
                    if(settings != null)
                    {
                        IXMLDOMNode valueNode = settings.selectSingleNode("maxRecentlyUsedCount");
                        if (valueNode != null)
                        {
                            // TryParse writes 0 to value when the text does not parse, so an
                            // element holding "abc" sets RecentlyUsed to 0 rather than keeping 10.
                            // The same holds for the other integer fields, and for the boolean,
                            // which becomes false.
                            Int32.TryParse(valueNode.text, out value);
                            RecentlyUsed = value;
                        }
                        valueNode = settings.selectSingleNode("maxFreqUsedCount");
                        if (valueNode != null)
                        {
                            Int32.TryParse(valueNode.text, out value);
                            FrequentlyUsed = value;
                        }
                        valueNode = settings.selectSingleNode("displayRedundantCmd");
                        if (valueNode != null)
                        {
                            Boolean.TryParse(valueNode.text, out redundancy);
                            Redundancy = redundancy;
                        }
                        valueNode = settings.selectSingleNode("fontSizePt");
                        if (valueNode != null)
                        {
                            Int32.TryParse(valueNode.text, out value);
                            FontSize = value;
                        }
                    }
                }

                // Clears the document cache transaction once the values have been read.
                XPersist.DocCache.SetTransaction(null);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Writes to settings/synapse/diagnosticApp/diagAppUI whatever path was passed to Read.
        /// That element must exist, because every append or replace below goes through it.
        /// </summary>
        public void Write(XmlObject x)
        {
            try
            {
                XPersist.init();
                XPersist.setup(x);
                IXMLDOMNode maxRecentlyUsedCount = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "maxRecentlyUsedCount", "");
                maxRecentlyUsedCount.text = RecentlyUsed.ToString();

                IXMLDOMNode maxFreqUsedCount = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "maxFreqUsedCount", "");
                maxFreqUsedCount.text = FrequentlyUsed.ToString();

                IXMLDOMNode displayRedundantCmd = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "displayRedundantCmd", "");
                // Lowercases the boolean text, so True is stored as true.
                displayRedundantCmd.text = Redundancy.ToString().ToLower();

                IXMLDOMNode fontSizePt = XPersist.doc.createNode(MSXML2.DOMNodeType.NODE_ELEMENT, "fontSizePt", "");
                fontSizePt.text = FontSize.ToString();

                IXMLDOMNode select = x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI");

                // Each of the four elements follows the same pattern. If no element of that name
                // exists, the new one is appended; otherwise the first existing one is replaced.
                // If there was at most one before the call, exactly one remains after it.
                if (x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI/maxRecentlyUsedCount") == null)
                    select.appendChild(maxRecentlyUsedCount);
                else
                {
                    IXMLDOMNode replace = x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI/maxRecentlyUsedCount");
                    select.replaceChild(maxRecentlyUsedCount, replace);
                }

                if (x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI/maxFreqUsedCount") == null)
                    select.appendChild(maxFreqUsedCount);
                else
                {
                    IXMLDOMNode replace = x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI/maxFreqUsedCount");
                    select.replaceChild(maxFreqUsedCount, replace);
                }

                if (x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI/displayRedundantCmd") == null)
                    select.appendChild(displayRedundantCmd);
                else
                {
                    IXMLDOMNode replace = x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI/displayRedundantCmd");
                    select.replaceChild(displayRedundantCmd, replace);
                }

                if (x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI/fontSizePt") == null)
                    select.appendChild(fontSizePt);
                else
                {
                    IXMLDOMNode replace = x.nodeset.item[0].selectSingleNode("settings/synapse/diagnosticApp/diagAppUI/fontSizePt");
                    select.replaceChild(fontSizePt, replace);
                }

                // Commits through the transaction held by x, only after all four elements are in
                // place.
                XPersist.Commit(x.GetTransaction());
            }
            catch (Exception ex) { throw ex; }
        }

        public string toJson()
        {
            // fontSize is written as a quoted string while the two counts are bare numbers.
            // FontFamily is inserted as it stands. The redundancy flag appears under the key
            // redundacy, spelled as here.
            return string.Format("{{maxFrequent: {0}, maxRecent: {1}, fontSize: \"{2}\", fontFamily: \"{3}\", redundacy: {4}}}", FrequentlyUsed, RecentlyUsed, FontSize, FontFamily, Redundancy ? "true" : "false");
        }
    }
}
