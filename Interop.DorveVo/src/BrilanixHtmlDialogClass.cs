/*
 * Wraps a second native dialog class for managed callers by the same mechanism as
 * BrilanixBackgroundHtmlDialogClass. new creates the native object registered under this class's
 * GUID, and each extern member forwards through COM interop with BSTR, VARIANT and IDispatch
 * conversions. Event handlers are wired to the native object by the runtime. Because both classes
 * implement IBrilanixHtmlDialog with identical DispIds and signatures, code typed against that
 * interface can hold either one. Keeping an id or signature in step with the type library means
 * changing it in both classes.
 */
namespace Interop.DorveVo
{
	/// <summary>
	/// Same member set and DispIds as the background variant, but this coclass has its own GUID and
	/// implements BrilanixHtmlDialog, so activation creates a different native class.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.Guid("852393DB-2E36-11D4-A639-00400541BDBD")]
	[System.Runtime.InteropServices.ComSourceInterfaces("Interop.DorveVo._IBrilanixHtmlDialogEvents\0\0")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class BrilanixHtmlDialogClass : IBrilanixHtmlDialog, BrilanixHtmlDialog, _IBrilanixHtmlDialogEvents_Event
	{
		/// <summary>
		/// With ClassInterfaceType.None no class interface is generated, so late-bound clients
		/// reach this member through IBrilanixHtmlDialog by DispId 1, and that number must agree
		/// with the native type library.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern void Open();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern void Close();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		public virtual extern void Show(bool Show);
		/// <summary>
		/// The returned int is whatever the native side reports, and the wrapper neither interprets
		/// nor checks it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		public virtual extern int OpenModal();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		public virtual extern void BringToTop();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(6)]
		public virtual extern void UpdatePosition();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern void Focus();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern void Print();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern bool IsVisible();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(10)]
		public virtual extern bool IsOpen();
		/// <summary>
		/// retval is forwarded as an unchecked 32-bit int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(11)]
		public virtual extern void EndDialog(int retval);
		/// <summary>
		/// The IDispatch result becomes an object wrapper that exposes members only through late
		/// binding; a null pointer from native code yields null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(12)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object GetHtmlDocument();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(13)]
		public virtual extern bool IsModal();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(14)]
		public virtual extern void SetModified([System.Runtime.InteropServices.In] int newVal);
		/// <summary>
		/// The getter and the setter that follows form one dispatch property under DispId 24.
		/// SpecialName marks them as accessors, but C# callers still invoke them as two methods.
		/// The VARIANT result is unboxed into whatever managed type matches what native code
		/// stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(24)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object get_dialogArguments();
		/// <summary>
		/// ref with In requires a variable at the call site, and the VARIANT is marshaled only
		/// inward.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(24)]
		public virtual extern void set_dialogArguments([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVal);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(29)]
		public virtual extern bool IsIconic();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(33)]
		public virtual extern void InitializeMonitorAwareWindow([System.Runtime.InteropServices.In] bool bResize);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(36)]
		public virtual extern void DisableCancel();
		/// <summary>
		/// The six ints go by value in declaration order, and positions, sizes and flags are passed
		/// on without any check or conversion.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(37)]
		public virtual extern void SetWindowPos(
			[System.Runtime.InteropServices.In] int insertAfter,
			[System.Runtime.InteropServices.In] int x,
			[System.Runtime.InteropServices.In] int y,
			[System.Runtime.InteropServices.In] int cx,
			[System.Runtime.InteropServices.In] int cy,
			[System.Runtime.InteropServices.In] int flags);
		/// <summary>
		/// The result is a VARIANT converted to object, so its runtime type must be tested before
		/// any cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(39)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetWindowPlacement();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(40)]
		public virtual extern bool IsZoomed();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(41)]
		public virtual extern void ShowWindowState([System.Runtime.InteropServices.In] int nCmdShow);
		/// <summary>
		/// Script and language strings are converted to BSTR, and a null argument becomes a null
		/// BSTR on the native side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(42)]
		public virtual extern void ExecuteScript(
			[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsScript,
			[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsLanguage);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(47)]
		public virtual extern void EnableWindow([System.Runtime.InteropServices.In] bool enable);
		/// <summary>
		/// The progid is sent as a BSTR, and the new object returns as an IDispatch wrapper
		/// reachable only late-bound. A failing HRESULT is rethrown by the runtime as a managed
		/// exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(49)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object NewActiveXObject([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string progid);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(51)]
		public virtual extern bool RequireZoomOnReopen();
		/// <summary>
		/// These six events have no managed storage. Subscribing or unsubscribing makes the runtime
		/// advise or unadvise a sink for _IBrilanixHtmlDialogEvents, the interface named in
		/// ComSourceInterfaces.
		/// </summary>
		public virtual extern event _IBrilanixHtmlDialogEvents_OnHideBrilanixHtmlDialogEventHandler OnHideBrilanixHtmlDialog;
		public virtual extern event _IBrilanixHtmlDialogEvents_OnCloseBrilanixHtmlDialogEventHandler OnCloseBrilanixHtmlDialog;
		public virtual extern event _IBrilanixHtmlDialogEvents_OnActivateBrilanixHtmlDialogEventHandler OnActivateBrilanixHtmlDialog;
		public virtual extern event _IBrilanixHtmlDialogEvents_OnInitDialogBrilanixHtmlDialogEventHandler OnInitDialogBrilanixHtmlDialog;
		public virtual extern event _IBrilanixHtmlDialogEvents_OnMinimizeBrilanixHtmlDialogEventHandler OnMinimizeBrilanixHtmlDialog;
		public virtual extern event _IBrilanixHtmlDialogEvents_OnRestoreBrilanixHtmlDialogEventHandler OnRestoreBrilanixHtmlDialog;
	}
}
