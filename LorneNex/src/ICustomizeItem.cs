/*
 * Contract for customizable items that read themselves from an MSXML node, write themselves back
 * as an element, and also give a JSON text form.
 */
namespace LorneNex
{
    using MSXML2;

    public interface ICustomizeItem
    {
        string ID { get; set; }
        string GUID { get; set; }
        string Name { get; set; }
        int Position { get; set; }
        string IconURL { get; set; }
        Shortcut Shortcut { get; set; }

        void Parse(IXMLDOMNode node);
        IXMLDOMNode ToXML(MSXML2.FreeThreadedDOMDocument60 doc, IXMLDOMNode parent);

        string ToJSON();
        string ToString();
    }
}
