namespace Interop.GenericWindowLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of HtmlDialogClass; its IID is the one the event provider's Init looks up.
    /// </summary>
    [
        ComImport, 
        Guid("A7433816-5BD6-4E37-AE45-39CBE9078081"), 
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch), 
        TypeLibType(TypeLibTypeFlags.FDispatchable)
    ]
    public interface _IHtmlDialogEvents
    {
    }
}
