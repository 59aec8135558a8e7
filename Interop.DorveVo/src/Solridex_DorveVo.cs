#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 1572

namespace Interop.DorveVo
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// CoClass JPGExporterClass
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("D5578AFD-04F8-483B-BD09-C6AEE3F09767")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class JPGExporterClass : IJPGExporter, JPGExporter
    {
        /// <summary>
        /// Exports Image using GDIPlus
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern bool ExportImageWithGDIPlus([In, MarshalAs(UnmanagedType.Struct)] object vFrame, [In] int lQuality, [In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
        
        /// <summary>
        /// Exports Image using GDIPlus on an IStream
        /// </summary>
        [DispIdAttribute(3)]
        public virtual extern bool ExportImageWithGDIPlusOnAsIStream([In] int vFrame, [In] int lQuality, [In, MarshalAs(UnmanagedType.Interface)] IStream pStream);
    }
    
    /// <summary>
    /// CoClass ZenbelioConfigClass
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("1A83D449-0371-48B0-B452-CA61F03BF234")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class ZenbelioConfigClass : IZenbelioConfig, ZenbelioConfig
    {
        /// <summary>
        /// <para>Loads the Configuration Defaults from a BSTR containing a well formed XML Document</para>
        /// <para>containing the XML parameters.</para>
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern bool LoadParameters([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);
        
        /// <summary>
        /// <para>Updates the XML packet that was loaded by the control with the</para>
        /// <para>current values and returns the packet as a BSTR</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(2)]
        public virtual extern string UpdateXML([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);
        
        /// <summary>
        /// Gets Parameter Character at index
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(3)]
        public virtual extern string GetParameterCharacter([In] ushort uiIndex);
        
        /// <summary>
        /// Gets ParameterProperty Name
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(4)]
        public virtual extern string GetParameterPropertyName([In] ushort uiIndex);

        /// <summary>
        /// Index is unsigned 16-bit, the same as the other indexed getters. The result is declared
        /// signed 16-bit even though SetParameter takes the start position as ushort, so a start
        /// above 32767 does not read back as the same number.
        /// </summary>
        [DispIdAttribute(5)]
        public virtual extern short GetParameterStartPos([In] ushort uiIndex);

        /// <summary>
        /// End position is signed 16-bit in both SetParameter and this getter, so negative values
        /// can be passed and read back.
        /// </summary>
        [DispIdAttribute(6)]
        public virtual extern short GetParameterEndPos([In] ushort uiIndex);

        /// <summary>
        /// Field width is set as ushort but returned as short.
        /// </summary>
        [DispIdAttribute(7)]
        public virtual extern short GetParameterFieldWidth([In] ushort uiIndex);
        
        /// <summary>
        /// Gets ParameterFillChar at index
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(8)]
        public virtual extern string GetParameterFillChar([In] ushort uiIndex);
        
        /// <summary>
        /// Sets parameter.
        /// </summary>
        [DispIdAttribute(9)]
        public virtual extern bool SetParameter([In] ushort uiIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrCharacter, [In, MarshalAs(UnmanagedType.BStr)] string bstrPropertyName, [In] ushort uiStartPos, [In] short iEndPos, [In] ushort uiFieldWidth, [In, MarshalAs(UnmanagedType.BStr)] string bstrFillChar);
        
        /// <summary>
        /// Appends parameter
        /// </summary>
        [DispIdAttribute(10)]
        public virtual extern bool AppendParameter([In, MarshalAs(UnmanagedType.BStr)] string bstrCharacter, [In, MarshalAs(UnmanagedType.BStr)] string bstrPropertyName, [In] ushort uiStartPos, [In] short iEndPos, [In] ushort uiFieldWidth, [In, MarshalAs(UnmanagedType.BStr)] string bstrFillChar);
        
        /// <summary>
        /// Removes parameter at index
        /// </summary>
        [DispIdAttribute(11)]
        public virtual extern bool RemoveParameter([In] ushort uiIndex);
        
        /// <summary>
        /// Gets parameter count
        /// </summary>
        [DispIdAttribute(12)]
        public virtual extern uint ParameterCount();
        
        /// <summary>
        /// Converts Parameter to string
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(13)]
        public virtual extern string GetString();
        
        /// <summary>
        /// Gets the Parameters as a string in HTML format
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(14)]
        public virtual extern string GetHTML();
        
        /// <summary>
        /// Sets the value of a study property
        /// </summary>
        [DispIdAttribute(15)]
        public virtual extern void SetStudyPropertyValue([In, MarshalAs(UnmanagedType.BStr)] string bstrStudyPropertyName, [In, MarshalAs(UnmanagedType.BStr)] string bstrValue);
    }
    
    /// <summary>
    /// CoClass PMJCompClass
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("38C10522-37F8-4BBC-A029-0C10EFC4A2DC")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class PMJCompClass : IPMJComp, PMJComp
    {
        /// <summary>
        /// Finds the studies within the specified dataSources and returns an IStudies object
        /// </summary>
        /// <param name="folder">May be null</param>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispIdAttribute(1)]
        public virtual extern object FindStudiesForDataSources([In, MarshalAs(UnmanagedType.BStr)] string patientUID, [In, MarshalAs(UnmanagedType.BStr)] string datasources, [In, MarshalAs(UnmanagedType.IDispatch)] object folder, [In, MarshalAs(UnmanagedType.BStr)] string filterString, [In] bool fUpdate);
    }
    
    /// <summary>
    /// Dual interface, so calls may go through
    /// either the vtable or IDispatch. Member order and DispIds must stay as declared. Where the
    /// charset argument is omitted, it defaults to 65001, the Windows code page number for UTF-8,
    /// in both StreamWrite and StreamRead. A stream written with one charset should be read back
    /// with the same one.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("6E9D2637-A457-11D4-B0A6-009027C65737")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IXMLDocumentFactory
    {
        /// <summary>
        ///  Creates an MSXML ( latest version ) DOM Document object
        /// </summary>
        [DispIdAttribute(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateXMLDOMDocument();
        
        /// <summary>
        ///  Creates an MSXML 2.00.0000.0000 document object
        /// </summary>
        [DispIdAttribute(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateMsxmlDocument();
        
        /// <summary>
        ///  Fills up the given IXMLDocument with the info from the url specified
        /// </summary>
        [DispIdAttribute(3)]
        bool LoadMsxmlDocument([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.IDispatch)] object pMsxmlDocument);
        
        /// <summary>
        ///  create a memory stream object
        /// </summary>
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateMemoryStream();
        
        /// <summary>
        ///  posts the content in IStream object to the given url
        /// </summary>
        [DispIdAttribute(5)]
        void PostStream([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.IUnknown)] object pMemoryStream);
        
        /// <summary>
        ///  writes the given string to the memorystream
        /// </summary>
        [DispIdAttribute(6)]
        void StreamWrite([In, MarshalAs(UnmanagedType.BStr)] string bstrVal, [In, MarshalAs(UnmanagedType.IUnknown)] object pMemoryStream, [In, Optional, DefaultParameterValue(65001)] int charset);
        
        /// <summary>
        ///  uploads the specified file to the specified URL
        /// </summary>
        [DispIdAttribute(7)]
        void PostFile([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        ///  saves the IStream content to the given file
        /// </summary>
        [DispIdAttribute(8)]
        void SaveStream([In, MarshalAs(UnmanagedType.BStr)] string path, [In, MarshalAs(UnmanagedType.IUnknown)] object pMemoryStream);
        
        /// <summary>
        ///  retrieves the MS Windows user name for the current thread
        ///  ( usually uses GetUserName() API )
        /// </summary>
        [DispIdAttribute(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWindowsUserName();
        
        /// <summary>
        ///  reads the stream content as a string
        /// </summary>
        [DispIdAttribute(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StreamRead([In, MarshalAs(UnmanagedType.IUnknown)] object pMemoryStream, [In, Optional, DefaultParameterValue(65001)] int charset);
    }
    
    /// <summary>
    /// ComSourceInterfaces takes a null-separated list of fully qualified interface names ending in
    /// a double null. Renaming the namespace or the event interface breaks event hookup at run
    /// time, not at compile time.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [GuidAttribute("C652CD7D-4B7B-4FC6-A3A6-3E8A15FD3C9D")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.DorveVo._ILayoutEditorEvents\0\0")]
    public class LayoutEditorClass : ILayoutEditor, LayoutEditor, _ILayoutEditorEvents_Event
    {
        /// <summary>
        /// display all layout information to debug window
        /// should be used for debug purpose only...
        /// </summary>
        [DispIdAttribute(5)]
        public virtual extern void Dump();
        
        /// <summary>
        /// Make sure the layout is consistent: inside of the screen and not overlapped
        /// </summary>
        [DispIdAttribute(6)]
        public virtual extern void Normalize();
        
        /// <summary>
        /// Read saved layout pattern from registry to current editor state
        /// </summary>
        [DispIdAttribute(7)]
        public virtual extern void ReadLayout([In, MarshalAs(UnmanagedType.BStr)] string bsLayoutName);
        
        /// <summary>
        /// Save current editor state to registry as a layout pattern
        /// </summary>
        [DispIdAttribute(8)]
        public virtual extern void WriteLayout([In, MarshalAs(UnmanagedType.BStr)] string bsLayoutName, [In] bool bMakeHTML, [In] bool bMakeThumbnail);
        
        /// <summary>
        /// store layout pattern in this directory instead of registry
        /// if NULL or empty string is specified, use registry
        /// </summary>
        [DispIdAttribute(9)]
        public virtual extern void SetDirectory([In, MarshalAs(UnmanagedType.BStr)] string bsDirectoryName);

        public virtual extern event _ILayoutEditorEvents_OnPositionChangeEventHandler OnPositionChange;
    }
    
    /// <summary>
    /// FCanCreate means the class can be instantiated directly. Its members must
    /// keep the same DispIds as IXMLDocumentFactory, because calls are dispatched by id.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("6E9D2638-A457-11D4-B0A6-009027C65737")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class XMLDocumentFactoryClass : IXMLDocumentFactory, XMLDocumentFactory
    {
        /// <summary>
        ///  Creates an MSXML ( latest version ) DOM Document object
        /// </summary>
        [DispIdAttribute(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateXMLDOMDocument();
        
        /// <summary>
        ///  Creates an MSXML 2.00.0000.0000 document object
        /// </summary>
        [DispIdAttribute(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateMsxmlDocument();
        
        /// <summary>
        ///  Fills up the given IXMLDocument with the info from the url specified
        /// </summary>
        [DispIdAttribute(3)]
        public virtual extern bool LoadMsxmlDocument([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.IDispatch)] object pMsxmlDocument);
        
        /// <summary>
        ///  create a memory stream object
        /// </summary>
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateMemoryStream();
        
        /// <summary>
        ///  posts the content in IStream object to the given url
        /// </summary>
        [DispIdAttribute(5)]
        public virtual extern void PostStream([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.IUnknown)] object pMemoryStream);
        
        /// <summary>
        ///  writes the given string to the memorystream
        /// </summary>
        [DispIdAttribute(6)]
        public virtual extern void StreamWrite([In, MarshalAs(UnmanagedType.BStr)] string bstrVal, [In, MarshalAs(UnmanagedType.IUnknown)] object pMemoryStream, [In, Optional, DefaultParameterValue(65001)] int charset);
        
        /// <summary>
        ///  uploads the specified file to the specified URL
        /// </summary>
        [DispIdAttribute(7)]
        public virtual extern void PostFile([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        ///  saves the IStream content to the given file
        /// </summary>
        [DispIdAttribute(8)]
        public virtual extern void SaveStream([In, MarshalAs(UnmanagedType.BStr)] string path, [In, MarshalAs(UnmanagedType.IUnknown)] object pMemoryStream);
        
        /// <summary>
        ///  retrieves the MS Windows user name for the current thread
        ///  ( usually uses GetUserName() API )
        /// </summary>
        [DispIdAttribute(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetWindowsUserName();
        
        /// <summary>
        ///  reads the stream content as a string
        /// </summary>
        [DispIdAttribute(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StreamRead([In, MarshalAs(UnmanagedType.IUnknown)] object pMemoryStream, [In, Optional, DefaultParameterValue(65001)] int charset);
    }
    
    /// <summary>
    ///  This enumeration lists all standard values for WindowPlacement parameter
    ///  which is used for _Explorer::Show, _Explorer::ShowWindow and
    ///  _Explorer::CreateBrowsingWindow as well as many other APIs.
    /// </summary>
    public enum _EXPLORER_WINDOW_STATES
    {
        /// <summary>
        /// These numbers are passed straight to native code and must keep their exact values. The
        /// list has gaps (for example 33, 35 and 37), so members must not be renumbered or
        /// reordered by value.
        /// </summary>
        Show = 5,
        /// <summary>
        /// Value 31 as defined by the native side.
        /// </summary>
        fullScreen = 31,
        /// <summary>
        /// Value 32 as defined by the native side.
        /// </summary>
        virtualFullScreen = 32,
        /// <summary>
        /// Value 34 as defined by the native side.
        /// </summary>
        studyDocWindowPlacement = 34,
        /// <summary>
        /// Value 36 as defined by the native side.
        /// </summary>
        extendedMaximizedMode = 36,
        /// <summary>
        /// Value 38 as defined by the native side.
        /// </summary>
        primaryFullScreen = 38,
        /// <summary>
        /// Value 39 as defined by the native side.
        /// </summary>
        iconicTransition = 39,
        /// <summary>
        /// Value 40 as defined by the native side.
        /// </summary>
        noDrawShellView = 40,
        /// <summary>
        /// Value 42 as defined by the native side.
        /// </summary>
        resumeDrawShellView = 42,
    }
    
    /// <summary>
    /// Windows FILETIME split into two unsigned 32-bit halves. Pack=4 keeps it at 8 bytes with
    /// 4-byte alignment, so it must not be read as one ulong field. Combine it as
    /// ((ulong)dwHighDateTime &lt;&lt; 32) | dwLowDateTime. For example, high 1 and low 0 give
    /// 4294967296.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    public struct _FILETIME
    {
        /// <summary>
        /// Lower 32 bits of the 64-bit time value.
        /// </summary>
        public uint dwLowDateTime;
        
        /// <summary>
        /// Upper 32 bits of the 64-bit time value.
        /// </summary>
        public uint dwHighDateTime;
    }
    
    /// <summary>
    /// Source interface for dialog events, dispatch-only.
    /// Each DispId must match the id the native dialog fires. Changing one silently stops that
    /// handler from being called.
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("33B0DC82-450E-11E0-AD6F-A84ADFD72085")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    public interface _IBrilanixHtmlDialogEvents
    {
        /// <summary>
        /// Fired with dispatch id 1.
        /// </summary>
        [DispIdAttribute(1)]
        void OnHideBrilanixHtmlDialog();
        
        /// <summary>
        /// Fired with dispatch id 2.
        /// </summary>
        [DispIdAttribute(2)]
        void OnCloseBrilanixHtmlDialog();
        
        /// <summary>
        /// Fired with dispatch id 3.
        /// </summary>
        [DispIdAttribute(3)]
        void OnActivateBrilanixHtmlDialog();
        
        /// <summary>
        /// Fired with dispatch id 4.
        /// </summary>
        [DispIdAttribute(4)]
        void OnInitDialogBrilanixHtmlDialog();
        
        /// <summary>
        /// Fired with dispatch id 5.
        /// </summary>
        [DispIdAttribute(5)]
        void OnMinimizeBrilanixHtmlDialog();
        
        /// <summary>
        /// Fired with dispatch id 6.
        /// </summary>
        [DispIdAttribute(6)]
        void OnRestoreBrilanixHtmlDialog();
    }
    
    /// <summary>
    /// Handler type for the activate event. ComVisible(false) keeps it out of any exported type
    /// library.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBrilanixHtmlDialogEvents_OnActivateBrilanixHtmlDialogEventHandler();

    /// <summary>
    /// Handler type for the close event. Not exposed to COM.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBrilanixHtmlDialogEvents_OnCloseBrilanixHtmlDialogEventHandler();

    /// <summary>
    /// Handler type for the hide event. Not exposed to COM.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBrilanixHtmlDialogEvents_OnHideBrilanixHtmlDialogEventHandler();

    /// <summary>
    /// Handler type for the init dialog event. Not exposed to COM.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBrilanixHtmlDialogEvents_OnInitDialogBrilanixHtmlDialogEventHandler();

    /// <summary>
    /// Handler type for the minimize event. Not exposed to COM.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBrilanixHtmlDialogEvents_OnMinimizeBrilanixHtmlDialogEventHandler();

    /// <summary>
    /// Handler type for the restore event. Not exposed to COM.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBrilanixHtmlDialogEvents_OnRestoreBrilanixHtmlDialogEventHandler();
    
    /// <summary>
    /// Dispatch-only source interface for toolbar events. The DispIds must match the ids the native
    /// toolbar fires.
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("96E0CED1-A956-4304-BFE7-C4E2FB541261")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    public interface _IHtmlToolbarEvents
    {
        /// <summary>
        /// The boolean arrives through IDispatch as the new visibility state.
        /// </summary>
        [DispIdAttribute(1)]
        void VisibilityChanged(bool bVisible);
        
        /// <summary>
        /// Fired with dispatch id 2.
        /// </summary>
        [DispIdAttribute(2)]
        void OnMove();
        
        /// <summary>
        /// Fired with dispatch id 3.
        /// </summary>
        [DispIdAttribute(3)]
        void OnRelocate();
    }
    
    /// <summary>
    /// Handler type for OnMove. Not exposed to COM.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IHtmlToolbarEvents_OnMoveEventHandler();

    /// <summary>
    /// Handler type for OnRelocate. Not exposed to COM.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IHtmlToolbarEvents_OnRelocateEventHandler();

    /// <summary>
    /// Handler type for VisibilityChanged. It carries the same bool argument as the interface
    /// method.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IHtmlToolbarEvents_VisibilityChangedEventHandler(bool bVisible);

    /// <summary>
    /// Dispatch-only source interface named in LayoutEditorClass's ComSourceInterfaces string. Its
    /// name and namespace must stay in step with that string.
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("B725EEA8-B150-46D1-9771-9F06C8D89135")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    public interface _ILayoutEditorEvents
    {
        /// <summary>
        /// PreserveSig keeps the signature exactly as declared, with no HRESULT rewriting, so the
        /// sink matches the native event description. DispId 1 is the id the component fires for
        /// this event.
        /// </summary>
        [DispIdAttribute(1)]
        [PreserveSig()]
        void OnPositionChange();
    }

    /// <summary>
    /// Handler type for OnPositionChange. Not exposed to COM.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _ILayoutEditorEvents_OnPositionChangeEventHandler();
    
    /// <summary>
    /// Signed 64-bit value in the layout of the Windows LARGE_INTEGER union. Pack=8 gives the
    /// 8-byte alignment the native side expects.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    public struct _LARGE_INTEGER
    {
        /// <summary>
        /// Whole signed 64-bit value. Negative values are allowed.
        /// </summary>
        public long QuadPart;
    }

    /// <summary>
    /// Unsigned counterpart of _LARGE_INTEGER with the same 8-byte packing.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    public struct _ULARGE_INTEGER
    {
        /// <summary>
        /// Whole unsigned 64-bit value.
        /// </summary>
        public ulong QuadPart;
    }
}
#pragma warning restore 1591
