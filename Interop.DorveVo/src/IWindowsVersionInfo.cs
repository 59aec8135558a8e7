/*
 * Declares a dual COM interface exposing read-only operating system version fields as properties
 * at DispIds 1 to 9. No setter is declared, so managed callers can only read these values. Numeric
 * fields come back as int, short or byte and one field as a BSTR string; a failing HRESULT on any
 * getter is thrown as an exception.
 */
namespace Interop.DorveVo {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("EF8535E4-EA44-4A58-8FA5-46DD0A7D97E5")]
    public interface IWindowsVersionInfo {
        /// <summary>
        /// Each property carries its DispId on both the property and its getter, and the two must
        /// stay equal for late-bound reads to reach the right member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int majorVersion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }
        [System.Runtime.InteropServices.DispId(2)]
        int minorVersion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }
        [System.Runtime.InteropServices.DispId(3)]
        int buildNumber {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }
        [System.Runtime.InteropServices.DispId(4)]
        int platformId {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
        }
        /// <summary>
        /// The BSTR is converted to a managed string on each read, so repeated reads cross the
        /// interop boundary every time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        string csdVersion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        [System.Runtime.InteropServices.DispId(6)]
        short servicePackMajor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            get;
        }
        [System.Runtime.InteropServices.DispId(7)]
        short servicePackMinor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
        }
        /// <summary>
        /// Declared as a signed short, so a native value with bit 15 set reads negative, for
        /// example 0x8000 reads as -32768; cast to ushort before testing bits.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        short suiteMask {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            get;
        }
        /// <summary>
        /// A byte holds 0 to 255, so no sign handling is needed for this value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        byte productType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            get;
        }
    }
}
