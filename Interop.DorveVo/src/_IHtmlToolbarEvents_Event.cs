namespace Interop.DorveVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of the source interface; ComEventInterface routes the add and remove calls of a
    /// coclass to the event provider.
    /// </summary>
    [ComEventInterface(typeof(_IHtmlToolbarEvents), typeof(_IHtmlToolbarEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IHtmlToolbarEvents_Event
    {
        event _IHtmlToolbarEvents_VisibilityChangedEventHandler VisibilityChanged;
        event _IHtmlToolbarEvents_OnMoveEventHandler OnMove;
        event _IHtmlToolbarEvents_OnRelocateEventHandler OnRelocate;
    }
}
