/*
 * Declares a dual, non-extensible COM interface for a native configuration object that holds an
 * indexed list of parameter entries. Callers load or update the list from XML strings, read each
 * field of an entry by a ushort index, set, append or remove entries, and get the count. Strings
 * cross as BSTRs and bools as VARIANT_BOOL. No member uses PreserveSig, so a failing HRESULT is
 * thrown as an exception; a false return comes only from a call whose HRESULT succeeded.
 */
namespace Interop.DorveVo {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("16D6C3FA-E7FC-4996-BD29-C58C63B1CE72")]
    public interface IZenbelioConfig {
        /// <summary>
        /// The XML is passed as a BSTR, so an XML document must be serialized to a string first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        bool LoadParameters([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXML);
        /// <summary>
        /// UpdateXML takes XML in and returns a separate string, so callers must keep the returned
        /// value to see the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string UpdateXML([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXML);
        /// <summary>
        /// Indexes are ushort, so at most 65536 distinct entries can be addressed; in unchecked
        /// code, (ushort)70000 wraps to 4464 and reads a different entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetParameterCharacter([System.Runtime.InteropServices.In] ushort uiIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetParameterPropertyName([System.Runtime.InteropServices.In] ushort uiIndex);
        /// <summary>
        /// Start position and field width are read as short but written as ushort by SetParameter
        /// and AppendParameter, so copying a read value back needs a cast; in unchecked code, -1
        /// becomes 65535. The end position is short on both sides and copies across unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        short GetParameterStartPos([System.Runtime.InteropServices.In] ushort uiIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        short GetParameterEndPos([System.Runtime.InteropServices.In] ushort uiIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        short GetParameterFieldWidth([System.Runtime.InteropServices.In] ushort uiIndex);
        /// <summary>
        /// The fill character comes back as a BSTR string, not as a char, and it is passed back in
        /// the same form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetParameterFillChar([System.Runtime.InteropServices.In] ushort uiIndex);
        /// <summary>
        /// SetParameter takes the same field order as AppendParameter plus a leading index, so the
        /// two calls can share argument-building code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        bool SetParameter([System.Runtime.InteropServices.In] ushort uiIndex, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCharacter, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPropertyName, [System.Runtime.InteropServices.In] ushort uiStartPos, [System.Runtime.InteropServices.In] short iEndPos, [System.Runtime.InteropServices.In] ushort uiFieldWidth, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFillChar);
        /// <summary>
        /// Any indexes the caller keeps stay valid only as long as the list is not changed, because
        /// the count is reported by the native object and managed code holds no copy of it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        bool AppendParameter([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCharacter, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPropertyName, [System.Runtime.InteropServices.In] ushort uiStartPos, [System.Runtime.InteropServices.In] short iEndPos, [System.Runtime.InteropServices.In] ushort uiFieldWidth, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFillChar);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        bool RemoveParameter([System.Runtime.InteropServices.In] ushort uiIndex);
        /// <summary>
        /// The count is a uint while indexes are ushort; looping to count - 1 with count 0 yields
        /// uint.MaxValue, which casts to 65535 in unchecked code, so test for zero before the loop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        uint ParameterCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetString();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetHTML();
        /// <summary>
        /// Both the property name and the value are BSTR strings, so non-string values must be
        /// converted to text before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        void SetStudyPropertyValue([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrStudyPropertyName, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrValue);
    }
}
