namespace Interop.GenericWindowLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// Event provider class implements the connection point functionality
    /// and provides the event registration methods for the connectable objects.
    internal sealed partial class _IHtmlDialogEvents_EventProvider : _IHtmlDialogEvents_Event, IDisposable
    {
        /// Connection point object which does the source interface event handling.
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// Arraylist which stores the helper classes for multicasting.
        private ArrayList m_aEventSinkHelpers;

        /// Connection point object which does the source interface registration.
        private IConnectionPoint m_ConnectionPoint;

        /// Initializes the private member variables
        private void Init()
        {
            // The container is cast once in the constructor, so this method only looks up the
            // connection point and sets up the sink list.
            // The IID of _IHtmlDialogEvents decides which source interface the
            // connection point lookup asks for.
            Guid iid = new Guid("A7433816-5BD6-4E37-AE45-39CBE9078081");
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
            // Sinks added later are advised on this connection point and are kept in the list so
            // that each cookie can be unadvised.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// Constructor which takes the connectable object
        public _IHtmlDialogEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException unless the object implements
            // IConnectionPointContainer, so a bad argument fails here and not at the first
            // subscription.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// Clean up the allocated eventspace
        public void Dispose()
        {
            // Cleanup runs through the finalizer path, and suppressing finalization afterwards
            // stops it from running a second time when the object is collected.
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
