/*
 * Completes the Brilanix dialog event provider. Its six interface events forward each handler to
 * the provider's add_ and remove_ methods. Finalize, holding a lock on the provider, unadvises the
 * stored sink cookies and then releases the connection point. Warning 465 is off for this file
 * because this Finalize is a plain public method that hides Object.Finalize, so it runs only when
 * called.
 */
#pragma warning disable 465

namespace Interop.DorveVo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _IBrilanixHtmlDialogEvents_EventProvider
    {
        /// <summary>
        /// The explicit implementation keeps the event off the provider's own public members; +=
        /// through the interface lands here and passes the handler on unchanged.
        /// </summary>
        event _IBrilanixHtmlDialogEvents_OnHideBrilanixHtmlDialogEventHandler _IBrilanixHtmlDialogEvents_Event.OnHideBrilanixHtmlDialog
        {
            add { add_OnHideBrilanixHtmlDialog(value); }
            remove { remove_OnHideBrilanixHtmlDialog(value); }
        }

        event _IBrilanixHtmlDialogEvents_OnCloseBrilanixHtmlDialogEventHandler _IBrilanixHtmlDialogEvents_Event.OnCloseBrilanixHtmlDialog
        {
            add { add_OnCloseBrilanixHtmlDialog(value); }
            remove { remove_OnCloseBrilanixHtmlDialog(value); }
        }

        event _IBrilanixHtmlDialogEvents_OnActivateBrilanixHtmlDialogEventHandler _IBrilanixHtmlDialogEvents_Event.OnActivateBrilanixHtmlDialog
        {
            add { add_OnActivateBrilanixHtmlDialog(value); }
            remove { remove_OnActivateBrilanixHtmlDialog(value); }
        }

        event _IBrilanixHtmlDialogEvents_OnInitDialogBrilanixHtmlDialogEventHandler _IBrilanixHtmlDialogEvents_Event.OnInitDialogBrilanixHtmlDialog
        {
            add { add_OnInitDialogBrilanixHtmlDialog(value); }
            remove { remove_OnInitDialogBrilanixHtmlDialog(value); }
        }

        event _IBrilanixHtmlDialogEvents_OnMinimizeBrilanixHtmlDialogEventHandler _IBrilanixHtmlDialogEvents_Event.OnMinimizeBrilanixHtmlDialog
        {
            add { add_OnMinimizeBrilanixHtmlDialog(value); }
            remove { remove_OnMinimizeBrilanixHtmlDialog(value); }
        }

        event _IBrilanixHtmlDialogEvents_OnRestoreBrilanixHtmlDialogEventHandler _IBrilanixHtmlDialogEvents_Event.OnRestoreBrilanixHtmlDialog
        {
            add { add_OnRestoreBrilanixHtmlDialog(value); }
            remove { remove_OnRestoreBrilanixHtmlDialog(value); }
        }

        /// <summary>
        /// Unadvises every sink and releases the connection point; called by Dispose.
        /// </summary>
        public void Finalize()
        {
            // Locking the provider keeps any code that locks the same object from running while
            // the sinks are unadvised.
            Monitor.Enter(this);
            try
            {
                // With no connection point there is nothing to undo; this return still passes
                // through finally, which releases the lock.
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    _IBrilanixHtmlDialogEvents_SinkHelper helper = (_IBrilanixHtmlDialogEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Each helper's cookie names the advise it made; an exception here ends the
                    // teardown without reaching the caller.
                    m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
