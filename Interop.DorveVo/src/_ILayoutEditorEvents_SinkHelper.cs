/*
 * Acts as the COM sink the layout event provider advises, forwarding position changes to its
 * delegate and keeping the cookie used to unadvise it.
 */
#pragma warning disable 1591

namespace Interop.DorveVo {

    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ILayoutEditorEvents_SinkHelper : _ILayoutEditorEvents
    {
        public _ILayoutEditorEvents_OnPositionChangeEventHandler m_OnPositionChangeDelegate;

        /// <summary>
        /// Does nothing when no delegate is set, so a sink without a handler ignores the event.
        /// </summary>
        public void OnPositionChange()
        {
            if (m_OnPositionChangeDelegate != null) {
                m_OnPositionChangeDelegate();
            }
        }

        public int m_dwCookie;

        internal _ILayoutEditorEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnPositionChangeDelegate = null;
        }
    }
}

#pragma warning restore 1591
