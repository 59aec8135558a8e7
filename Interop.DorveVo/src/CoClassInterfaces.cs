/*
 * Declares the interfaces that managed code names in place of the library's COM classes. Each
 * interface inherits its class's default interface, so that interface's methods can be called on
 * it directly. HtmlToolbar, LayoutEditor and both Brilanix dialogs also inherit an _Event
 * interface, so their events are joined with += and -=. HotRgn, JPGExporter and PMJComp carry only
 * the TypeLibType flag, so C# rejects new on them.
 */
namespace Interop.DorveVo
{
    using System.Runtime.InteropServices;

    // Coclass interfaces: each carries the IID of its default interface, and CoClass makes
    // "new X()" create XClass.

    [ComImport, CoClass(typeof(AviExporterClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("DEAF6390-7EBD-45D6-9176-64A4402FC626")]
    public interface AviExporter : IAviExporter
    {
    }

    /// <summary>
    /// This Guid is the same as BrilanixHtmlDialog's below because both carry the IID of their
    /// shared default interface, IBrilanixHtmlDialog; only the CoClass differs, so the interface
    /// named in new decides which class is created.
    /// </summary>
    [ComImport, CoClass(typeof(BrilanixBackgroundHtmlDialogClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("852393DA-2E36-11D4-A639-00400541BDBD")]
    public interface BrilanixBackgroundHtmlDialog : IBrilanixHtmlDialog, _IBrilanixHtmlDialogEvents_Event
    {
    }

    [ComImport, CoClass(typeof(BrilanixHtmlDialogClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("852393DA-2E36-11D4-A639-00400541BDBD")]
    public interface BrilanixHtmlDialog : IBrilanixHtmlDialog, _IBrilanixHtmlDialogEvents_Event
    {
    }

    [ComImport, CoClass(typeof(BrilanixShellUIHelperClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("7821BCE3-8DCF-11D3-A631-00400541BDBD")]
    public interface BrilanixShellUIHelper : IBrilanixShellUIHelper
    {
    }

    [ComImport, CoClass(typeof(HtmlDialogsClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("3E0820CA-C398-4676-94ED-3CBE43739607")]
    public interface HtmlDialogs : IHtmlDialogs
    {
    }

    [ComImport, CoClass(typeof(HtmlPrintEngineClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("8E285181-10B4-4314-AAD3-1496433DE473")]
    public interface HtmlPrintEngine : IHtmlPrintEngine
    {
    }

    [ComImport, CoClass(typeof(HtmlPropertyPageClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("852393CB-2E36-11D4-A639-00400541BDBD")]
    public interface HtmlPropertyPage : IHtmlPropertyPage
    {
    }

    /// <summary>
    /// Inheriting _IHtmlToolbarEvents_Event puts VisibilityChanged, OnMove and OnRelocate on the
    /// toolbar object itself.
    /// </summary>
    [ComImport, CoClass(typeof(HtmlToolbarClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("296EBB4E-0C6A-443C-98AF-93FF5635968C")]
    public interface HtmlToolbar : IHtmlToolbar, _IHtmlToolbarEvents_Event
    {
    }

    /// <summary>
    /// LayoutEditor gets OnPositionChange from _ILayoutEditorEvents_Event in the same way.
    /// </summary>
    [ComImport, CoClass(typeof(LayoutEditorClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("24F78882-DE28-40F1-B237-E4A793F7530B")]
    public interface LayoutEditor : ILayoutEditor, _ILayoutEditorEvents_Event
    {
    }

    [ComImport, CoClass(typeof(XMLDocumentFactoryClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("6E9D2637-A457-11D4-B0A6-009027C65737")]
    public interface XMLDocumentFactory : IXMLDocumentFactory
    {
    }

    [ComImport, CoClass(typeof(ZenbelioConfigClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("16D6C3FA-E7FC-4996-BD29-C58C63B1CE72")]
    public interface ZenbelioConfig : IZenbelioConfig
    {
    }

    // No file gives the IID of IHotRgn, IJPGExporter or IPMJComp, so these three (like their
    // default interfaces) have no ComImport, Guid and CoClass yet; add them once the IIDs are known.

    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface HotRgn : IHotRgn
    {
    }

    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface JPGExporter : IJPGExporter
    {
    }

    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface PMJComp : IPMJComp
    {
    }
}
