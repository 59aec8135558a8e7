/*
 * Declares a COM-imported coclass whose methods have no managed bodies. The runtime forwards each
 * call to the COM object that is created from the class GUID when the class is instantiated with
 * new. Frames go out as VARIANTs, and results come back from the COM side.
 */
#pragma warning disable 1591

namespace Interop.DorveVo {
    /// <summary>
    /// The GUID is the CLSID that is used to create the COM object. ClassInterfaceType.None means
    /// no class interface is generated, so callers reach the members through the implemented
    /// interfaces. FCanCreate marks the class as creatable.
    /// </summary>
    [System.Runtime.InteropServices.Guid("B61821BF-410B-465F-B17D-777E11704EC3")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImport()]
    public class AviExporterClass : IAviExporter, AviExporter
    {
        /// <summary>
        /// DispId values identify each member for late-bound IDispatch calls, so they have to agree
        /// with the COM type's dispatch IDs or those calls go to the wrong member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void ShowProperties();
    
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void StartExport();
    
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool ExportFrame([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), 
    System.Runtime.InteropServices.In()] object vFrame);

        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void StopExport();
    
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool ExportFrameAdvanced([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), 
    System.Runtime.InteropServices.In()] object vFrame, [System.Runtime.InteropServices.In()] int lQuality);
    }
}

#pragma warning restore 1591
