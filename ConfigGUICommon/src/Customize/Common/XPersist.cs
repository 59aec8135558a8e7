using System;
using Interop.xpersistLib;
using MSXML2;

namespace Customize.Common
{
    /// <summary>
    /// The connection to the persistence store: its documents as XmlObjects, the document that new
    /// nodes are made in, and the store's transactions.
    /// </summary>
    public static class XPersist
    {
        public const string FactoryXref = "factory.xml";
        public const string EnterpriseXref = "enterprise.xml";
        public const string AppByCodeXref = "appByCode.xml";

        private static string url = "";
        private static string initialized;

        /// <summary>The store URL, ending with "/"; empty until the configuration sets it.</summary>
        public static string URL
        {
            get { return url; }
            set { url = value ?? ""; }
        }

        public static XmlObject Factory { get; private set; }
        public static XmlObject Enterprise { get; private set; }
        public static XmlObject AppByCode { get; private set; }

        // Views of the logged-in user's document, each with its own transaction: what one commits
        // leaves the others' uncommitted changes out of the file.
        public static XmlObject Login { get; private set; }
        public static XmlObject Menu { get; private set; }
        public static XmlObject Copy { get; private set; }
        public static XmlObject Settings { get; private set; }
        public static XmlObject Accelerators { get; private set; }

        /// <summary>The document of the object last set up; callers make their new nodes with it.</summary>
        public static FreeThreadedDOMDocument60 doc { get; private set; }

        public static DocCache DocCache => DocCacheClass.Instance;

        /// <summary>Opens the store's documents once per URL; throws when the store can't be reached.</summary>
        public static void init()
        {
            if (initialized == URL)
                return;
            if (URL == "")
                throw new InvalidOperationException("The persistence URL is not configured.");
            DocCacheClass.StoreUrl = URL;
            Factory = Open(FactoryXref);
            Enterprise = Open(EnterpriseXref);
            AppByCode = Open(AppByCodeXref);
            string user = $"users/{Configuration.Login}.xml";
            Login = Open(user);
            Menu = Open($"{user}?view=Menu");
            Copy = Open($"{user}?view=Copy");
            Settings = Open($"{user}?view=Settings");
            Accelerators = Open($"{user}?view=Accelerators");
            setup(Menu);
            initialized = URL;
        }

        private static XmlObject Open(string document)
        {
            XmlObject x = new XmlObjectClass { xref = new Uri(new Uri(URL), document).AbsoluteUri };
            x.GetTransaction();
            return x;
        }

        /// <summary>
        /// Makes x's document the one new nodes are made in, and x's transaction the current one.
        /// A commit of one view makes the others read the file again, so there is nothing to refresh.
        /// </summary>
        public static void setup(XmlObject x, bool refresh = false)
        {
            Transaction t = (Transaction)x.GetTransaction();
            doc = DOM.Document(t.Document);
            DocCache.SetTransaction(t);
        }

        public static void Commit(object transaction)
        {
            DocCache.Commit(transaction);
        }

        /// <summary>Whether the logged-in user is an administrator, as the user's document says.</summary>
        public static bool isAdmin()
        {
            init();
            IXMLDOMNode admin = ((IXMLDOMNodeList)Login.nodeset)[0].selectSingleNode("isAdmin");
            return admin != null && admin.text == "true";
        }
    }
}
