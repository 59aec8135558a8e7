/*
 * Declares the COM IStream as an IUnknown-based interface that redeclares the base read and write
 * slots before its own seek, size, copy, commit, lock, stat and clone methods. Vtable order is
 * fixed by declaration order, and each failing HRESULT is thrown as an exception, so out values
 * are valid only when no exception occurs.
 */
namespace Interop.DorveVo {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("0000000C-0000-0000-C000-000000000046")]
    public interface IStream : ISequentialStream {
        /// <summary>
        /// COM interop does not carry base interface slots into a derived interface, so RemoteRead
        /// and RemoteWrite must be redeclared first, in the same order as in ISequentialStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteRead(out byte pV, [System.Runtime.InteropServices.In] uint cb, out uint pcbRead);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteWrite([System.Runtime.InteropServices.In] ref byte pV, [System.Runtime.InteropServices.In] uint cb, out uint pcbWritten);
        /// <summary>
        /// The seek offset is applied relative to the origin that dwOrigin selects, and the
        /// resulting position is returned through plibNewPosition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteSeek([System.Runtime.InteropServices.In] _LARGE_INTEGER dlibMove, [System.Runtime.InteropServices.In] uint dwOrigin, out _ULARGE_INTEGER plibNewPosition);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSize([System.Runtime.InteropServices.In] _ULARGE_INTEGER libNewSize);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteCopyTo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] _ULARGE_INTEGER cb, out _ULARGE_INTEGER pcbRead, out _ULARGE_INTEGER pcbWritten);
        /// <summary>
        /// This Commit takes a uint flag value, whereas the storage interface's Commit takes an
        /// int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Commit([System.Runtime.InteropServices.In] uint grfCommitFlags);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Revert();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LockRegion([System.Runtime.InteropServices.In] _ULARGE_INTEGER libOffset, [System.Runtime.InteropServices.In] _ULARGE_INTEGER cb, [System.Runtime.InteropServices.In] uint dwLockType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnlockRegion([System.Runtime.InteropServices.In] _ULARGE_INTEGER libOffset, [System.Runtime.InteropServices.In] _ULARGE_INTEGER cb, [System.Runtime.InteropServices.In] uint dwLockType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stat(out tagSTATSTG pstatstg, [System.Runtime.InteropServices.In] uint grfStatFlag);
        /// <summary>
        /// Clone returns a separate stream object through an out parameter, which gets its own
        /// runtime callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IStream ppstm);
    }
}
