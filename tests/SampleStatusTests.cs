/*
 * xUnit tests that drive the status server through its COM-facing types: snapshot and batch
 * enumeration order, updates from the local queue server and from a queue server connected by
 * hand, removing a handler, disposing an event provider, and the routing of each dispId to its own
 * event. The static constructor calls Server.Start once before any test so the coclasses are
 * registered. Provider builds the runtime's event provider for a status object, as the example
 * does, and every handler is added through it.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using SampleStatusServer;
    using SampleStatusServerLib;
    using Xunit;

    public class SampleStatusTests
    {
        static SampleStatusTests()
        {
            Server.Start();
        }

        private static _ISampleStatusSvrEvents_Event Provider(SampleStatusSvr status)
        {
            Type type = typeof(_ISampleStatusSvrEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
            return (_ISampleStatusSvrEvents_Event) Activator.CreateInstance(type, status);
        }

        [Fact]
        public void SnapshotEnumeratesItsBatchesAndTheirSamplesInOrder()
        {
            BatchInfo full = new BatchInfo();
            full.AddSampleInfo(new Sample("S1"));
            full.AddSampleInfo(new Sample("S2"));
            QueueSnapshot snapshot = new QueueSnapshot();
            snapshot.AddBatchInfo(full);
            // The empty second batch still yields its "batch" marker but no names, so the expected
            // list ends with "batch".
            snapshot.AddBatchInfo(new BatchInfo());
            List<string> seen = new List<string>();
            foreach (BatchInfo batch in snapshot)
            {
                seen.Add("batch");
                foreach (Sample sample in batch)
                {
                    seen.Add(sample.Name);
                }
            }
            Assert.Equal(new[] { "batch", "S1", "S2", "batch" }, seen);
        }

        [Fact]
        public void LocalQueueServerIsHeardUntilUnsubscribed()
        {
            SampleStatusSvr status = new SampleStatusSvr();
            List<object> heard = new List<object>();
            Provider(status).QServerStateUpdate += heard.Add;
            status.SubscribeToLocalQSD();
            Server.LocalQServer.Post(9, "ready");
            status.UnsubscribeFromLocalQSD();
            // After unsubscribing, posts no longer reach this status object, so "paused" is never
            // heard even though the handler stays attached.
            Server.LocalQServer.Post(9, "paused");
            Assert.Equal(new object[] { "ready" }, heard);
            // Assert.Same checks that GetLocalQServer hands back the very object held in
            // Server.LocalQServer.
            Assert.Same(Server.LocalQServer, status.GetLocalQServer());
        }

        [Fact]
        public void GivenQueueServerUpdatesReachTheirOwnHandlersOnly()
        {
            QueueServer queue = new QueueServer();
            SampleStatusSvr status = new SampleStatusSvr();
            ISampleStatusSvr2 server = (ISampleStatusSvr2) status;
            _ISampleStatusSvrEvents_Event events = Provider(status);
            List<string> heard = new List<string>();
            _ISampleStatusSvrEvents_DeleteBatchUpdateEventHandler deleted = update => heard.Add("deleted " + update);
            events.InsertBatchUpdate += update => heard.Add("inserted " + update);
            events.DeleteBatchUpdate += deleted;
            // This queue is a fresh QueueServer rather than the local one, so only posts made on
            // it reach status once SubscribeToQSD has run.
            server.ConnectToQSD(queue);
            server.SubscribeToQSD();
            queue.Post(6, "B1");
            queue.Post(4, "B2");
            events.DeleteBatchUpdate -= deleted;
            // With no DeleteBatchUpdate handler left, B3 has nobody to hear it.
            queue.Post(4, "B3");
            server.UnsubscribeFromQSD();
            // B4 is posted after unsubscribing, so even the still-attached InsertBatchUpdate
            // handler misses it.
            queue.Post(6, "B4");
            Assert.Equal(new[] { "inserted B1", "deleted B2" }, heard);
        }

        [Fact]
        public void DisposedProviderHearsNoMore()
        {
            SampleStatusSvr status = new SampleStatusSvr();
            List<object> heard = new List<object>();
            _ISampleStatusSvrEvents_Event events = Provider(status);
            events.QServerStateUpdate += heard.Add;
            status.SubscribeToLocalQSD();
            ((IDisposable) events).Dispose();
            Server.LocalQServer.Post(9, "ready");
            status.UnsubscribeFromLocalQSD();
            Assert.Empty(heard);
        }

        [Fact]
        public void EachEventHearsTheDispIdOfItsOwnSinkMethodOnly()
        {
            SampleStatusSvr status = new SampleStatusSvr();
            _ISampleStatusSvrEvents_Event events = Provider(status);
            Dictionary<string, List<object>> heard = new Dictionary<string, List<object>>();
            foreach (EventInfo each in typeof(_ISampleStatusSvrEvents_Event).GetEvents())
            {
                heard[each.Name] = new List<object>();
                // Each handler is bound to its own list's Add method, so whatever update an event
                // receives lands in the list kept under that event's name.
                each.AddEventHandler(events, Delegate.CreateDelegate(each.EventHandlerType, heard[each.Name], "Add"));
            }
            status.SubscribeToLocalQSD();
            // Posting each dispId with itself as the update makes a misrouted update show up as a
            // wrong number in some list.
            for (int dispId = 1; dispId <= 13; dispId++)
            {
                Server.LocalQServer.Post(dispId, dispId);
            }
            status.UnsubscribeFromLocalQSD();
            foreach (MethodInfo sink in typeof(_ISampleStatusSvrEvents).GetMethods())
            {
                // Sink methods and events are matched by name, so each sink method's list must
                // hold exactly one value, its own DispId.
                Assert.Equal(new object[] { sink.GetCustomAttribute<DispIdAttribute>().Value }, heard[sink.Name]);
            }
        }
    }
}
