// Stand-in for Interop.xpersistLib, the client of the enterprise persistence server. The
// server is replaced by a folder of XML documents (the sample store in stubs/store), addressed
// by a file:// URL; an address is "<document url>[#<guid>]".
using System;
using System.Runtime.InteropServices;
using MSXML2;

namespace Interop.xpersistLib
{
    public interface IXmlObject
    {
        string xref { get; set; }
        dynamic nodeset { get; set; }
        object GetTransaction();
        void Refresh();
        string GenerateUID();
        object Exec1(string method, object arg1);
        object Exec3(string method, object arg1, object arg2, object arg3);
    }

    [ComImport, Guid("5B2C8E1A-7D3F-4A60-9C1B-2E4F6A8D0C13"), CoClass(typeof(XmlObjectClass))]
    public interface XmlObject : IXmlObject
    {
    }

    /// <summary>
    /// A view of the nodes at an address: the document's root element, or the element whose guid
    /// the address names. The nodeset is looked up on each read, so a reloaded document is seen.
    /// </summary>
    public class XmlObjectClass : XmlObject
    {
        private object assigned;

        public string xref { get; set; }

        public dynamic nodeset
        {
            get { return assigned ?? DocCacheClass.Instance.Select(xref); }
            set { assigned = value; }
        }

        public object GetTransaction()
        {
            return DocCacheClass.Instance.Entry(xref);
        }

        public void Refresh()
        {
            DocCacheClass.Instance.Entry(xref)?.Reload();
        }

        public string GenerateUID()
        {
            return Guid.NewGuid().ToString().ToUpperInvariant();
        }

        /// <summary>getDataSourceFromUrl gives the object at a URL; getSetting selects an xpath in it.</summary>
        public object Exec1(string method, object arg1)
        {
            return Exec3(method, arg1, null, null);
        }

        public object Exec3(string method, object arg1, object arg2, object arg3)
        {
            switch (method)
            {
                case "getDataSourceFromUrl":
                    return new XmlObjectClass { xref = (string)arg1 };
                case "getSetting":
                    return ((IXMLDOMNodeList)((IXmlObject)arg3).nodeset)[0].selectNodes((string)arg1);
                default:
                    throw new NotSupportedException(method);
            }
        }
    }
}
