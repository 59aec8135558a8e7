/*
 * Declares the dialog contract as a dual COM interface, so each member can be reached both by
 * early-bound vtable calls and by late-bound IDispatch calls through its DispId. HtmlDialog reuses
 * this Guid and HtmlDialogClass implements it, so calls made through either type land on the same
 * COM object. Because the interface is dual and nonextensible, member order fixes the vtable slots
 * that follow IDispatch's. Reordering, removing or inserting members would send early-bound calls
 * to the wrong method.
 */
namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;

    [
        ComImport, 
        Guid("60725C07-571F-4808-9DDA-627AD72BDE3A"), 
        InterfaceType(ComInterfaceType.InterfaceIsDual), 
        TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)
    ]
    public interface IHtmlDialog
    {
        /// <summary>
        /// IUnknown takes slots 0 to 2 and IDispatch takes 3 to 6, so Open occupies vtable slot 7
        /// and each later member follows in order.
        /// </summary>
        [DispId(1)]
        void Open();
        
        [DispId(2)]
        void Close();
        
        [DispId(3)]
        void Show([In] bool Show);
        
        [DispId(4)]
        int OpenModal();
        
        [DispId(5)]
        void BringToTop();
        
        [DispId(6)]
        void UpdatePosition();
        
        [DispId(7)]
        void Focus();
        
        [DispId(8)]
        void Print();
        
        [DispId(9)]
        bool IsVisible();
        
        [DispId(10)]
        bool IsOpen();
        
        [DispId(11)]
        void EndDialog(int retval);
        
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetHtmlDocument();
        
        [DispId(13)]
        bool IsModal();

        [DispId(14)]
        void SetModified([In] int newVal);

        /// <summary>
        /// DispIds jump from 14 to 24. Gaps are allowed, but each number listed must match the one
        /// the COM object uses for late-bound calls.
        /// </summary>
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_dialogArguments();

        [DispId(24)]
        void set_dialogArguments([In, MarshalAs(UnmanagedType.Struct)] ref object pVal);
        
        [DispId(29)]
        bool IsIconic();
        
        [DispId(33)]
        void InitializeMonitorAwareWindow([In] bool bResize);
        
        [DispId(36)]
        void DisableCancel();
        
        [DispId(37)]
        void SetWindowStyle([In] int newVal);

        [DispId(38)]
        void SetParentToWindow([In, MarshalAs(UnmanagedType.Interface)] IOleWindow htmlWindow);

        [DispId(39)]
        void SetParentToDesktop();
 
        [DispId(40)]
        void CoverWindow([In, MarshalAs(UnmanagedType.Interface)] IOleWindow htmlWindow);

        [DispId(41)]
        void SetUpdateCallback([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispatch);
        
        [DispId(42)]
        void RemoveUpdateCallback();
        
        /// <summary>
        /// SetUpdateCallback, RemoveUpdateCallback and update share names and signatures with
        /// IObserver's methods. Here, though, they are bound by this interface's DispIds and slots,
        /// not by IObserver's.
        /// </summary>
        [DispId(44)]
        void update([In, MarshalAs(UnmanagedType.BStr)] string obj);
        
        [DispId(46)]
        bool IsActive();
        
        [DispId(47)]
        int GetHandle();
        
        [DispId(48)]
        void BringToBottom();
        
        [DispId(49)]
        void SetRootParent([In] int value);
         
        [DispId(50)]
        int GetRootParent([In] int value);
        
        [DispId(51)]
        void ShowSync([In]bool Show);
        
        [DispId(52)]
        void SetZoom([In] int value);
 
        [DispId(53)]
        bool IsZoomed();
 
        [DispId(54)]
        void Log([In, MarshalAs(UnmanagedType.BStr)] string value);
    }
}
