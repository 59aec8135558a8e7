/*
 * Gives managed code access to a native dialog object through a ComImport class whose methods and
 * events are declared without bodies. A caller creates an instance with new, which the runtime
 * turns into creation of the native class. Each later call crosses into native code with its
 * arguments converted to COM types: strings become BSTR, and object values become VARIANT or
 * IDispatch. Results come back converted the same way, so object returns hold runtime wrappers or
 * boxed values rather than managed types. The class declares no fields, so all dialog state lives
 * on the native side.
 */
namespace Interop.DorveVo
{
	/// <summary>
	/// COM-imported coclass with no managed body: creating it activates the native class registered
	/// under this GUID, and every member forwards to the native object through the runtime's COM
	/// interop. Events arrive through _IBrilanixHtmlDialogEvents via the generated _Event interface,
	/// not through managed code here.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.Guid("EA21EBD8-13AF-4418-8309-A95D73CB628B")]
	[System.Runtime.InteropServices.ComSourceInterfaces("Interop.DorveVo._IBrilanixHtmlDialogEvents\0\0")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class BrilanixBackgroundHtmlDialogClass : IBrilanixHtmlDialog, BrilanixBackgroundHtmlDialog, _IBrilanixHtmlDialogEvents_Event
	{
		/// <summary>
		/// InternalCall together with extern means the runtime supplies the body instead of IL. The
		/// DispId has to match the identifier in the native type library, because late-bound
		/// callers find the member by that number and a wrong value reaches a different member or
		/// none.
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
		/// The int result is handed back exactly as native code produced it; no value is checked or
		/// translated on the managed side.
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
		/// retval goes to native code unchanged as a 32-bit int, and no range is enforced here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(11)]
		public virtual extern void EndDialog(int retval);
		/// <summary>
		/// The return is marshaled as an IDispatch pointer, so the caller gets a runtime wrapper
		/// typed only as object and needs late binding, such as dynamic or reflection, to reach its
		/// members; a null native pointer comes back as null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(12)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object GetHtmlDocument();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(13)]
		public virtual extern bool IsModal();
		/// <summary>
		/// The parameter is an int rather than a bool, so any 32-bit value reaches the native side
		/// as is.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(14)]
		public virtual extern void SetModified([System.Runtime.InteropServices.In] int newVal);
		/// <summary>
		/// This method and set_dialogArguments share DispId 24 and carry SpecialName, which makes
		/// them the get and set accessors of one dispatch property, while C# sees two plain
		/// methods. The value travels as a VARIANT, so the object received holds whatever type the
		/// native side stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(24)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object get_dialogArguments();
		/// <summary>
		/// The argument is passed by reference and marked In, so it must be an assignable variable
		/// and is marshaled only toward the native side.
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
		/// All six values are 32-bit ints passed by value in this order; nothing is validated here,
		/// so coordinates, sizes and flag bits reach native code unchanged.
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
		/// The VARIANT result arrives as object, with a shape decided natively, so callers must
		/// test its runtime type before casting.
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
		/// Both strings are marshaled as BSTR, and a null string reaches native code as a null
		/// BSTR; neither the script text nor the language name is inspected here.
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
		/// The progid travels as a BSTR, and the created object comes back as an IDispatch wrapper
		/// reachable only by late binding. As with every member here, a failing HRESULT from native
		/// code surfaces as a managed exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(49)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object NewActiveXObject([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string progid);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(51)]
		public virtual extern bool RequireZoomOnReopen();
		/// <summary>
		/// Each event is extern and has no backing delegate field. Adding or removing a handler
		/// goes through the runtime, which advises or unadvises a sink on the native object for the
		/// source interface named in ComSourceInterfaces. That attribute's string lists interface
		/// names and ends with a double null.
		/// </summary>
		public virtual extern event _IBrilanixHtmlDialogEvents_OnHideBrilanixHtmlDialogEventHandler OnHideBrilanixHtmlDialog;
		public virtual extern event _IBrilanixHtmlDialogEvents_OnCloseBrilanixHtmlDialogEventHandler OnCloseBrilanixHtmlDialog;
		public virtual extern event _IBrilanixHtmlDialogEvents_OnActivateBrilanixHtmlDialogEventHandler OnActivateBrilanixHtmlDialog;
		public virtual extern event _IBrilanixHtmlDialogEvents_OnInitDialogBrilanixHtmlDialogEventHandler OnInitDialogBrilanixHtmlDialog;
		public virtual extern event _IBrilanixHtmlDialogEvents_OnMinimizeBrilanixHtmlDialogEventHandler OnMinimizeBrilanixHtmlDialog;
		public virtual extern event _IBrilanixHtmlDialogEvents_OnRestoreBrilanixHtmlDialogEventHandler OnRestoreBrilanixHtmlDialog;
	}
}
