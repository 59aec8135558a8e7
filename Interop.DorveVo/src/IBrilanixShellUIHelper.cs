/*
 * Declares a dual COM interface through which managed code calls a native helper object. The
 * helper covers display and monitor geometry, window handles, logging, registry reads and writes,
 * and file, TCP, serial-port and named-pipe writes. It also covers date and duration formatting
 * and text encryption. A caller can reach each member through the vtable, where its slot comes
 * from its position in this declaration, or through IDispatch, where its DispId identifies it.
 * Strings cross as BSTRs, and object values cross as IDispatch pointers or VARIANTs as each
 * MarshalAs attribute states. The interface holds no state, so every call goes straight to the
 * native object.
 */
namespace Interop.DorveVo
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the interface identifier the native object answers to in QueryInterface;
    /// if it does not, casting a native object to this interface throws InvalidCastException. FDual
    /// with FDispatchable marks the interface as callable both by vtable and by IDispatch, so both
    /// the declaration order and the DispIds matter.
    /// </summary>
    [Guid("7821BCE3-8DCF-11D3-A631-00400541BDBD")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IBrilanixShellUIHelper
    {
        /// <summary>
        /// No member sets PreserveSig. Each declared return value therefore maps to the native
        /// method's retval out-parameter, and a failing HRESULT surfaces as a COMException instead
        /// of a return code. Inserting, removing or reordering members shifts the vtable slot of
        /// every member after them.
        /// </summary>
        [DispId(1)]
        int GetToolbarHeight();
        [DispId(2)]
        void ToggleFullScreen();
        /// <summary>
        /// The point crosses as an IDispatch pointer rather than as a pair of coordinates;
        /// TopLevelClientToScreen at 0x17 takes its point the same way.
        /// </summary>
        [DispId(3)]
        void ClientToScreen([MarshalAs(UnmanagedType.IDispatch)] object pt);
        [DispId(4)]
        bool IsInFullScreenMode();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        IBrilanixHtmlDialog CreateDialogWindow();
        [DispId(7)]
        int GetMonitorCount();
        [DispId(8)]
        int GetVirtualScreenWidth();
        [DispId(9)]
        int GetVirtualScreenHeight();
        /// <summary>
        /// C# copies an optional argument's default into each call site, so callers that omit
        /// exitCode pass 0. A change to the default here reaches a caller only once that caller is
        /// rebuilt.
        /// </summary>
        [DispId(10)]
        void LogOffSynapse([In] int exitCode = 0);
        [DispId(11)]
        bool WriteStringToFile([In, MarshalAs(UnmanagedType.BStr)] string path, [In, MarshalAs(UnmanagedType.BStr)] string bstrString);
        /// <summary>
        /// WriteStringToTCP, WriteStringToTCPEx and WriteStringToTCPWithTimeOut all take host, port
        /// and string in that order. This form returns a bool, the Ex form returns an int, and the
        /// WithTimeOut form returns an int and takes an extra timeOut argument.
        /// </summary>
        [DispId(12)]
        bool WriteStringToTCP([In, MarshalAs(UnmanagedType.BStr)] string host, [In] int port, [In, MarshalAs(UnmanagedType.BStr)] string bstrString);
        [DispId(13)]
        bool WriteStringToSerialPort([In, MarshalAs(UnmanagedType.BStr)] string str, [In, MarshalAs(UnmanagedType.BStr)] string commPort, [In, MarshalAs(UnmanagedType.BStr)] string commProps);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(14)]
        string GetWindowsSpecialFolderPath([In] int lCSIDL);
        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT, so the managed type of the result
        /// follows the variant type the native side fills in. For example, VT_BSTR arrives as a
        /// string and VT_I4 as an int, so callers should test the type before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(15)]
        object GetRegistryValue([In] int key, [In, MarshalAs(UnmanagedType.BStr)] string subkey, [In, MarshalAs(UnmanagedType.BStr)] string valueName);
        /// <summary>
        /// DispId 16 is not used here, so numbering resumes at 17 without a gap being filled.
        /// </summary>
        [DispId(0x11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object NewActiveXObject([In, MarshalAs(UnmanagedType.BStr)] string progid);
        /// <summary>
        /// DispIds from here on mix hex and decimal: 0x12 is 18, and DispId(20) two members down
        /// equals 0x14. The sequence therefore runs from 17 through 32 without a break.
        /// </summary>
        [DispId(0x12)]
        int GetMonitorHeightFromPoint([In] int x, [In] int y);
        [DispId(0x13)]
        int GetMonitorWidthFromPoint([In] int x, [In] int y);
        /// <summary>
        /// Rect queries take left, top, width and height, not right and bottom. An 800 by 600
        /// rectangle at (100, 50) is passed as 100, 50, 800, 600, not 100, 50, 900, 650. Every
        /// FromRect member below takes the same four values.
        /// </summary>
        [DispId(20)]
        int GetMonitorHeightFromRect([In] int left, [In] int top, [In] int width, [In] int height);
        [DispId(0x15)]
        int GetMonitorWidthFromRect([In] int left, [In] int top, [In] int width, [In] int height);
        [DispId(0x16)]
        bool SameDisplayFormat();
        [DispId(0x17)]
        void TopLevelClientToScreen([MarshalAs(UnmanagedType.IDispatch)] object pPt);
        [DispId(0x18)]
        void MessageBeep([In] uint uType);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x19)]
        string GetUserName();
        [DispId(0x1a)]
        int MessageBox([In, MarshalAs(UnmanagedType.BStr)] string text, [In, MarshalAs(UnmanagedType.BStr)] string caption, [In] uint type);
        [DispId(0x1b)]
        void EnableSearch([In] bool enable);
        /// <summary>
        /// The enum crosses as its underlying integer, so the managed enum's member values must
        /// match the native ones; GetExplorerWindowState at 0x4c returns the same type.
        /// </summary>
        [DispId(0x1c)]
        void ShowExplorerWindow([In] _EXPLORER_WINDOW_STATES windowState);
        [DispId(0x1d)]
        int WriteStringToTCPEx([In, MarshalAs(UnmanagedType.BStr)] string host, [In] int port, [In, MarshalAs(UnmanagedType.BStr)] string bstrString);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(30)]
        string GetComputerName();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1f)]
        IWindowsVersionInfo GetWindowsVersion();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x20)]
        string GetAge([In, MarshalAs(UnmanagedType.BStr)] string dob, [In, MarshalAs(UnmanagedType.BStr)] string studyDateTime);
        [DispId(0x22)]
        int GetMonitorLeftFromRect([In] int left, [In] int top, [In] int width, [In] int height);
        [DispId(0x23)]
        int GetMonitorTopFromRect([In] int left, [In] int top, [In] int width, [In] int height);
        [DispId(0x24)]
        int GetMonitorBitsPerPixelFromRect([In] int left, [In] int top, [In] int width, [In] int height);
        [DispId(0x25)]
        int GetSystemMonitorCount();
        [DispId(0x26)]
        int GetSystemVirtualScreenWidth();
        [DispId(0x27)]
        int GetWorkAreaWidthFromPoint([In] int x, [In] int y);
        [DispId(0x28)]
        int GetWorkAreaLeftFromPoint([In] int x, [In] int y);
        [DispId(0x29)]
        int GetWorkAreaHeightFromPoint([In] int x, [In] int y);
        [DispId(0x2a)]
        int GetWorkAreaTopFromPoint([In] int x, [In] int y);
        /// <summary>
        /// The result is a runtime-callable wrapper for IOleStorage. Marshal.ReleaseComObject drops
        /// its native reference at once instead of waiting for garbage collection.
        /// </summary>
        [DispId(0x2b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IOleStorage OpenOleStorage([In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In] int grfMode);
        [DispId(0x2c)]
        int OpenIEWindow([In, MarshalAs(UnmanagedType.BStr)] string bstrApplication, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl, [In, MarshalAs(UnmanagedType.BStr)] string bstrPostData = "");
        [DispId(0x2d)]
        int CloseIEWindow([In, MarshalAs(UnmanagedType.BStr)] string bstrApplication);
        /// <summary>
        /// The value crosses as a VARIANT passed by reference. SynapseWsRegRead at 0x2f takes the
        /// same additionalSubKey and valueName pair and returns a VARIANT.
        /// </summary>
        [DispId(0x2e)]
        void SynapseWsRegWrite([In, MarshalAs(UnmanagedType.BStr)] string additionalSubKey, [In, MarshalAs(UnmanagedType.BStr)] string valueName, [MarshalAs(UnmanagedType.Struct), In] ref object value);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x2f)]
        object SynapseWsRegRead([In, MarshalAs(UnmanagedType.BStr)] string additionalSubKey, [In, MarshalAs(UnmanagedType.BStr)] string valueName);
        [DispId(0x30)]
        bool RunExe([In, MarshalAs(UnmanagedType.BStr)] string bstrFullPathToExe, [In, MarshalAs(UnmanagedType.BStr)] string bstrParameters, [In] int SecondsToWait);
        [DispId(0x31)]
        bool WriteStringToNamedPipe([In, MarshalAs(UnmanagedType.BStr)] string bstrPipeName, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        /// <summary>
        /// Encrypt takes only a seed and the plain text, while Decrypt at 0x33 takes an extra
        /// leading bstrApplication before its seed and cipher text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(50)]
        string Encrypt([In] int seed, [In, MarshalAs(UnmanagedType.BStr)] string bstrPlainText);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x33)]
        string Decrypt([In, MarshalAs(UnmanagedType.BStr)] string bstrApplication, [In] int seed, [In, MarshalAs(UnmanagedType.BStr)] string bstrCipherText);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x34)]
        string GetConfiguredUrlMethod([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);
        [DispId(0x35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfiguredUrl([In, MarshalAs(UnmanagedType.BStr)] string bstrXML, [In] bool bHiRes, [In, MarshalAs(UnmanagedType.BStr)] string bstrUsername, [In, MarshalAs(UnmanagedType.IDispatch)] object pStudyFolder);
        [DispId(0x36)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPostData([In, MarshalAs(UnmanagedType.BStr)] string bstrPostData);
        /// <summary>
        /// The window handle comes back as a 32-bit int. GetWindowRect, SetFocusedHWND, IsIconic
        /// and GetWindowClassName take handles in that same int form, and GetFocusedHWND returns
        /// one.
        /// </summary>
        [DispId(0x37)]
        int GetHWND([In, MarshalAs(UnmanagedType.Struct)] object window);
        [DispId(0x38)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetWindowRect([In] int hwnd);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x39)]
        object QueryActiveShellView();
        [DispId(0x3a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CreateGenericXMLString([In, MarshalAs(UnmanagedType.IDispatch)] object pStudyFolders, [In, MarshalAs(UnmanagedType.BStr)] string bstrSynapseUserName, [In, MarshalAs(UnmanagedType.BStr)] string bstrSynapseUserId);
        [DispId(0x3b)]
        int GetCurrentTickCount();
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FormatDuration([In, MarshalAs(UnmanagedType.BStr)] string bstrStartDateTime, [In, MarshalAs(UnmanagedType.BStr)] string bstrEndDateTime, [In, MarshalAs(UnmanagedType.BStr)] string bstrFormat);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3d)]
        string FormatLocalizedDuration([In, MarshalAs(UnmanagedType.BStr)] string bstrStartDateTime, [In, MarshalAs(UnmanagedType.BStr)] string bstrEndDateTime, [In, MarshalAs(UnmanagedType.BStr)] string bstrFormat, [In] bool bIsAge);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x3e)]
        string GetHashFromChallenge([In, MarshalAs(UnmanagedType.BStr)] string bstrChallenge, [In, MarshalAs(UnmanagedType.BStr)] string bstrDatasource);
        [DispId(0x3f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IResetObjectWithSite SetDBObjectSite([In, MarshalAs(UnmanagedType.IDispatch)] object dbObject);
        /// <summary>
        /// LogDebug and WillLogDebug at 0x43 take the same category string. LogPerformance and
        /// WillLogPerformance at 0x53 likewise share category and level.
        /// </summary>
        [DispId(0x40)]
        void LogDebug([In, MarshalAs(UnmanagedType.BStr)] string bstrCategory, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        [DispId(0x41)]
        void LogError([In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x42)]
        string LocalizeIntegerNumbersInString([In, MarshalAs(UnmanagedType.BStr)] string bstrNumbers);
        [DispId(0x43)]
        bool WillLogDebug([In, MarshalAs(UnmanagedType.BStr)] string bstrCategory);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x44)]
        string ProcessCipherURL([In, MarshalAs(UnmanagedType.BStr)] string bstrCipherCredientials, [In, MarshalAs(UnmanagedType.BStr)] string bstrCipherText);
        [DispId(0x45)]
        int DetectOSBits();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(70)]
        object GetCursorPos();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x47)]
        string GetNormalizedFilterString([In, MarshalAs(UnmanagedType.BStr)] string bstrFilter);
        /// <summary>
        /// This form differs from WriteStringToTCPEx only by the trailing timeOut argument; both
        /// return an int.
        /// </summary>
        [DispId(0x48)]
        int WriteStringToTCPWithTimeOut([In, MarshalAs(UnmanagedType.BStr)] string host, [In] int port, [In, MarshalAs(UnmanagedType.BStr)] string bstrString, [In] int timeOut);
        [DispId(0x49)]
        void CloseAllPowerJackets();
        [DispId(0x4a)]
        int SinglePJTrackOn();
        [DispId(0x4b)]
        void SinglePJTrackOff([In] int val);
        [DispId(0x4c)]
        _EXPLORER_WINDOW_STATES GetExplorerWindowState();
        [DispId(0x4d)]
        int GetFocusedHWND();
        [DispId(0x4e)]
        void SetFocusedHWND([In] int hwnd);
        [DispId(0x4f)]
        void RemoveDictatedStudyUid([In, MarshalAs(UnmanagedType.BStr)] string dictatedStudyUid, [In, MarshalAs(UnmanagedType.BStr)] string dictatedStudyDS, [In] bool removeDictated);
        [DispId(80)]
        bool IsIconic([In] int hwnd);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x51)]
        string GetUsersDomain();
        [DispId(0x52)]
        void LogPerformance([In, MarshalAs(UnmanagedType.BStr)] string bstrCategory, [In] int level, [In, MarshalAs(UnmanagedType.BStr)] string bstrEventName, [In, MarshalAs(UnmanagedType.BStr)] string bstrItemId, [In] int duration, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        [DispId(0x53)]
        bool WillLogPerformance([In, MarshalAs(UnmanagedType.BStr)] string bstrCategory, [In] int level);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x54)]
        string GetWindowClassName([In] int hwnd);
        /// <summary>
        /// GetCurrentAge takes only the date of birth, whereas GetAge at 0x20 also takes a
        /// studyDateTime.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x55)]
        string GetCurrentAge([In, MarshalAs(UnmanagedType.BStr)] string dob);
    }
}
