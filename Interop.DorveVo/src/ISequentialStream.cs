/*
 * Declares an IUnknown-based COM interface whose two methods occupy vtable slots in declaration
 * order, so reordering them breaks every call.
 */
namespace Interop.DorveVo {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("0C733A30-2A1C-11CE-ADE5-00AA0044773D")]
    public interface ISequentialStream {
        /// <summary>
        /// pV is marshaled as a pointer to a byte; cb is the count requested and pcbRead receives
        /// the count actually read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteRead(out byte pV, [System.Runtime.InteropServices.In] uint cb, out uint pcbRead);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteWrite([System.Runtime.InteropServices.In] ref byte pV, [System.Runtime.InteropServices.In] uint cb, out uint pcbWritten);
    }
}
