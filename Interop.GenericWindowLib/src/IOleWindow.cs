/*
 * Declares the standard OLE IOleWindow interface under its well-known IID, so QueryInterface
 * succeeds on window objects. SetParentToWindow and CoverWindow take it as a parameter.
 */
namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;

    [
        ComImport, 
        ComConversionLoss, 
        Guid("00000114-0000-0000-C000-000000000046"), 
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IOleWindow
    {
        void GetWindow([Out, ComAliasName("Interop.GenericWindowLib.wireHWND")] IntPtr phwnd);
        
        void ContextSensitiveHelp([In] int fEnterMode);
    }
}
