/*
 * Gives the toolbar event provider its three interface events, each forwarding handlers to the
 * matching add_ or remove_ method. It also adds a Finalize that, under a lock on the provider,
 * unadvises the stored sink cookies and releases the connection point. Warning 465 is off because
 * Finalize is a plain method that hides Object.Finalize.
 */
#pragma warning disable 465

namespace Interop.DorveVo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _IHtmlToolbarEvents_EventProvider
    {
        event _IHtmlToolbarEvents_VisibilityChangedEventHandler _IHtmlToolbarEvents_Event.VisibilityChanged
        {
            add { add_VisibilityChanged(value); }
            remove { remove_VisibilityChanged(value); }
        }

        event _IHtmlToolbarEvents_OnMoveEventHandler _IHtmlToolbarEvents_Event.OnMove
        {
            add { add_OnMove(value); }
            remove { remove_OnMove(value); }
        }

        event _IHtmlToolbarEvents_OnRelocateEventHandler _IHtmlToolbarEvents_Event.OnRelocate
        {
            add { add_OnRelocate(value); }
            remove { remove_OnRelocate(value); }
        }

        /// <summary>
        /// Unadvises every sink and releases the connection point; called by Dispose.
        /// </summary>
        public void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                // The count is read once; for an empty list the loop runs zero times and the
                // release still follows.
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    _IHtmlToolbarEvents_SinkHelper helper = (_IHtmlToolbarEvents_SinkHelper)m_aEventSinkHelpers[index];
                    m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                }
                // Lowers the runtime wrapper's reference count on the connection point; an error
                // here is swallowed by the empty catch.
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
