namespace Interop.DorveVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of the source interface; ComEventInterface routes the add and remove calls of a
    /// coclass to the event provider.
    /// </summary>
    [ComEventInterface(typeof(_ILayoutEditorEvents), typeof(_ILayoutEditorEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ILayoutEditorEvents_Event
    {
        event _ILayoutEditorEvents_OnPositionChangeEventHandler OnPositionChange;
    }
}
