namespace Interop.DorveVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of PMJCompClass, shaped from that class. No file gives its IID, so it has
    /// no ComImport and Guid yet.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IPMJComp
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object FindStudiesForDataSources([In, MarshalAs(UnmanagedType.BStr)] string patientUID, [In, MarshalAs(UnmanagedType.BStr)] string datasources, [In, MarshalAs(UnmanagedType.IDispatch)] object folder, [In, MarshalAs(UnmanagedType.BStr)] string filterString, [In] bool fUpdate);
    }
}
