namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The Guid is IObserver's IID, and CoClass makes "new Observer()" create ObserverClass.
    /// </summary>
    [
        ComImport, 
        TypeLibType(TypeLibTypeFlags.FCanCreate), 
        Guid("5AF9A2BA-2561-4FF4-BB2E-AD8B6AF8470E"), 
        CoClass(typeof(ObserverClass))
    ]
    public interface Observer : IObserver
    {
    }
}
