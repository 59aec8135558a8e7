namespace Interop.DorveVo {
    /// <summary>
    /// InterfaceIsIUnknown makes this a vtable interface, so member order must match
    /// the native vtable exactly; the DispId attribute is not used for dispatch here.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [System.Runtime.InteropServices.Guid("852393CB-2E36-11D4-A639-00400541BDBD")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHtmlPropertyPage {
        /// <summary>
        /// Returns a native handle as int; on a 64-bit process a pointer-sized value may not fit in
        /// 32 bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610678272)]
        int CreatePropertySheetPage();
    }
}
