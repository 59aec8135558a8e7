/*
 * Binds the Observer interface to a creatable COM class. All of its methods are extern
 * InternalCall, so the runtime forwards each call to the native object and no managed state is
 * kept.
 */
namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The CoClass attribute on Observer lets "new Observer()" create this class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("08B7AD8C-9450-4CF0-9EC3-C6B631A354C0")]
    [ComImport]
    public class ObserverClass : IObserver, Observer
    {
        /// <summary>
        /// There are no DispIds here because IObserver has no IDispatch. These methods must keep
        /// IObserver's order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUpdateCallback([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispatch);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveUpdateCallback();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void update([In, MarshalAs(UnmanagedType.BStr)] string obj);
    }
}
