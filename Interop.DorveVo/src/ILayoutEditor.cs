/*
 * Declares a dual COM interface for a native layout object that takes layout and directory names
 * as BSTR strings and has two parameterless calls. FNonExtensible means its IDispatch side exposes
 * only the members in its type information, so a late-bound call to any other name fails. Managed
 * calls bind through the vtable in declaration order, and a failing HRESULT is thrown as an
 * exception.
 */
namespace Interop.DorveVo {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("24F78882-DE28-40F1-B237-E4A793F7530B")]
    public interface ILayoutEditor {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void Dump();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void Normalize();
        /// <summary>
        /// A null string is marshaled as a null BSTR, so the native side receives a null name
        /// instead of an empty one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void ReadLayout([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsLayoutName);
        /// <summary>
        /// Both flags marshal as VARIANT_BOOL, the default for bool on COM interfaces, so true
        /// arrives natively as -1 and false as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void WriteLayout([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsLayoutName, [System.Runtime.InteropServices.In] bool bMakeHTML, [System.Runtime.InteropServices.In] bool bMakeThumbnail);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        void SetDirectory([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDirectoryName);
    }
}
