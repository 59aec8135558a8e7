namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The Guid is IHtmlDialogSubject's IID, and CoClass makes "new subject()" create subjectClass.
    /// </summary>
    [
        ComImport, 
        CoClass(typeof(subjectClass)), 
        Guid("978F95FD-D5C4-49FA-8994-5E2FD1C3692E"), 
        TypeLibType(TypeLibTypeFlags.FCanCreate)
    ]
    public interface subject : IHtmlDialogSubject
    {
    }
}
