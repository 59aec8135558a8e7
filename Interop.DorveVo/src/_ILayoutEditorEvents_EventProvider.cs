/*
 * Lets managed code subscribe to a layout editor's single position-change event over a COM
 * connection point. The first add_ locates the connection point, and each handler then gets its
 * own advised sink and cookie. Removing a handler unadvises its sink and releases the connection
 * point once no sinks remain. Add and remove hold a lock on this instance throughout.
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

    internal sealed partial class _ILayoutEditorEvents_EventProvider : _ILayoutEditorEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only under the lock while disconnected; it finds the connection point for the
        /// layout events interface and starts an empty sink list.
        /// </summary>
        private void Init()
        {
            Guid iid = new Guid("B725EEA8-B150-46D1-9771-9F06C8D89135");

            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList(); 
        }

        /// <summary>
        /// Each call advises another sink, so a handler added twice is invoked twice per position
        /// change.
        /// </summary>
        public void add_OnPositionChange(_ILayoutEditorEvents_OnPositionChangeEventHandler eventHandler)
        {
            Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _ILayoutEditorEvents_SinkHelper sinkHelper = new _ILayoutEditorEvents_SinkHelper();
                int pdwCookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_OnPositionChangeDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvises the first sink with an equal delegate. A handler that is not found, or a list
        /// that is null, leaves everything unchanged.
        /// </summary>
        public void remove_OnPositionChange(_ILayoutEditorEvents_OnPositionChangeEventHandler eventHandler)
        {
            Monitor.Enter(this);

            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++)
                    {
                        _ILayoutEditorEvents_SinkHelper helper = (_ILayoutEditorEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if (helper.m_OnPositionChangeDelegate != null && helper.m_OnPositionChangeDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: with a single subscription, count is 1, so the connection
                            // point is released and both fields are nulled; a later add_
                            // reconnects through Init.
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
        /// Stores the container without calling it; an object that is not a connection-point
        /// container fails the cast here.
        /// </summary>
        public _ILayoutEditorEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Calls Finalize explicitly, then suppresses the garbage collector's own finalization of
        /// this object.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore 1591
