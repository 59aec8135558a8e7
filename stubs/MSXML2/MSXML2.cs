// Stand-in for the Windows XML DOM (MSXML2): a thin layer over System.Xml, declaring only
// the members the callers use. XPath 1.0 of System.Xml does the queries.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;

namespace MSXML2
{
    public enum DOMNodeType
    {
        NODE_ELEMENT = 1,
    }

    public interface IXMLDOMNode
    {
        string nodeName { get; }
        string text { get; set; }
        IXMLDOMNode parentNode { get; }
        IXMLDOMNodeList childNodes { get; }
        IXMLDOMNamedNodeMap attributes { get; }
        IXMLDOMNode selectSingleNode(string queryString);
        IXMLDOMNodeList selectNodes(string queryString);
        IXMLDOMNode appendChild(IXMLDOMNode newChild);
        IXMLDOMNode insertBefore(IXMLDOMNode newChild, IXMLDOMNode refChild);
        IXMLDOMNode removeChild(IXMLDOMNode childNode);
        IXMLDOMNode replaceChild(IXMLDOMNode newChild, IXMLDOMNode oldChild);
    }

    public interface IXMLDOMAttribute : IXMLDOMNode
    {
    }

    public interface FreeThreadedDOMDocument60 : IXMLDOMNode
    {
        IXMLDOMNode createNode(DOMNodeType type, string name, string namespaceURI);
        IXMLDOMAttribute createAttribute(string name);
    }

    public interface IXMLDOMNodeList : IEnumerable
    {
        IXMLDOMNode this[int index] { get; }
        DOMNodeListItem item { get; }
        IXMLDOMNode get_item(int index);
        int length { get; }
    }

    public interface IXMLDOMNamedNodeMap
    {
        IXMLDOMNode getNamedItem(string name);
        IXMLDOMNode setNamedItem(IXMLDOMNode newItem);
    }

    /// <summary>Maps System.Xml nodes to their one wrapper each, and back.</summary>
    public static class DOM
    {
        static readonly ConditionalWeakTable<XmlNode, DOMNode> wrappers = new ConditionalWeakTable<XmlNode, DOMNode>();

        public static IXMLDOMNode Wrap(XmlNode n)
        {
            return n == null ? null : wrappers.GetValue(n, Create);
        }

        public static XmlNode Unwrap(IXMLDOMNode n)
        {
            return n == null ? null : ((DOMNode)n).Node;
        }

        public static IXMLDOMNodeList List(IEnumerable<XmlNode> nodes)
        {
            return new DOMNodeList(nodes.Select(Wrap).ToList());
        }

        public static FreeThreadedDOMDocument60 Document(XmlDocument d)
        {
            return (FreeThreadedDOMDocument60)Wrap(d);
        }

        static DOMNode Create(XmlNode n)
        {
            if (n is XmlDocument)
                return new DOMDocument(n);
            if (n is XmlAttribute)
                return new DOMAttribute(n);
            return new DOMNode(n);
        }
    }

    public class DOMNode : IXMLDOMNode
    {
        internal readonly XmlNode Node;

        internal DOMNode(XmlNode node)
        {
            Node = node;
        }

        public string nodeName => Node.Name;

        public string text
        {
            get => Node.InnerText.Trim();
            set => Node.InnerText = value;
        }

        public IXMLDOMNode parentNode => DOM.Wrap(Node.ParentNode);

        /// <summary>
        /// The list is built from the children present at this read and does not follow later
        /// inserts or removals, unlike the live childNodes list of the W3C DOM that MSXML
        /// implements.
        /// </summary>
        public IXMLDOMNodeList childNodes => DOM.List(Node.ChildNodes.Cast<XmlNode>());

        public IXMLDOMNamedNodeMap attributes => Node is XmlElement e ? new DOMNamedNodeMap(e) : null;

        public IXMLDOMNode selectSingleNode(string queryString) => DOM.Wrap(Node.SelectSingleNode(queryString));

        public IXMLDOMNodeList selectNodes(string queryString) => DOM.List(Node.SelectNodes(queryString).Cast<XmlNode>());

        public IXMLDOMNode appendChild(IXMLDOMNode newChild) => DOM.Wrap(Node.AppendChild(Adopt(Node, newChild)));

        public IXMLDOMNode insertBefore(IXMLDOMNode newChild, IXMLDOMNode refChild) => DOM.Wrap(Node.InsertBefore(Adopt(Node, newChild), DOM.Unwrap(refChild)));

        public IXMLDOMNode removeChild(IXMLDOMNode childNode) => DOM.Wrap(Node.RemoveChild(DOM.Unwrap(childNode)));

        public IXMLDOMNode replaceChild(IXMLDOMNode newChild, IXMLDOMNode oldChild) => DOM.Wrap(Node.ReplaceChild(Adopt(Node, newChild), DOM.Unwrap(oldChild)));

        /// <summary>A node made by another document's factory is imported (deep) into the owner's document.</summary>
        internal static XmlNode Adopt(XmlNode owner, IXMLDOMNode child)
        {
            XmlNode n = DOM.Unwrap(child);
            XmlDocument doc = owner as XmlDocument ?? owner.OwnerDocument;
            return n.OwnerDocument == doc ? n : doc.ImportNode(n, true);
        }
    }

    public class DOMAttribute : DOMNode, IXMLDOMAttribute
    {
        internal DOMAttribute(XmlNode node) : base(node)
        {
        }
    }

    public class DOMDocument : DOMNode, FreeThreadedDOMDocument60
    {
        internal DOMDocument(XmlNode node) : base(node)
        {
        }

        XmlDocument Doc => (XmlDocument)Node;

        public IXMLDOMNode createNode(DOMNodeType type, string name, string namespaceURI) => DOM.Wrap(Doc.CreateNode((XmlNodeType)type, name, namespaceURI));

        public IXMLDOMAttribute createAttribute(string name) => (IXMLDOMAttribute)DOM.Wrap(Doc.CreateAttribute(name));
    }

    /// <summary>A snapshot of nodes: removing nodes from the tree while iterating is safe.</summary>
    public class DOMNodeList : IXMLDOMNodeList
    {
        readonly List<IXMLDOMNode> nodes;

        internal DOMNodeList(List<IXMLDOMNode> nodes)
        {
            this.nodes = nodes;
            item = new DOMNodeListItem(this);
        }

        public IXMLDOMNode this[int index] => get_item(index);

        public DOMNodeListItem item { get; }

        public IXMLDOMNode get_item(int index) => index >= 0 && index < nodes.Count ? nodes[index] : null;

        public int length => nodes.Count;

        public IEnumerator GetEnumerator() => nodes.GetEnumerator();
    }

    /// <summary>What <c>list.item</c> returns, so that <c>list.item[i]</c> reads like the COM indexed property.</summary>
    public class DOMNodeListItem
    {
        readonly IXMLDOMNodeList list;

        internal DOMNodeListItem(IXMLDOMNodeList list)
        {
            this.list = list;
        }

        public IXMLDOMNode this[int index] => list.get_item(index);
    }

    public class DOMNamedNodeMap : IXMLDOMNamedNodeMap
    {
        readonly XmlElement element;

        internal DOMNamedNodeMap(XmlElement element)
        {
            this.element = element;
        }

        public IXMLDOMNode getNamedItem(string name) => DOM.Wrap(element.Attributes.GetNamedItem(name));

        public IXMLDOMNode setNamedItem(IXMLDOMNode newItem)
        {
            XmlNode attribute = DOMNode.Adopt(element, newItem);
            element.Attributes.SetNamedItem(attribute);
            return DOM.Wrap(attribute);
        }
    }
}
