namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The Guid here is the CLSID of subjectClass, so "new subject()" creates the native object.
    /// </summary>
    [
        ComImport, 
        CoClass(typeof(subjectClass)), 
        Guid("4FDFB76D-6BC9-4BAF-BB9F-2FAD504674B7"), 
        TypeLibType(TypeLibTypeFlags.FCanCreate)
    ]
    public interface subject : IHtmlDialogSubject
    {
    }
}
