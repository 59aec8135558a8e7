namespace Interop.DorveVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of the source interface; ComEventInterface routes the add and remove calls of a
    /// coclass to the event provider.
    /// </summary>
    [ComEventInterface(typeof(_IBrilanixHtmlDialogEvents), typeof(_IBrilanixHtmlDialogEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBrilanixHtmlDialogEvents_Event
    {
        event _IBrilanixHtmlDialogEvents_OnHideBrilanixHtmlDialogEventHandler OnHideBrilanixHtmlDialog;
        event _IBrilanixHtmlDialogEvents_OnCloseBrilanixHtmlDialogEventHandler OnCloseBrilanixHtmlDialog;
        event _IBrilanixHtmlDialogEvents_OnActivateBrilanixHtmlDialogEventHandler OnActivateBrilanixHtmlDialog;
        event _IBrilanixHtmlDialogEvents_OnInitDialogBrilanixHtmlDialogEventHandler OnInitDialogBrilanixHtmlDialog;
        event _IBrilanixHtmlDialogEvents_OnMinimizeBrilanixHtmlDialogEventHandler OnMinimizeBrilanixHtmlDialog;
        event _IBrilanixHtmlDialogEvents_OnRestoreBrilanixHtmlDialogEventHandler OnRestoreBrilanixHtmlDialog;
    }
}
