/*
 * Lays out a handle record: a 4-byte fContext followed by a 4-byte union, 8 bytes in all under
 * Pack=4.
 */
namespace Interop.GenericWindowLib
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [
        StructLayout(LayoutKind.Sequential, Pack=4)
    ]
    public struct _RemotableHandle
    {
        public int fContext;
        public __MIDL_IWinTypes_0009 u;
    }

    [
        StructLayout(LayoutKind.Explicit, Pack=4)
    ]
    public struct __MIDL_IWinTypes_0009
    {
        /// <summary>
        /// Both fields sit at offset 0, so writing one overwrites the other.
        /// </summary>
        [FieldOffset(0)] public int hInproc;
        [FieldOffset(0)] public int hRemote;
    }
}
