/*
 * Binds managed code to a native COM object's dual interface: three calls return a bool, one of
 * them taking an int, and one returns an IDispatch object. With no InterfaceType attribute a
 * ComImport interface is dual, so managed calls go through the vtable in declaration order,
 * DispIds 6 to 9 serve late-bound callers, and a failing HRESULT is thrown as an exception.
 */
namespace Interop.DorveVo {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3E0820CA-C398-4676-94ED-3CBE43739607")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHtmlDialogs {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        bool ShowFileOpen();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        bool ShowFileSave();
        /// <summary>
        /// The IDispatch result arrives as a plain object, so callers can reach its members only by
        /// late binding, for example through dynamic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetFileSystem();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        bool ShowFolderSave([System.Runtime.InteropServices.In] int nCSIDL);
    }
}
