namespace Interop.GenericWindowLib
{
    using System.Runtime.InteropServices.ComTypes;

    /// The client event interface is used to handle the events coming from the sink.
    public interface _IHtmlDialogEvents_Event
    {
    }
}
