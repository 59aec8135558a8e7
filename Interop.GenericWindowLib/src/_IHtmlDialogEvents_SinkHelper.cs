namespace Interop.GenericWindowLib
{
    using System.Runtime.InteropServices;

    /// Sink helper is a sealed implementation class that implements each of the source interface methods
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IHtmlDialogEvents_SinkHelper : _IHtmlDialogEvents
    {
        /// The counter variable which holds the cookie for the connection.
        public int m_dwCookie;

        /// The default constructor
        internal _IHtmlDialogEvents_SinkHelper()
        {
            // Zero means no connection has been made yet; a cookie handed back by the connection
            // point replaces it once this sink is advised.
            m_dwCookie = 0;
        }
    }
}
