/*
 * Declares an IUnknown-only interface that keeps a set of HtmlDialog observers: it can add one,
 * delete one, delete all, test membership and count them. It has no IDispatch, so calls bind only
 * by vtable order.
 */
namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;

    [
        ComImport, 
	    Guid("978F95FD-D5C4-49FA-8994-5E2FD1C3692E"),
	    InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
	    TypeLibType(TypeLibTypeFlags.FNonExtensible)
    ]
    public interface IHtmlDialogSubject
    {
        /// <summary>
        /// Each observer is passed by ref as an interface pointer.
        /// </summary>
        void AddObserver(
            [In, MarshalAs(UnmanagedType.Interface)] ref HtmlDialog pObserver);
              
        void DeleteObserver(
            [In, MarshalAs(UnmanagedType.Interface)] ref HtmlDialog pObserver);
              
        void DeleteObservers();
 
        bool ContainsObserver(
            [In, MarshalAs(UnmanagedType.Interface)] ref HtmlDialog pObserver);
        
        int CountObservers();        
    }
}
