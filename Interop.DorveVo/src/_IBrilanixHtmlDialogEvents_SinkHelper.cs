/*
 * Acts as the COM event sink that the dialog event provider advises. The COM object calls its six
 * callback methods, and each forwards to its delegate field when that field is set. The provider
 * gives each instance one delegate and the cookie from Advise, so a sink runs only the handler it
 * was created for and quietly ignores the other events.
 */
#pragma warning disable 1591

namespace Interop.DorveVo {

    /// <summary>
    /// FHidden hides the type in type-library browsers. ClassInterfaceType.None exposes the
    /// callbacks only through the implemented events interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IBrilanixHtmlDialogEvents_SinkHelper : _IBrilanixHtmlDialogEvents
    {
        public _IBrilanixHtmlDialogEvents_OnHideBrilanixHtmlDialogEventHandler m_OnHideBrilanixHtmlDialogDelegate;

        public void OnHideBrilanixHtmlDialog()
        {
            // The null check lets a sink created for a different event receive this callback
            // without effect.
            if (m_OnHideBrilanixHtmlDialogDelegate != null) {
                m_OnHideBrilanixHtmlDialogDelegate();
            }
        }

        public _IBrilanixHtmlDialogEvents_OnCloseBrilanixHtmlDialogEventHandler m_OnCloseBrilanixHtmlDialogDelegate;

        public void OnCloseBrilanixHtmlDialog()
        {
            // Every advised sink receives each close event, but only sinks subscribed to close
            // have this field set.
            if (m_OnCloseBrilanixHtmlDialogDelegate != null) {
                m_OnCloseBrilanixHtmlDialogDelegate();
            }
        }

        public _IBrilanixHtmlDialogEvents_OnActivateBrilanixHtmlDialogEventHandler m_OnActivateBrilanixHtmlDialogDelegate;

        public void OnActivateBrilanixHtmlDialog()
        {
            if (m_OnActivateBrilanixHtmlDialogDelegate != null) {
                m_OnActivateBrilanixHtmlDialogDelegate();
            }
        }

        public _IBrilanixHtmlDialogEvents_OnInitDialogBrilanixHtmlDialogEventHandler m_OnInitDialogBrilanixHtmlDialogDelegate;

        public void OnInitDialogBrilanixHtmlDialog()
        {
            if (m_OnInitDialogBrilanixHtmlDialogDelegate != null) {
                m_OnInitDialogBrilanixHtmlDialogDelegate();
            }
        }

        public _IBrilanixHtmlDialogEvents_OnMinimizeBrilanixHtmlDialogEventHandler m_OnMinimizeBrilanixHtmlDialogDelegate;

        public void OnMinimizeBrilanixHtmlDialog()
        {
            if (m_OnMinimizeBrilanixHtmlDialogDelegate != null) {
                m_OnMinimizeBrilanixHtmlDialogDelegate();
            }
        }

        public _IBrilanixHtmlDialogEvents_OnRestoreBrilanixHtmlDialogEventHandler m_OnRestoreBrilanixHtmlDialogDelegate;

        public void OnRestoreBrilanixHtmlDialog()
        {
            // The restore callback follows the same pattern: a sink not created for restore has no
            // delegate here and does nothing.
            if (m_OnRestoreBrilanixHtmlDialogDelegate != null) {
                m_OnRestoreBrilanixHtmlDialogDelegate();
            }
        }

        /// <summary>
        /// Holds the cookie returned by IConnectionPoint.Advise, set by the provider right after
        /// advising and passed to Unadvise on removal. It is 0 until then.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only code in this assembly, such as the event provider, can create sinks.
        /// </summary>
        internal _IBrilanixHtmlDialogEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnHideBrilanixHtmlDialogDelegate = null;
            m_OnCloseBrilanixHtmlDialogDelegate = null;
            m_OnActivateBrilanixHtmlDialogDelegate = null;
            m_OnInitDialogBrilanixHtmlDialogDelegate = null;
            m_OnMinimizeBrilanixHtmlDialogDelegate = null;
            m_OnRestoreBrilanixHtmlDialogDelegate = null;
        }
    }
}

#pragma warning restore 1591
