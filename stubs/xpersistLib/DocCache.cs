// Stand-in for Interop.xpersistLib's document cache: one DOM per address of a document of the
// sample store ("?view" addresses give a document's separate views), with a transaction each (a
// commit writes the file, a rollback reloads it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using MSXML2;

namespace Interop.xpersistLib
{
    public interface DocCache
    {
        object Resolve(IXMLDOMNode node);
        object Query(string query, string url);
        void SetTransaction(object transaction);
        void Rollback();
        void Commit(object transaction);
    }

    /// <summary>A document of the store and its transaction.</summary>
    public class Transaction
    {
        public string Url { get; }
        public XmlDocument Document { get; } = new XmlDocument();

        public Transaction(string url)
        {
            Url = url;
            Reload();
        }

        public string Path => new Uri(Url).LocalPath;

        public void Reload()
        {
            Document.Load(Path);
        }

        public void Commit()
        {
            Document.Save(Path);
        }
    }

    /// <summary>Every instance shares the one cache of the process, as the server's cache is shared.</summary>
    public class DocCacheClass : DocCache
    {
        public static readonly DocCacheClass Instance = new DocCacheClass();
        private static readonly Dictionary<string, Transaction> documents = new Dictionary<string, Transaction>();
        private static Transaction current;

        /// <summary>The cached document at an address (its "#" part left out), loaded once.</summary>
        public Transaction Entry(string address)
        {
            if (string.IsNullOrEmpty(address))
                return null;
            string url = new Uri(address.Split('#')[0]).AbsoluteUri;
            Transaction t;
            if (!documents.TryGetValue(url, out t))
            {
                t = new Transaction(url);
                documents[url] = t;
            }
            return t;
        }

        /// <summary>The root element of the document, or the element with the guid after "#".</summary>
        public IXMLDOMNodeList Select(string address)
        {
            Transaction t = Entry(address);
            if (t == null)
                return ListOf(null);
            int hash = address.IndexOf('#');
            return ListOf(hash < 0 ? t.Document.DocumentElement : FindGuid(t.Document, address.Substring(hash + 1)));
        }

        private static IXMLDOMNodeList ListOf(XmlNode node)
        {
            return DOM.List(node == null ? new XmlNode[0] : new[] { node });
        }

        private static XmlNode FindGuid(XmlDocument document, string guid)
        {
            return document.SelectNodes("//*[@guid]").Cast<XmlNode>().FirstOrDefault(n => n.Attributes["guid"].Value == guid);
        }

        /// <summary>
        /// Resolves the node's xref "document#guid" against the store URL, or "#guid" inside the
        /// node's own document.
        /// </summary>
        public object Resolve(IXMLDOMNode node)
        {
            XmlNode n = DOM.Unwrap(node);
            string xref = n.Attributes["xref"].Value;
            if (xref.StartsWith("#"))
                return ListOf(FindGuid(n.OwnerDocument, xref.Substring(1)));
            return Select(new Uri(new Uri(StoreUrl), xref).AbsoluteUri);
        }

        /// <summary>The store URL that relative xrefs are resolved against.</summary>
        public static string StoreUrl { get; set; }

        /// <summary>
        /// sharedMenuList: an element with one item per menu of the store's user documents whose
        /// shareWithOthers is true, its xref relative to the store URL.
        /// </summary>
        public object Query(string query, string url)
        {
            XmlDocument q = new XmlDocument();
            q.LoadXml(query);
            if (q.DocumentElement.GetAttribute("name") != "sharedMenuList")
                throw new NotSupportedException(query);
            XmlDocument result = new XmlDocument();
            XmlElement list = result.CreateElement("list");
            result.AppendChild(list);
            string users = Path.Combine(new Uri(url).LocalPath, "users");
            foreach (string file in Directory.GetFiles(users, "*.xml").OrderBy(f => f))
            {
                string document = $"users/{Path.GetFileName(file)}";
                Transaction t = Entry(new Uri(new Uri(url), document).AbsoluteUri);
                foreach (XmlNode menu in t.Document.SelectNodes("/*/settings/synapse/diagnosticApp/diagAppUI/menu[normalize-space(shareWithOthers)='true']"))
                {
                    XmlElement item = result.CreateElement("item");
                    item.SetAttribute("xref", $"{document}#{((XmlElement)menu).GetAttribute("guid")}");
                    list.AppendChild(item);
                }
            }
            return DOM.Wrap(list);
        }

        public void SetTransaction(object transaction)
        {
            current = (Transaction)transaction;
        }

        public void Rollback()
        {
            current?.Reload();
        }

        /// <summary>Writes the transaction's document; every other view of that file reads it again.</summary>
        public void Commit(object transaction)
        {
            Transaction t = (Transaction)transaction;
            if (t == null)
                return;
            t.Commit();
            foreach (Transaction view in documents.Values.Where(v => v != t && v.Path == t.Path))
                view.Reload();
        }
    }
}
