/*
 * Fills a batch with one sample per command-line argument, wraps it in a queue snapshot and prints
 * each sample name by walking both enumerators, then subscribes a status server to the local queue
 * server, attaches a QServerStateUpdate handler through the event provider and posts one update
 * for it to print.
 */
namespace Example
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using SampleStatusServer;
    using SampleStatusServerLib;

    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Start has to run before the first coclass is created here, since it registers the
            // factories those objects come from.
            Server.Start();
            BatchInfo batch = new BatchInfo();
            foreach (string name in args)
            {
                batch.AddSampleInfo(new Sample(name));
            }
            QueueSnapshot snapshot = new QueueSnapshot();
            snapshot.AddBatchInfo(batch);
            foreach (BatchInfo each in snapshot)
            {
                foreach (Sample sample in each)
                {
                    Console.WriteLine(sample.Name);
                }
            }

            SampleStatusSvr status = new SampleStatusSvr();
            status.SubscribeToLocalQSD();
            // Mono cannot add a handler to a COM event: take the event provider as the .NET runtime does.
            ComEventInterfaceAttribute events = typeof(_ISampleStatusSvrEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
            _ISampleStatusSvrEvents_Event provider = (_ISampleStatusSvrEvents_Event) Activator.CreateInstance(events.EventProvider, status);
            provider.QServerStateUpdate += update => Console.WriteLine("QServerStateUpdate: " + update);
            Server.LocalQServer.Post(9, QSERVER_STATUS.QS_READY);
            status.UnsubscribeFromLocalQSD();
        }
    }
}
