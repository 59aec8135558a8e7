/*
 * Declares a dual COM interface for a native storage object that reports its file path, opens a
 * named stream as the IStream declared in this namespace, and commits changes. Each failing
 * HRESULT is thrown as an exception, so a returned stream is usable only when no exception
 * occurred.
 */
namespace Interop.DorveVo {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("F01C34BA-B324-4636-BA0A-78257712840C")]
    public interface IOleStorage {
        [System.Runtime.InteropServices.DispId(1)]
        string filePath {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The default values 2000 and "Contents" are compiled into C# call sites that omit those
        /// arguments; late-bound callers going through IDispatch do not receive them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IStream GetStream([System.Runtime.InteropServices.In] int grfMode, [System.Runtime.InteropServices.In] int lSwmrWriteLockTimeout = 2000, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrStream = "Contents");
        /// <summary>
        /// C# callers may omit the two Optional VARIANT arguments; they are then passed as
        /// Type.Missing, which COM interop marshals as a "parameter not found" VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Commit([System.Runtime.InteropServices.In] int grfCommitFlags, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vStream, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vSwmrUnlock);
    }
}
