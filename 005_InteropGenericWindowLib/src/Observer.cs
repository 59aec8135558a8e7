namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The Guid here is the CLSID of ObserverClass, so "new Observer()" creates the native object.
    /// </summary>
    [
        ComImport, 
        TypeLibType(TypeLibTypeFlags.FCanCreate), 
        Guid("08B7AD8C-9450-4CF0-9EC3-C6B631A354C0"), 
        CoClass(typeof(ObserverClass))
    ]
    public interface Observer : IObserver
    {
    }
}
