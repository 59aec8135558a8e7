/*
 * Wraps a registered COM component as a managed class so that managed code can create it and call
 * its display, window, file, network, registry, logging and date-formatting operations. Creating
 * an instance with new activates the COM class identified by the Guid. No method has a managed
 * body: the runtime forwards each call to that COM object and marshals the arguments as their
 * attributes say, with strings as BSTRs, some objects as IDispatch pointers or VARIANTs, and
 * interface results as runtime-callable wrappers. The class keeps no fields, so all state lives in
 * the COM object behind the wrapper.
 */
namespace Interop.DorveVo
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ComImport with Guid makes the Guid the CLSID that activation uses, so the component must be
	/// registered on the machine or construction throws. FCanCreate marks the class as creatable.
	/// ClassInterfaceType.None means no class interface is generated, so COM clients reach these
	/// members only through the two implemented interfaces. The wrapper holds a COM reference until
	/// it is garbage-collected or released with Marshal.ReleaseComObject.
	/// </summary>
	[ComImport()]
	[Guid("7821BCE4-8DCF-11D3-A631-00400541BDBD")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class BrilanixShellUIHelperClass : IBrilanixShellUIHelper, BrilanixShellUIHelper
	{
		/// <summary>
		/// Every member here follows one pattern: extern with InternalCall and the Runtime code
		/// type means the runtime supplies the call into the COM object. DispId records the
		/// dispatch identifier that late-bound callers use, so it has to stay in step with the
		/// server's type library. None of the members is marked PreserveSig, so a failing HRESULT
		/// surfaces as a COMException and the declared return type is the server's out value.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetToolbarHeight();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void ToggleFullScreen();

		/// <summary>
		/// pt crosses as an IDispatch pointer and the method returns void, so any converted
		/// coordinates can only come back through that same object.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void ClientToScreen([MarshalAs(UnmanagedType.IDispatch)] object pt);

		/// <summary>
		/// With no MarshalAs on a bool return, COM interop uses VARIANT_BOOL, the default for these
		/// methods.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool IsInFullScreenMode();

		/// <summary>
		/// The returned interface pointer is wrapped in a runtime-callable wrapper typed as
		/// IBrilanixHtmlDialog. It is a separate COM reference with its own lifetime.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern IBrilanixHtmlDialog CreateDialogWindow();

		/// <summary>
		/// This has its own DispId, separate from GetSystemMonitorCount, so the two are distinct
		/// server calls. Nothing here shows that they return the same count.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetMonitorCount();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetVirtualScreenWidth();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetVirtualScreenHeight();

		/// <summary>
		/// exitCode has a declared default, so a caller may omit it and the compiler passes 0.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void LogOffSynapse([In] int exitCode = 0);

		/// <summary>
		/// Both strings are marshaled as BSTRs, and a null string arrives at the server as a null
		/// BSTR. The bool result comes back as a VARIANT_BOOL.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool WriteStringToFile([In] [MarshalAs(UnmanagedType.BStr)] string path, [In] [MarshalAs(UnmanagedType.BStr)] string bstrString);

		/// <summary>
		/// This takes the same three arguments as WriteStringToTCPEx but returns a bool rather than
		/// an int. WriteStringToTCPWithTimeOut adds a fourth argument, timeOut.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool WriteStringToTCP([In] [MarshalAs(UnmanagedType.BStr)] string host, [In] int port, [In] [MarshalAs(UnmanagedType.BStr)] string bstrString);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool WriteStringToSerialPort([In] [MarshalAs(UnmanagedType.BStr)] string str, [In] [MarshalAs(UnmanagedType.BStr)] string commPort, [In] [MarshalAs(UnmanagedType.BStr)] string commProps);

		/// <summary>
		/// lCSIDL is passed to the server unchanged as a 32-bit int, and the path comes back as a
		/// BSTR.
		/// </summary>
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetWindowsSpecialFolderPath([In] int lCSIDL);

		/// <summary>
		/// The result is a VARIANT, so the boxed managed type depends on what the server returns,
		/// and callers must check it before casting.
		/// </summary>
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern object GetRegistryValue([In] int key, [In] [MarshalAs(UnmanagedType.BStr)] string subkey, [In] [MarshalAs(UnmanagedType.BStr)] string valueName);

		/// <summary>
		/// progid is passed as a BSTR, and the created object comes back as an IDispatch reference,
		/// usable through late binding such as dynamic.
		/// </summary>
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern object NewActiveXObject([In] [MarshalAs(UnmanagedType.BStr)] string progid);

		/// <summary>
		/// The FromPoint queries take a screen point as x and y.
		/// </summary>
		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetMonitorHeightFromPoint([In] int x, [In] int y);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetMonitorWidthFromPoint([In] int x, [In] int y);

		/// <summary>
		/// The FromRect queries take left, top, width and height rather than right and bottom. For
		/// example, an 800 by 600 area placed at 1920,0 is passed as 1920, 0, 800, 600, not as
		/// 1920, 0, 2720, 600.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetMonitorHeightFromRect([In] int left, [In] int top, [In] int width, [In] int height);

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetMonitorWidthFromRect([In] int left, [In] int top, [In] int width, [In] int height);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool SameDisplayFormat();

		/// <summary>
		/// Has the same shape as ClientToScreen: an IDispatch point object with no return value.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void TopLevelClientToScreen([MarshalAs(UnmanagedType.IDispatch)] object pPt);

		/// <summary>
		/// uType is an unsigned flag value that is passed through unchanged.
		/// </summary>
		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void MessageBeep([In] uint uType);

		[DispId(25)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetUserName();

		/// <summary>
		/// type is passed as unsigned flags, and the server's int result is returned as it comes.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int MessageBox([In] [MarshalAs(UnmanagedType.BStr)] string text, [In] [MarshalAs(UnmanagedType.BStr)] string caption, [In] uint type);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void EnableSearch([In] bool enable);

		/// <summary>
		/// Uses the same _EXPLORER_WINDOW_STATES enum that GetExplorerWindowState returns, so a
		/// state read there can be passed back here.
		/// </summary>
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void ShowExplorerWindow([In] _EXPLORER_WINDOW_STATES windowState);

		/// <summary>
		/// Same arguments as WriteStringToTCP, but the result is an int status instead of a bool.
		/// </summary>
		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int WriteStringToTCPEx([In] [MarshalAs(UnmanagedType.BStr)] string host, [In] int port, [In] [MarshalAs(UnmanagedType.BStr)] string bstrString);

		[DispId(30)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetComputerName();

		[DispId(31)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern IWindowsVersionInfo GetWindowsVersion();

		/// <summary>
		/// Both dates cross as BSTRs and the age comes back as a BSTR. The expected text formats
		/// are defined by the server. GetCurrentAge takes only the date of birth.
		/// </summary>
		[DispId(32)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetAge([In] [MarshalAs(UnmanagedType.BStr)] string dob, [In] [MarshalAs(UnmanagedType.BStr)] string studyDateTime);

		/// <summary>
		/// Takes the same left, top, width and height arguments as the other FromRect queries.
		/// </summary>
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetMonitorLeftFromRect([In] int left, [In] int top, [In] int width, [In] int height);

		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetMonitorTopFromRect([In] int left, [In] int top, [In] int width, [In] int height);

		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetMonitorBitsPerPixelFromRect([In] int left, [In] int top, [In] int width, [In] int height);

		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetSystemMonitorCount();

		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetSystemVirtualScreenWidth();

		/// <summary>
		/// Takes the same x and y form as the monitor FromPoint queries.
		/// </summary>
		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetWorkAreaWidthFromPoint([In] int x, [In] int y);

		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetWorkAreaLeftFromPoint([In] int x, [In] int y);

		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetWorkAreaHeightFromPoint([In] int x, [In] int y);

		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetWorkAreaTopFromPoint([In] int x, [In] int y);

		/// <summary>
		/// grfMode is passed to the server as a raw int, and the result is wrapped as IOleStorage.
		/// </summary>
		[DispId(43)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern IOleStorage OpenOleStorage([In] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In] int grfMode);

		/// <summary>
		/// bstrPostData has a declared default, so callers may pass only the application and URL.
		/// CloseIEWindow takes the same bstrApplication value.
		/// </summary>
		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int OpenIEWindow([In] [MarshalAs(UnmanagedType.BStr)] string bstrApplication, [In] [MarshalAs(UnmanagedType.BStr)] string bstrUrl, [In] [MarshalAs(UnmanagedType.BStr)] string bstrPostData = "");

		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int CloseIEWindow([In] [MarshalAs(UnmanagedType.BStr)] string bstrApplication);

		/// <summary>
		/// value is passed by reference as a VARIANT, but [In] limits marshaling to the inbound
		/// direction. SynapseWsRegRead takes the same additionalSubKey and valueName pair.
		/// </summary>
		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void SynapseWsRegWrite([In] [MarshalAs(UnmanagedType.BStr)] string additionalSubKey, [In] [MarshalAs(UnmanagedType.BStr)] string valueName, [In] [MarshalAs(UnmanagedType.Struct)] ref object value);

		/// <summary>
		/// Returns a VARIANT, so the boxed type of the result depends on the stored value.
		/// </summary>
		[DispId(47)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern object SynapseWsRegRead([In] [MarshalAs(UnmanagedType.BStr)] string additionalSubKey, [In] [MarshalAs(UnmanagedType.BStr)] string valueName);

		/// <summary>
		/// The path and the parameters are separate BSTRs, and SecondsToWait is a plain int. The
		/// bool result comes back as a VARIANT_BOOL.
		/// </summary>
		[DispId(48)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool RunExe([In] [MarshalAs(UnmanagedType.BStr)] string bstrFullPathToExe, [In] [MarshalAs(UnmanagedType.BStr)] string bstrParameters, [In] int SecondsToWait);

		[DispId(49)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool WriteStringToNamedPipe([In] [MarshalAs(UnmanagedType.BStr)] string bstrPipeName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrMessage);

		/// <summary>
		/// Encrypt takes only a seed and the text. Decrypt also takes bstrApplication ahead of its
		/// seed, so the two signatures do not mirror each other.
		/// </summary>
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string Encrypt([In] int seed, [In] [MarshalAs(UnmanagedType.BStr)] string bstrPlainText);

		[DispId(51)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string Decrypt([In] [MarshalAs(UnmanagedType.BStr)] string bstrApplication, [In] int seed, [In] [MarshalAs(UnmanagedType.BStr)] string bstrCipherText);

		[DispId(52)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetConfiguredUrlMethod([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);

		/// <summary>
		/// pStudyFolder must expose IDispatch. bHiRes crosses with the default COM bool marshaling.
		/// </summary>
		[DispId(53)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetConfiguredUrl([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML, [In] bool bHiRes, [In] [MarshalAs(UnmanagedType.BStr)] string bstrUsername, [In] [MarshalAs(UnmanagedType.IDispatch)] object pStudyFolder);

		[DispId(54)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern object GetPostData([In] [MarshalAs(UnmanagedType.BStr)] string bstrPostData);

		/// <summary>
		/// window is passed as a VARIANT. The handle comes back as an int, which is the same form
		/// that GetWindowRect, IsIconic, GetWindowClassName and SetFocusedHWND accept.
		/// </summary>
		[DispId(55)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetHWND([In] [MarshalAs(UnmanagedType.Struct)] object window);

		/// <summary>
		/// The rectangle comes back as an IDispatch object rather than a managed struct, so its
		/// members are read through late binding.
		/// </summary>
		[DispId(56)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern object GetWindowRect([In] int hwnd);

		[DispId(57)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern object QueryActiveShellView();

		[DispId(58)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string CreateGenericXMLString([In] [MarshalAs(UnmanagedType.IDispatch)] object pStudyFolders, [In] [MarshalAs(UnmanagedType.BStr)] string bstrSynapseUserName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrSynapseUserId);

		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetCurrentTickCount();

		/// <summary>
		/// All three arguments and the result are BSTRs. FormatLocalizedDuration takes the same
		/// three plus bIsAge.
		/// </summary>
		[DispId(60)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string FormatDuration([In] [MarshalAs(UnmanagedType.BStr)] string bstrStartDateTime, [In] [MarshalAs(UnmanagedType.BStr)] string bstrEndDateTime, [In] [MarshalAs(UnmanagedType.BStr)] string bstrFormat);

		[DispId(61)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string FormatLocalizedDuration([In] [MarshalAs(UnmanagedType.BStr)] string bstrStartDateTime, [In] [MarshalAs(UnmanagedType.BStr)] string bstrEndDateTime, [In] [MarshalAs(UnmanagedType.BStr)] string bstrFormat, [In] bool bIsAge);

		[DispId(62)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetHashFromChallenge([In] [MarshalAs(UnmanagedType.BStr)] string bstrChallenge, [In] [MarshalAs(UnmanagedType.BStr)] string bstrDatasource);

		/// <summary>
		/// dbObject must expose IDispatch. The returned interface is a separate COM reference
		/// wrapped as IResetObjectWithSite.
		/// </summary>
		[DispId(63)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern IResetObjectWithSite SetDBObjectSite([In] [MarshalAs(UnmanagedType.IDispatch)] object dbObject);

		/// <summary>
		/// WillLogDebug takes the same category, which lets a caller test it before building a
		/// costly message.
		/// </summary>
		[DispId(64)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void LogDebug([In] [MarshalAs(UnmanagedType.BStr)] string bstrCategory, [In] [MarshalAs(UnmanagedType.BStr)] string bstrMessage);

		[DispId(65)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void LogError([In] [MarshalAs(UnmanagedType.BStr)] string bstrMessage);

		[DispId(66)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string LocalizeIntegerNumbersInString([In] [MarshalAs(UnmanagedType.BStr)] string bstrNumbers);

		/// <summary>
		/// Returns a VARIANT_BOOL for the given category, the same category string that LogDebug
		/// takes.
		/// </summary>
		[DispId(67)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool WillLogDebug([In] [MarshalAs(UnmanagedType.BStr)] string bstrCategory);

		[DispId(68)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string ProcessCipherURL([In] [MarshalAs(UnmanagedType.BStr)] string bstrCipherCredientials, [In] [MarshalAs(UnmanagedType.BStr)] string bstrCipherText);

		[DispId(69)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int DetectOSBits();

		[DispId(70)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern object GetCursorPos();

		[DispId(71)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetNormalizedFilterString([In] [MarshalAs(UnmanagedType.BStr)] string bstrFilter);

		/// <summary>
		/// Adds timeOut to the arguments of WriteStringToTCPEx and returns an int in the same way.
		/// </summary>
		[DispId(72)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int WriteStringToTCPWithTimeOut([In] [MarshalAs(UnmanagedType.BStr)] string host, [In] int port, [In] [MarshalAs(UnmanagedType.BStr)] string bstrString, [In] int timeOut);

		[DispId(73)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void CloseAllPowerJackets();

		[DispId(74)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int SinglePJTrackOn();

		/// <summary>
		/// Takes an int argument, while SinglePJTrackOn returns an int.
		/// </summary>
		[DispId(75)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void SinglePJTrackOff([In] int val);

		/// <summary>
		/// Returns the same enum that ShowExplorerWindow accepts.
		/// </summary>
		[DispId(76)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern _EXPLORER_WINDOW_STATES GetExplorerWindowState();

		[DispId(77)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetFocusedHWND();

		/// <summary>
		/// Takes a handle in the same int form that GetFocusedHWND and GetHWND return.
		/// </summary>
		[DispId(78)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void SetFocusedHWND([In] int hwnd);

		/// <summary>
		/// The two identifying strings cross as BSTRs, and removeDictated crosses as a COM bool.
		/// </summary>
		[DispId(79)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void RemoveDictatedStudyUid([In] [MarshalAs(UnmanagedType.BStr)] string dictatedStudyUid, [In] [MarshalAs(UnmanagedType.BStr)] string dictatedStudyDS, [In] bool removeDictated);

		[DispId(80)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool IsIconic([In] int hwnd);

		[DispId(81)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetUsersDomain();

		/// <summary>
		/// The first two arguments, category and level, match those of WillLogPerformance. duration
		/// is a plain int.
		/// </summary>
		[DispId(82)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void LogPerformance([In] [MarshalAs(UnmanagedType.BStr)] string bstrCategory, [In] int level, [In] [MarshalAs(UnmanagedType.BStr)] string bstrEventName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrItemId, [In] int duration, [In] [MarshalAs(UnmanagedType.BStr)] string bstrMessage);

		/// <summary>
		/// Checks the same category and level pair that LogPerformance takes.
		/// </summary>
		[DispId(83)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool WillLogPerformance([In] [MarshalAs(UnmanagedType.BStr)] string bstrCategory, [In] int level);

		/// <summary>
		/// hwnd is the int handle form returned by GetHWND and GetFocusedHWND.
		/// </summary>
		[DispId(84)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetWindowClassName([In] int hwnd);

		/// <summary>
		/// Takes only the date of birth, while GetAge also takes a study date. Both return the age
		/// as a BSTR.
		/// </summary>
		[DispId(85)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetCurrentAge([In] [MarshalAs(UnmanagedType.BStr)] string dob);
	}
}
