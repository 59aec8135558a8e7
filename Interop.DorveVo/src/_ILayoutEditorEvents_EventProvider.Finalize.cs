/*
 * Supplies the layout editor event provider's single OnPositionChange event, forwarding handlers
 * to the matching add_ and remove_ methods. It also adds a Finalize that unadvises the stored
 * sinks and releases the connection point while holding the provider's lock. Warning 465 is off
 * because of the Finalize name.
 */
#pragma warning disable 465

namespace Interop.DorveVo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _ILayoutEditorEvents_EventProvider
    {
        event _ILayoutEditorEvents_OnPositionChangeEventHandler _ILayoutEditorEvents_Event.OnPositionChange
        {
            add { add_OnPositionChange(value); }
            remove { remove_OnPositionChange(value); }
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
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    _ILayoutEditorEvents_SinkHelper helper = (_ILayoutEditorEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // An empty sink list skips this loop, but the connection point is still
                    // released.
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
