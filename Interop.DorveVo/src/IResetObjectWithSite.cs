/*
 * Declares a dual, non-extensible COM interface with one parameterless Reset call at DispId 1,
 * whose failing HRESULT is thrown as an exception.
 */
namespace Interop.DorveVo {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("9687A1C7-E8D9-4637-B177-3DDBBD10CB5A")]
    public interface IResetObjectWithSite {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Reset();
    }
}
