/*
 * Acts as the COM sink for toolbar events, forwarding each of its three callbacks to its delegate
 * when set. The event provider sets one delegate per instance along with the Advise cookie, so
 * other events arriving at the sink are ignored.
 */
#pragma warning disable 1591

namespace Interop.DorveVo {

    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IHtmlToolbarEvents_SinkHelper : _IHtmlToolbarEvents
    {
        public _IHtmlToolbarEvents_VisibilityChangedEventHandler m_VisibilityChangedDelegate;

        /// <summary>
        /// The only callback with an argument: the bool from the COM object is passed straight to
        /// the handler.
        /// </summary>
        public void VisibilityChanged(bool bVisible)
        {
            if (m_VisibilityChangedDelegate != null) {
                m_VisibilityChangedDelegate(bVisible);
            }
        }

        public _IHtmlToolbarEvents_OnMoveEventHandler m_OnMoveDelegate;

        public void OnMove()
        {
            // Without the null check, a sink created for visibility or relocate would fail on
            // every move event.
            if (m_OnMoveDelegate != null) {
                m_OnMoveDelegate();
            }
        }

        public _IHtmlToolbarEvents_OnRelocateEventHandler m_OnRelocateDelegate;

        public void OnRelocate()
        {
            if (m_OnRelocateDelegate != null) {
                m_OnRelocateDelegate();
            }
        }

        /// <summary>
        /// Holds the Advise cookie stored by the provider. Unadvise on removal uses it, so it must
        /// stay unchanged while the sink is listed.
        /// </summary>
        public int m_dwCookie;

        internal _IHtmlToolbarEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_VisibilityChangedDelegate = null;
            m_OnMoveDelegate = null;
            m_OnRelocateDelegate = null;
        }
    }
}

#pragma warning restore 1591
