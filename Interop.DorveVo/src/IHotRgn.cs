namespace Interop.DorveVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of HotRgnClass, shaped from that class. No file gives its IID, so it has
    /// no ComImport and Guid yet.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IHotRgn
    {
        [DispId(1)]
        void Listen([In] int eventID, [In, MarshalAs(UnmanagedType.Struct)] ref object handler, [In, MarshalAs(UnmanagedType.Struct)] ref object param);
    }
}
