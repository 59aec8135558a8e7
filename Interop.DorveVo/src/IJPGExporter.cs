namespace Interop.DorveVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of JPGExporterClass, shaped from that class. No file gives its IID, so it
    /// has no ComImport and Guid yet; DispId 2 is named nowhere and is left out.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IJPGExporter
    {
        [DispId(1)]
        bool ExportImageWithGDIPlus([In, MarshalAs(UnmanagedType.Struct)] object vFrame, [In] int lQuality, [In, MarshalAs(UnmanagedType.BStr)] string bstrPath);

        [DispId(3)]
        bool ExportImageWithGDIPlusOnAsIStream([In] int vFrame, [In] int lQuality, [In, MarshalAs(UnmanagedType.Interface)] IStream pStream);
    }
}
