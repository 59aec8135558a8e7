/*
 * Tests the COM event providers of the interop assemblies against a managed connection point.
 * FakeConnectionPoint acts as both the container and the point: FindConnectionPoint records the
 * IID asked for and returns itself, Advise gives out cookies 1, 2, 3 and so on and keeps the
 * sinks, and Unadvise removes a sink and logs its cookie. The theory test adds a compiled handler
 * to each event, calls every source method on every sink and checks that each event was hit once.
 * It then removes one handler and disposes the provider, counting the unadvised cookies. The
 * second test reaches a provider that has no events by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Xunit;
using Dv = Interop.DorveVo;
using Gw = Interop.GenericWindowLib;

namespace Tests.Interop
{
    /// Managed connection point (and its container): records the IID asked for, the advised sinks
    /// and the unadvised cookies.
    internal sealed class FakeConnectionPoint : IConnectionPointContainer, IConnectionPoint
    {
        public Guid Iid;
        public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
        public readonly List<int> Unadvised = new List<int>();
        /// <summary>
        /// Starts at 0, so the first cookie is 1, which the check after the first removal relies
        /// on.
        /// </summary>
        private int next;

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { Iid = riid; ppCP = this; }
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();
        public void GetConnectionInterface(out Guid pIID) => pIID = Iid;
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = this;
        public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = ++next; Sinks.Add(pdwCookie, pUnkSink); }
        /// <summary>
        /// The assertion fails for an unknown or already removed cookie, so a double unadvise fails
        /// the test.
        /// </summary>
        public void Unadvise(int dwCookie) { Assert.True(Sinks.Remove(dwCookie)); Unadvised.Add(dwCookie); }
        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();
    }

    public class EventProviderTests
    {
        /// Goes through the _Event interface and its ComEventInterface attribute, as the runtime
        /// does for a coclass event.
        [Theory]
        [InlineData(typeof(Dv._IBrilanixHtmlDialogEvents_Event), typeof(Dv._IBrilanixHtmlDialogEvents))]
        [InlineData(typeof(Dv._IHtmlToolbarEvents_Event), typeof(Dv._IHtmlToolbarEvents))]
        [InlineData(typeof(Dv._ILayoutEditorEvents_Event), typeof(Dv._ILayoutEditorEvents))]
        public void Handlers_are_advised_called_through_their_sink_and_unadvised(Type eventInterface, Type source)
        {
            var attr = eventInterface.GetCustomAttribute<ComEventInterfaceAttribute>();
            Assert.Equal(source, attr.SourceInterface);
            var cp = new FakeConnectionPoint();
            // The provider is built with the container as its only constructor argument.
            var provider = Activator.CreateInstance(attr.EventProvider, cp);
            var hits = new List<string>();
            var events = eventInterface.GetEvents();
            var handlers = events.Select(e => Handler(e, hits)).ToArray();
            for (int i = 0; i < events.Length; i++)
                events[i].AddEventHandler(provider, handlers[i]);

            // Adding the handlers asked the container for the source interface's GUID.
            Assert.Equal(source.GUID, cp.Iid);
            // Each handler was advised as its own sink.
            Assert.Equal(events.Length, cp.Sinks.Count);
            // Every sink gets every event call; only its own handler may answer.
            foreach (var sink in cp.Sinks.Values)
                foreach (var m in source.GetMethods())
                    m.Invoke(sink, m.GetParameters().Select(p => Activator.CreateInstance(p.ParameterType)).ToArray());
            // Each event name appears exactly once, so every sink forwarded only its own event.
            Assert.Equal(events.Select(e => e.Name).OrderBy(n => n), hits.OrderBy(n => n));

            // A second sink for the first event keeps the list non-empty, since removing the last
            // sink also releases the connection point, which fails for a managed one.
            events[0].AddEventHandler(provider, Handler(events[0], hits));
            events[0].RemoveEventHandler(provider, handlers[0]);
            // Removing the first handler unadvised cookie 1, the first one given out.
            Assert.Equal(new[] { 1 }, cp.Unadvised);

            ((IDisposable)provider).Dispose();
            Assert.Empty(cp.Sinks);
            // Dispose unadvises the remaining sinks (the other original handlers plus the extra
            // one), which gives one more entry than there are events once cookie 1 is counted.
            Assert.Equal(events.Length + 1, cp.Unadvised.Count);
        }

        /// _IHtmlDialogEvents has no events, so Init and the sink list are reached by reflection.
        [Fact]
        public void HtmlDialog_provider_finds_its_source_interface_and_Dispose_unadvises()
        {
            var cp = new FakeConnectionPoint();
            // The provider type is looked up by name because it is reached only through reflection
            // here.
            var type = typeof(Gw._IHtmlDialogEvents).Assembly.GetType("Interop.GenericWindowLib._IHtmlDialogEvents_EventProvider");
            var provider = Activator.CreateInstance(type, cp);
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // Init asks the container for the connection point, which records the IID checked
            // below.
            type.GetMethod("Init", flags).Invoke(provider, null);
            Assert.Equal(typeof(Gw._IHtmlDialogEvents).GUID, cp.Iid);

            // The sink's constructor is not public, hence the nonPublic flag.
            var sink = (Gw._IHtmlDialogEvents_SinkHelper)Activator.CreateInstance(typeof(Gw._IHtmlDialogEvents_SinkHelper), true);
            // The sink is advised directly and its cookie stored in its own field, as the provider
            // would store it.
            cp.Advise(sink, out sink.m_dwCookie);
            ((ArrayList)type.GetField("m_aEventSinkHelpers", flags).GetValue(provider)).Add(sink);
            ((IDisposable)provider).Dispose();
            // Dispose unadvised the sink by the cookie it held.
            Assert.Equal(new[] { sink.m_dwCookie }, cp.Unadvised);
        }

        /// <summary>
        /// Builds a delegate of the event's exact handler type whose parameters are ignored and
        /// whose body adds the event's name to hits.
        /// </summary>
        private static Delegate Handler(EventInfo e, List<string> hits)
        {
            var args = e.EventHandlerType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
            var add = Expression.Call(Expression.Constant(hits), "Add", null, Expression.Constant(e.Name));
            return Expression.Lambda(e.EventHandlerType, add, args).Compile();
        }
    }
}
