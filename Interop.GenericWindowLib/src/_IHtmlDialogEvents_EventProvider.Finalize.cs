/*
 * Adds to the HTML dialog event provider a Finalize that, holding a lock on the provider,
 * unadvises the stored sink cookies and releases the connection point. It declares no event
 * accessors. Warning 465 is off because this Finalize hides Object.Finalize instead of overriding
 * it.
 */
#pragma warning disable 465

namespace Interop.GenericWindowLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _IHtmlDialogEvents_EventProvider
    {
        /// Unadvises every sink and releases the connection point; called by Dispose.
        public void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    // Returning here still releases the lock in finally.
                    return;
                }
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    _IHtmlDialogEvents_SinkHelper helper = (_IHtmlDialogEvents_SinkHelper)m_aEventSinkHelpers[index];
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
