/*
 * Lets managed code subscribe to a COM toolbar's three events through the connection-point
 * protocol. The provider is constructed around the COM object, connects on the first add_, advises
 * one sink helper per handler and keeps each helper with its cookie. Removing a handler unadvises
 * the first matching sink, and removing the last sink releases the connection point. Add and
 * remove calls lock this instance while they touch the shared list and connection point.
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

    internal sealed partial class _IHtmlToolbarEvents_EventProvider : _IHtmlToolbarEvents_Event, IDisposable
    {
        /// <summary>
        /// Set by the constructor and used only by Init to look up the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the sinks for all three toolbar events together, one per subscribed handler. It is
        /// null whenever no connection is held.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Shared by every toolbar subscription; null means the next add_ must run Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only under the lock when no connection point is held.
        /// </summary>
        private void Init()
        {
            Guid iid = new Guid("96E0CED1-A956-4304-BFE7-C4E2FB541261");

            // The connection point is looked up by the events interface identifier above.
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);

            // Created only after a successful lookup, so the list exists exactly when a connection
            // point is held.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes a visibility handler with a new sink and cookie; repeated adds of the same
        /// handler create separate sinks.
        /// </summary>
        public void add_VisibilityChanged(_IHtmlToolbarEvents_VisibilityChangedEventHandler eventHandler)
        {
            // The lock covers the lazy Init as well, so two threads adding at once cannot both
            // connect.
            Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IHtmlToolbarEvents_SinkHelper sinkHelper = new _IHtmlToolbarEvents_SinkHelper();
                int pdwCookie = 0;

                // If Advise throws, the finally block releases the lock and the unstored helper is
                // simply discarded.
                m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_VisibilityChangedDelegate = eventHandler;
                // Each stored helper pairs one handler with the cookie that removes it.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink whose visibility delegate equals the argument by delegate
        /// equality.
        /// </summary>
        public void remove_VisibilityChanged(_IHtmlToolbarEvents_VisibilityChangedEventHandler eventHandler)
        {
            Monitor.Enter(this);

            try
            {
                // The call does nothing when no subscription exists.
                if (m_aEventSinkHelpers != null)
                {
                    // This is the pre-removal size; the loop ends with break right after RemoveAt,
                    // so the stale value is never used for indexing.
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++)
                    {
                        _IHtmlToolbarEvents_SinkHelper helper = (_IHtmlToolbarEvents_SinkHelper)m_aEventSinkHelpers[index];

                        // Sinks for OnMove or OnRelocate have this field null and are skipped.
                        if (helper.m_VisibilityChangedDelegate != null && helper.m_VisibilityChangedDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // A count of 1 before removal means the list is now empty. Example:
                            // after one visibility add and one OnMove add, removing the visibility
                            // handler sees count 2 and stays connected.
                            if (count <= 1)
                            {
                                // Releases the wrapper's reference; the fields are cleared next so
                                // the following add_ reconnects.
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
        /// Subscribes an OnMove handler with a sink whose other delegates stay null.
        /// </summary>
        public void add_OnMove(_IHtmlToolbarEvents_OnMoveEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IHtmlToolbarEvents_SinkHelper sinkHelper = new _IHtmlToolbarEvents_SinkHelper();
                int pdwCookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnMoveDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only on the OnMove field and disconnects when the removed sink was the last of
        /// any kind.
        /// </summary>
        public void remove_OnMove(_IHtmlToolbarEvents_OnMoveEventHandler eventHandler)
        {
            Monitor.Enter(this);

            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++)
                    {
                        _IHtmlToolbarEvents_SinkHelper helper = (_IHtmlToolbarEvents_SinkHelper)m_aEventSinkHelpers[index];

                        // A sink created for another toolbar event never matches here.
                        if (helper.m_OnMoveDelegate != null && helper.m_OnMoveDelegate.Equals(eventHandler))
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
        /// Subscribes an OnRelocate handler, connecting first if needed.
        /// </summary>
        public void add_OnRelocate(_IHtmlToolbarEvents_OnRelocateEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IHtmlToolbarEvents_SinkHelper sinkHelper = new _IHtmlToolbarEvents_SinkHelper();
                int pdwCookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnRelocateDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one OnRelocate sink per call; a never-added handler changes nothing.
        /// </summary>
        public void remove_OnRelocate(_IHtmlToolbarEvents_OnRelocateEventHandler eventHandler)
        {
            Monitor.Enter(this);

            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++)
                    {
                        _IHtmlToolbarEvents_SinkHelper helper = (_IHtmlToolbarEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if (helper.m_OnRelocateDelegate != null && helper.m_OnRelocateDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The check counts every remaining sink, not just relocate sinks,
                            // before releasing the connection.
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
        /// The cast fails immediately for an object that is not a connection-point container. The
        /// COM object is not contacted until an add_.
        /// </summary>
        public _IHtmlToolbarEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// After the explicit Finalize call, the finalizer is suppressed so it does not run a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore 1591
