/*
 * Binds the subject interface to a creatable COM class. Every member is an extern InternalCall, so
 * the observer list lives inside the native object and each call passes straight through.
 */
namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The CoClass attribute on subject lets "new subject()" create this class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("4FDFB76D-6BC9-4BAF-BB9F-2FAD504674B7")]
    [ComImport]
    public class subjectClass : IHtmlDialogSubject, subject
    {
        /// <summary>
        /// Observers are passed by ref as HtmlDialog pointers, not IObserver, so the dialog object
        /// itself is what gets registered.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddObserver([In, MarshalAs(UnmanagedType.Interface)] ref HtmlDialog pObserver);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteObserver([In, MarshalAs(UnmanagedType.Interface)] ref HtmlDialog pObserver);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteObservers();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ContainsObserver([In, MarshalAs(UnmanagedType.Interface)] ref HtmlDialog pObserver);

        /// <summary>
        /// CountObservers and ContainsObserver read the native list on each call, and nothing is
        /// cached on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int CountObservers();
    }
}
