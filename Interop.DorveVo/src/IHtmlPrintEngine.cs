/*
 * Declares the dual COM interface of a native print object: a Collate property, an Initialize call
 * returning bool, two enumerations returned as VARIANTs, and print calls that take a document or
 * frame name as a BSTR. Managed calls bind through the vtable in declaration order, while DispIds
 * 17 and 20 to 26 serve late-bound callers. No member uses PreserveSig, so a failing HRESULT is
 * thrown as an exception rather than returned.
 */
namespace Interop.DorveVo {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("8E285181-10B4-4314-AAD3-1496433DE473")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHtmlPrintEngine {
        /// <summary>
        /// SpecialName methods stand in for a C# property here, so C# callers invoke get_Collate
        /// and set_Collate as ordinary methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(17)]
        bool get_Collate();
        /// <summary>
        /// The put side takes a raw short rather than a bool, so callers supply the 16-bit value
        /// themselves while the get side hands back a converted bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(17)]
        void set_Collate([System.Runtime.InteropServices.In] short pVal);
        /// <summary>
        /// get_Collate and set_Collate above share DispId 17, as a COM property pairs its get and put.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        bool Initialize();
        /// <summary>
        /// UnmanagedType.Struct marshals the returned VARIANT into an object, so callers must check
        /// its runtime type before using it; EnumForms returns its result the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object EnumPrinters();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object EnumForms();
        /// <summary>
        /// None of the print calls takes a job handle, so any state shared between StartPrint,
        /// PrintFrame, EndPrint and CancelPrint lives inside the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        void StartPrint([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string docName);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        void PrintFrame([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string frameName);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        void EndPrint();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(26)]
        void CancelPrint();
    }
}
