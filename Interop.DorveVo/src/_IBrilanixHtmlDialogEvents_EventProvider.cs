/*
 * Lets managed code subscribe to a COM object's six dialog events through the connection-point
 * protocol. The constructor keeps the object as an IConnectionPointContainer, and the first add_
 * call runs Init, which finds the connection point and creates the sink list. Each add_ advises a
 * fresh sink helper that carries one delegate and keeps it with its cookie. Each remove_ finds the
 * first helper holding an equal delegate and unadvises it. When that helper was the last one,
 * remove_ releases the connection point so that the next add_ starts over. Every add_ and remove_
 * locks this instance, so the shared list and connection point change under one lock.
 */
#pragma warning disable 1591

namespace Interop.DorveVo
{

    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class _IBrilanixHtmlDialogEvents_EventProvider : _IBrilanixHtmlDialogEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; Init needs it to locate the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscribed handler across all event kinds. It is null before
        /// the first add_ and becomes null again after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected: add_ checks it to decide whether to run Init, and remove_ sets
        /// it back to null after releasing it.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;


        /// <summary>
        /// Runs only under the lock and only while m_ConnectionPoint is null, so replacing the sink
        /// list with an empty one cannot drop live helpers.
        /// </summary>
        private void Init()
        {
            Guid iid = new Guid("33B0DC82-450E-11E0-AD6F-A84ADFD72085");

            // A failed lookup surfaces as an exception from the COM call. That exception
            // propagates out of add_ before any sink is created, leaving m_ConnectionPoint null.
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
            // The list is created after the lookup succeeds, so a failed lookup leaves the list
            // null as well.
            m_aEventSinkHelpers = new ArrayList(); 
        }

        /// <summary>
        /// Subscribes a handler by advising a new sink on every call. Adding the same delegate
        /// twice yields two sinks and two invocations per event, and each one needs its own remove_
        /// call.
        /// </summary>
        public void add_OnHideBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnHideBrilanixHtmlDialogEventHandler eventHandler)
        {
            // Locking this instance serializes all add_ and remove_ methods, so the lazy Init, the
            // list and the connection point stay consistent. The finally block releases the lock
            // even when Init or Advise throws.
            Monitor.Enter(this);
            try {
                // Connects lazily on the first subscription, or again after the last remove_
                // released the connection point.
                if (m_ConnectionPoint == null) {
                    Init();
                }
                // A new helper starts with every delegate null and cookie 0. Only this event's
                // field is filled, so the other callbacks on this sink do nothing.
                _IBrilanixHtmlDialogEvents_SinkHelper sinkHelper = new _IBrilanixHtmlDialogEvents_SinkHelper();
                int pdwCookie = 0;

                // Advise hands the sink to the COM object and returns the cookie needed to
                // unadvise it later; if Advise throws, the helper is never stored.
                m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnHideBrilanixHtmlDialogDelegate = eventHandler;
                // The helper is stored only after a successful Advise, so every listed helper has
                // a cookie from the connection point.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one handler by removing only the first helper whose hide-event delegate
        /// equals the argument. Delegate equality means the same target and method, not the same
        /// delegate instance.
        /// </summary>
        public void remove_OnHideBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnHideBrilanixHtmlDialogEventHandler eventHandler)
        {
            // Takes the same lock as every add_, so a removal cannot interleave with Init or with
            // a concurrent Advise.
            Monitor.Enter(this);

            try
            {
                // A null list means nothing was added, or everything was already removed, so the
                // call does nothing. A handler that was never added also leaves everything
                // unchanged.
                if (m_aEventSinkHelpers != null)
                {
                    // count is the size before removal. After RemoveAt it is stale, which is why
                    // the loop breaks right away.
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++)
                    {
                        _IBrilanixHtmlDialogEvents_SinkHelper helper = (_IBrilanixHtmlDialogEvents_SinkHelper)m_aEventSinkHelpers[index];

                        // Helpers registered for other events have this field null and are
                        // skipped.
                        if (helper.m_OnHideBrilanixHtmlDialogDelegate != null && helper.m_OnHideBrilanixHtmlDialogDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise with the stored cookie tells the COM object to stop calling
                            // this sink.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Because count was the size before removal, count <= 1 means the list
                            // is now empty. Example: with two handlers, the first removal sees
                            // count 2 and keeps the connection. The second sees count 1, releases
                            // the connection point and nulls both fields, so the next add_ reruns
                            // Init.
                            if (count <= 1)
                            {
                                // Drops the runtime callable wrapper's reference to the connection
                                // point before the field is cleared.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as the hide subscription but stores the handler in the
        /// close-event field. The sink still shares the single connection point with every other
        /// event kind.
        /// </summary>
        public void add_OnCloseBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnCloseBrilanixHtmlDialogEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IBrilanixHtmlDialogEvents_SinkHelper sinkHelper = new _IBrilanixHtmlDialogEvents_SinkHelper();
                int pdwCookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnCloseBrilanixHtmlDialogDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only on the close-event field. The last-helper check counts helpers of all event
        /// kinds, so the connection point is released only when no subscription of any kind
        /// remains.
        /// </summary>
        public void remove_OnCloseBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnCloseBrilanixHtmlDialogEventHandler eventHandler)
        {
            Monitor.Enter(this);

            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++)
                    {
                        _IBrilanixHtmlDialogEvents_SinkHelper helper = (_IBrilanixHtmlDialogEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if (helper.m_OnCloseBrilanixHtmlDialogDelegate != null && helper.m_OnCloseBrilanixHtmlDialogDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to activation with a sink whose only non-null delegate is the activate one.
        /// </summary>
        public void add_OnActivateBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnActivateBrilanixHtmlDialogEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IBrilanixHtmlDialogEvents_SinkHelper sinkHelper = new _IBrilanixHtmlDialogEvents_SinkHelper();
                int pdwCookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnActivateBrilanixHtmlDialogDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first activation sink with an equal delegate; a sink left over from another
        /// event keeps the connection alive.
        /// </summary>
        public void remove_OnActivateBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnActivateBrilanixHtmlDialogEventHandler eventHandler)
        {
            Monitor.Enter(this);

            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++)
                    {
                        _IBrilanixHtmlDialogEvents_SinkHelper helper = (_IBrilanixHtmlDialogEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if (helper.m_OnActivateBrilanixHtmlDialogDelegate != null && helper.m_OnActivateBrilanixHtmlDialogDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to the init-dialog event, running Init first if nothing is connected yet.
        /// </summary>
        public void add_OnInitDialogBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnInitDialogBrilanixHtmlDialogEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IBrilanixHtmlDialogEvents_SinkHelper sinkHelper = new _IBrilanixHtmlDialogEvents_SinkHelper();
                int pdwCookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnInitDialogBrilanixHtmlDialogDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvises the first matching init-dialog sink and disconnects when that sink was the
        /// only one listed.
        /// </summary>
        public void remove_OnInitDialogBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnInitDialogBrilanixHtmlDialogEventHandler eventHandler)
        {
            Monitor.Enter(this);

            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++)
                    {
                        _IBrilanixHtmlDialogEvents_SinkHelper helper = (_IBrilanixHtmlDialogEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if (helper.m_OnInitDialogBrilanixHtmlDialogDelegate != null && helper.m_OnInitDialogBrilanixHtmlDialogDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to minimize with its own sink and cookie, independent of any earlier
        /// subscription of the same handler.
        /// </summary>
        public void add_OnMinimizeBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnMinimizeBrilanixHtmlDialogEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IBrilanixHtmlDialogEvents_SinkHelper sinkHelper = new _IBrilanixHtmlDialogEvents_SinkHelper();
                int pdwCookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnMinimizeBrilanixHtmlDialogDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one minimize sink per call; a handler added twice needs two calls.
        /// </summary>
        public void remove_OnMinimizeBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnMinimizeBrilanixHtmlDialogEventHandler eventHandler)
        {
            Monitor.Enter(this);

            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++)
                    {
                        _IBrilanixHtmlDialogEvents_SinkHelper helper = (_IBrilanixHtmlDialogEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if (helper.m_OnMinimizeBrilanixHtmlDialogDelegate != null && helper.m_OnMinimizeBrilanixHtmlDialogDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to restore with the same lazy-connect and advise-then-store order as the
        /// other add_ methods.
        /// </summary>
        public void add_OnRestoreBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnRestoreBrilanixHtmlDialogEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IBrilanixHtmlDialogEvents_SinkHelper sinkHelper = new _IBrilanixHtmlDialogEvents_SinkHelper();
                int pdwCookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnRestoreBrilanixHtmlDialogDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first restore sink with an equal delegate; an unmatched handler leaves the
        /// list and connection untouched.
        /// </summary>
        public void remove_OnRestoreBrilanixHtmlDialog(_IBrilanixHtmlDialogEvents_OnRestoreBrilanixHtmlDialogEventHandler eventHandler)
        {
            Monitor.Enter(this);

            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++)
                    {
                        _IBrilanixHtmlDialogEvents_SinkHelper helper = (_IBrilanixHtmlDialogEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if (helper.m_OnRestoreBrilanixHtmlDialogDelegate != null && helper.m_OnRestoreBrilanixHtmlDialogDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when the object is not an
        /// IConnectionPointContainer. No COM call is made until the first add_.
        /// </summary>
        public _IBrilanixHtmlDialogEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// After the explicit Finalize call, GC.SuppressFinalize keeps the garbage collector from
        /// finalizing this object again.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore 1591
