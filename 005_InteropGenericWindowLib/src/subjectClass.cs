namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The CLSID matches the Guid on subject, so "new subject()" creates this class through the
    /// CoClass attribute.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("4FDFB76D-6BC9-4BAF-BB9F-2FAD504674B7")]
    [ComImport]
    public class subjectClass : IHtmlDialogSubject, subject
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddObserver([In, MarshalAs(UnmanagedType.Interface)] ref HtmlDialog pObserver);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteObserver([In, MarshalAs(UnmanagedType.Interface)] ref HtmlDialog pObserver);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteObservers();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ContainsObserver([In, MarshalAs(UnmanagedType.Interface)] ref HtmlDialog pObserver);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int CountObservers();
    }
}
