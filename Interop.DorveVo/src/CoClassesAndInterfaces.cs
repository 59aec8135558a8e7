#pragma warning disable 108
#pragma warning disable 114

namespace Interop.DorveVo
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Dual interface, so it can be called through the vtable or through IDispatch. The vtable
	/// follows the order in which members are declared, so reordering them breaks vtable callers.
	/// Dispatch callers use only the DispIds.
	/// </summary>
	[ComImport()]
	[Guid("DEAF6390-7EBD-45D6-9176-64A4402FC626")]
	[TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
	public interface IAviExporter
	{
		
		[DispId(6)]
		void ShowProperties();
		
		[DispId(7)]
		void StartExport();
		
		/// <summary>
		/// The frame is marshalled as a VARIANT, so any object the COM side accepts can be passed.
		/// The COM object produces the bool result.
		/// </summary>
		[DispId(8)]
		bool ExportFrame([In, MarshalAs(UnmanagedType.Struct)] object vFrame);
		
		[DispId(9)]
		void StopExport();
		
		/// <summary>
		/// Takes the same VARIANT frame as ExportFrame, plus an integer quality passed by value.
		/// </summary>
		[DispId(10)]
		bool ExportFrameAdvanced([In, MarshalAs(UnmanagedType.Struct)] object vFrame, [In] int lQuality);
	}

	/// <summary>
	/// FCanCreate together with ComImport means that new asks COM to create the coclass whose CLSID
	/// is this Guid. The listed interfaces decide which members callers can reach.
	/// </summary>
	[TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[Guid("15E756E8-5741-11D4-B094-009027C65737")]
	[ComImport()]
	public class HotRgnClass : IHotRgn, HotRgn
	{
		
		/// <summary>
		/// Handler and param are VARIANTs passed by reference, so the COM side can write back into
		/// the caller's variables.
		/// </summary>
		[DispId(1)]
		public virtual extern void Listen([In] int eventID, [In, MarshalAs(UnmanagedType.Struct)] ref object handler, [In, MarshalAs(UnmanagedType.Struct)] ref object param);
	}

	[TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[Guid("EC976100-B86C-4C85-90E4-6BE58DE55DB9")]
	[ComImport()]
	public class HtmlDialogsClass : IHtmlDialogs, HtmlDialogs
	{
		
		[DispId(6)]
		public virtual extern bool ShowFileOpen();
		
		[DispId(7)]
		public virtual extern bool ShowFileSave();
		
		/// <summary>
		/// Returns a late-bound IDispatch object, usable only through dynamic or reflection.
		/// </summary>
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetFileSystem();
		
		[DispId(9)]
		public virtual extern bool ShowFolderSave([In] int nCSIDL);
	}

	[TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[Guid("8C284936-3E07-41DE-BA64-8BC5FE725856")]
	[ComImport()]
	public class HtmlPrintEngineClass : IHtmlPrintEngine, HtmlPrintEngine
	{
		
		/// <summary>
		/// This method and set_Collate share DispId 17. They are the getter and setter of one COM
		/// property, exposed as plain methods.
		/// </summary>
		[DispId(17)]
		public virtual extern bool get_Collate();
		
		[DispId(17)]
		public virtual extern void set_Collate([In] short pVal);

		[DispId(20)]
		public virtual extern bool Initialize();
		
		/// <summary>
		/// EnumPrinters and EnumForms return VARIANTs whose contents are decided entirely by the
		/// COM object.
		/// </summary>
		[DispId(21)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object EnumPrinters();
		
		[DispId(22)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object EnumForms();
		
		[DispId(23)]
		public virtual extern void StartPrint([In, MarshalAs(UnmanagedType.BStr)] string docName);
		
		[DispId(24)]
		public virtual extern void PrintFrame([In, MarshalAs(UnmanagedType.BStr)] string frameName);
		
		[DispId(25)]
		public virtual extern void EndPrint();
		
		[DispId(26)]
		public virtual extern void CancelPrint();
	}

	[TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[Guid("852393CC-2E36-11D4-A639-00400541BDBD")]
	[ComImport()]
	public class HtmlPropertyPageClass : IHtmlPropertyPage, HtmlPropertyPage
	{
		
		[DispId(1610678272)]
		public virtual extern int CreatePropertySheetPage();
	}

	/// <summary>
	/// Dual interface whose vtable follows declaration order. The gaps in its DispIds do not matter
	/// to dispatch callers.
	/// </summary>
	[ComImport()]
	[Guid("852393DA-2E36-11D4-A639-00400541BDBD")]
	[TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
	public interface IBrilanixHtmlDialog
	{
		
		[DispId(1)]
		void Open();
		
		[DispId(2)]
		void Close();
		
		[DispId(3)]
		void Show(bool Show);
		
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
		/// Getter and setter of one property under DispId 24. The setter takes its VARIANT by
		/// reference.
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
		void SetWindowPos([In] int insertAfter, [In] int x, [In] int y, [In] int cx, [In] int cy, [In] int flags);
		
		[DispId(39)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetWindowPlacement();
		
		[DispId(40)]
		bool IsZoomed();
		
		[DispId(41)]
		void ShowWindowState([In] int nCmdShow);
		
		[DispId(42)]
		void ExecuteScript([In, MarshalAs(UnmanagedType.BStr)] string bsScript, [In, MarshalAs(UnmanagedType.BStr)] string bsLanguage);
		
		[DispId(47)]
		void EnableWindow([In] bool enable);
		
		/// <summary>
		/// The ProgID is sent as a BSTR, and the object that is created comes back as IDispatch.
		/// </summary>
		[DispId(49)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object NewActiveXObject([In, MarshalAs(UnmanagedType.BStr)] string progid);
		
		[DispId(51)]
		bool RequireZoomOnReopen();
	}

	/// <summary>
	/// The ComSourceInterfaces string lists the source interfaces by name, separated and ended by
	/// null characters. The runtime uses it to connect .NET event handlers to this object's events.
	/// </summary>
	[TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("Interop.DorveVo._IHtmlToolbarEvents\0\0")]
	[Guid("11B74F36-A3DF-4C08-937A-5DDB6CE7E52F")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[ComImport()]
	public class HtmlToolbarClass : IHtmlToolbar, HtmlToolbar, _IHtmlToolbarEvents_Event
	{
		
		[DispId(13)]
		public virtual extern void Insert(int index);
		
		[DispId(14)]
		public virtual extern void Remove();
		
		[DispId(18)]
		public virtual extern bool Update();
		
		[DispId(20)]
		public virtual extern void SetPosition([In] int lLeft, [In] int lTop, [In] int lWidth);

		/// <summary>
		/// Adding a handler makes the runtime subscribe to the COM object's events, and removing
		/// the last handler unsubscribes.
		/// </summary>
		public virtual extern event _IHtmlToolbarEvents_VisibilityChangedEventHandler VisibilityChanged;
		public virtual extern event _IHtmlToolbarEvents_OnMoveEventHandler OnMove;
		public virtual extern event _IHtmlToolbarEvents_OnRelocateEventHandler OnRelocate;
	}
}
