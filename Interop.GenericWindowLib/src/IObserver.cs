/*
 * Declares three observer calls on a plain IUnknown interface, so they bind only by vtable order.
 * Observer shares this Guid, and ObserverClass implements both interfaces.
 */
namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;

    [
        ComImport, 
        Guid("5AF9A2BA-2561-4FF4-BB2E-AD8B6AF8470E"), 
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
        TypeLibType(TypeLibTypeFlags.FNonExtensible)
    ]
    public interface IObserver
    {
        void SetUpdateCallback([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispatch);
        
        void RemoveUpdateCallback();
        
        void update([In, MarshalAs(UnmanagedType.BStr)] string obj);
    }
}
