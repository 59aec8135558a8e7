/*
 * Lets code write new HtmlDialog() to create the HtmlDialogClass COM object; the shared Guid gives
 * it IHtmlDialog's IID.
 */
namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [
        ComImport, 
        CoClass(typeof(HtmlDialogClass)), 
        TypeLibType(TypeLibTypeFlags.FCanCreate), 
        Guid("60725C07-571F-4808-9DDA-627AD72BDE3A")
    ]
    public interface HtmlDialog : IHtmlDialog
    {
    }
}
