/*
 * Declares a dual COM interface for a native toolbar object, with calls that take an insert index,
 * report a bool from Update, and set three integer position values. A failing HRESULT is thrown as
 * an exception.
 */
namespace Interop.DorveVo {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("296EBB4E-0C6A-443C-98AF-93FF5635968C")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHtmlToolbar {
        /// <summary>
        /// DispIds 13, 14, 18 and 20 have gaps, and they must match the native dispatch table for
        /// late-bound callers; vtable calls depend only on declaration order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        void Insert(int index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        void Remove();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        bool Update();
        /// <summary>
        /// Only left, top and width are passed, each by value; the interface takes no height.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        void SetPosition([System.Runtime.InteropServices.In] int lLeft, [System.Runtime.InteropServices.In] int lTop, [System.Runtime.InteropServices.In] int lWidth);
    }
}
