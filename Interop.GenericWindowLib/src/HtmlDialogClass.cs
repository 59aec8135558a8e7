/*
 * Wraps the COM dialog object so managed code can drive it, and it is created through the CoClass
 * on HtmlDialog. Every member is an extern InternalCall, so the runtime supplies each body by
 * calling into the COM object. The class holds no managed state: state such as open, visible,
 * modal or zoomed is kept on the native side. The DispIds match IHtmlDialog's but are partly
 * written here in hex; for example, 0x18 is 24 and 0x2f is 47. Events come through
 * _IHtmlDialogEvents, which ComSourceInterfaces names in a double-null-terminated list.
 */
namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;

    // Source interface: _IHtmlDialogEvents
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.GenericWindowLib._IHtmlDialogEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("6F5C527D-7516-45C1-9AE7-26BCA2BABAB7")]
    [ComImport]
    public class HtmlDialogClass : IHtmlDialog, HtmlDialog, _IHtmlDialogEvents_Event
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Open();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Close();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Show([In] bool Show);

        /// <summary>
        /// Unlike Open, this returns an int that the COM side produces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int OpenModal();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void BringToTop();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdatePosition();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Focus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void Print();

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsVisible();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool IsOpen();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void EndDialog(int retval);

        /// <summary>
        /// The IDispatch pointer comes back wrapped as an object, so callers use it late-bound or
        /// cast it to an interface the document supports.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetHtmlDocument();

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsModal();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void SetModified([In] int newVal);

        /// <summary>
        /// get_dialogArguments and set_dialogArguments share DispId 0x18 and carry SpecialName, so
        /// IDispatch sees one dialogArguments property with a get and a put. UnmanagedType.Struct
        /// marshals the object as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x18)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_dialogArguments();

        /// <summary>
        /// pVal is passed by ref, so the COM side receives a pointer to the VARIANT.
        /// </summary>
        [DispId(0x18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_dialogArguments([In, MarshalAs(UnmanagedType.Struct)] ref object pVal);

        [DispId(0x1d)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsIconic();

        [DispId(0x21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeMonitorAwareWindow([In] bool bResize);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x24)]
        public virtual extern void DisableCancel();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x25)]
        public virtual extern void SetWindowStyle([In] int newVal);

        /// <summary>
        /// SetParentToWindow and CoverWindow take any object that answers QueryInterface for
        /// IOleWindow. IOleWindow's GetWindow is how a window handle is obtained from such an
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x26)]
        public virtual extern void SetParentToWindow([In, MarshalAs(UnmanagedType.Interface)] IOleWindow htmlWindow);

        [DispId(0x27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetParentToDesktop();

        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CoverWindow([In, MarshalAs(UnmanagedType.Interface)] IOleWindow htmlWindow);

        /// <summary>
        /// The callback reaches the COM side as an IDispatch pointer, so it is invoked late-bound
        /// from there.
        /// </summary>
        [DispId(0x29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUpdateCallback([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispatch);

        [DispId(0x2a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveUpdateCallback();

        /// <summary>
        /// update and Log hand managed strings over as BSTRs, and a null string arrives as a null
        /// BSTR.
        /// </summary>
        [DispId(0x2c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void update([In, MarshalAs(UnmanagedType.BStr)] string obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2e)]
        public virtual extern bool IsActive();

        /// <summary>
        /// The handle is returned as a 32-bit int, not as an IntPtr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x2f)]
        public virtual extern int GetHandle();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x30)]
        public virtual extern void BringToBottom();

        [DispId(0x31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRootParent([In] int value);

        /// <summary>
        /// GetRootParent takes an int and returns one. What the argument selects is decided by the
        /// COM object.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetRootParent([In] int value);

        [DispId(0x33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowSync([In] bool Show);

        [DispId(0x34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetZoom([In] int value);

        [DispId(0x35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsZoomed();

        [DispId(0x36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Log([In, MarshalAs(UnmanagedType.BStr)] string value);
    }
}
