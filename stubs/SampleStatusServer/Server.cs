// Stand-in for the acquisition software's sample status server and its queue servers, which these machines
// lack: it registers the library's coclasses with the ole32 stand-in and serves them from the classes below.
namespace SampleStatusServer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices.CustomMarshalers;
    using SampleStatusServerLib;

    public static class Server
    {
        public static readonly QueueServer LocalQServer = new QueueServer();

        [DllImport("ole32.dll")]
        private static extern int CoRegisterClassObject([MarshalAs(UnmanagedType.LPStruct)] Guid clsid, [MarshalAs(UnmanagedType.IUnknown)] object factory, RegistrationClassContext context, RegistrationConnectionType flags, out int cookie);

        public static void Start()
        {
            // Mono takes the CustomMarshalers stand-in before its own once the stand-in is loaded.
            GC.KeepAlive(typeof(EnumeratorToEnumVariantMarshaler));
            Register(typeof(BatchInfoClass), () => new Batch());
            Register(typeof(QueueSnapshotClass), () => new Snapshot());
            Register(typeof(SampleStatusSvrClass), () => new StatusServer());
        }

        private static void Register(Type coclass, Func<object> create)
        {
            Marshal.ThrowExceptionForHR(CoRegisterClassObject(coclass.GUID, new ClassFactory(create), RegistrationClassContext.LocalServer, RegistrationConnectionType.MultipleUse, out int cookie));
        }
    }

    // Only CreateInstance is called: LockServer, the next slot, is left out.
    [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IClassFactory
    {
        void CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object outer, ref Guid iid, out IntPtr instance);
    }

    internal sealed class ClassFactory : IClassFactory
    {
        private readonly Func<object> create;

        public ClassFactory(Func<object> create)
        {
            this.create = create;
        }

        /// <summary>
        /// The outer argument is ignored, so an aggregation request still gets a plain instance,
        /// where a COM class factory that does not support aggregation returns
        /// CLASS_E_NOAGGREGATION.
        /// </summary>
        public void CreateInstance(object outer, ref Guid iid, out IntPtr instance)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(create());
            int result = Marshal.QueryInterface(unknown, ref iid, out instance);
            Marshal.Release(unknown);
            Marshal.ThrowExceptionForHR(result);
        }
    }

    public class Sample : SampleInfo
    {
        public Sample(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class Batch : BatchInfo
    {
        private readonly List<SampleInfo> samples = new List<SampleInfo>();

        public void AddSampleInfo(SampleInfo pSampleInfo) => samples.Add(pSampleInfo);

        public IEnumerator GetEnumerator() => samples.GetEnumerator();
    }

    public class Snapshot : IQueueSnapshot
    {
        private readonly List<BatchInfo> batches = new List<BatchInfo>();

        public void AddBatchInfo(BatchInfo pBatchInfo) => batches.Add(pBatchInfo);

        public IEnumerator GetEnumerator() => batches.GetEnumerator();
    }

    public class QueueServer
    {
        internal readonly List<StatusServer> Subscribers = new List<StatusServer>();

        public void Post(int dispId, object update)
        {
            foreach (StatusServer subscriber in Subscribers.ToArray())
            {
                subscriber.Deliver(dispId, update);
            }
        }
    }

    public class StatusServer : ISampleStatusSvr, ISampleStatusSvr2, IConnectionPointContainer, IConnectionPoint
    {
        private static readonly Dictionary<int, MethodInfo> events = typeof(_ISampleStatusSvrEvents).GetMethods()
            .ToDictionary(method => method.GetCustomAttribute<DispIdAttribute>().Value);
        private readonly Dictionary<int, _ISampleStatusSvrEvents> sinks = new Dictionary<int, _ISampleStatusSvrEvents>();
        private int lastCookie;
        private QueueServer connected;

        public void SubscribeToLocalQSD() => Server.LocalQServer.Subscribers.Add(this);

        public void UnsubscribeFromLocalQSD() => Server.LocalQServer.Subscribers.Remove(this);

        public object GetLocalQServer() => Server.LocalQServer;

        public void ConnectToQSD(object pIUnkQSD) => connected = (QueueServer) pIUnkQSD;

        public void DisconnectFromQSD() => connected = null;

        public void SubscribeToQSD() => connected.Subscribers.Add(this);

        public void UnsubscribeFromQSD() => connected.Subscribers.Remove(this);

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == typeof(_ISampleStatusSvrEvents).GUID ? this : throw new COMException("CONNECT_E_NOCONNECTION", unchecked((int) 0x80040200));
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            // A sink lacking the events interface makes this cast throw InvalidCastException,
            // where a COM connection point's Advise returns CONNECT_E_CANNOTCONNECT.
            sinks.Add(pdwCookie, (_ISampleStatusSvrEvents) pUnkSink);
        }

        /// <summary>
        /// An unknown cookie is dropped silently here, where a COM connection point's Unadvise
        /// fails with CONNECT_E_NOCONNECTION.
        /// </summary>
        public void Unadvise(int dwCookie) => sinks.Remove(dwCookie);

        internal void Deliver(int dispId, object update)
        {
            foreach (_ISampleStatusSvrEvents sink in sinks.Values.ToArray())
            {
                events[dispId].Invoke(sink, new[] { update });
            }
        }

        /// <summary>
        /// These four throw NotImplementedException, where a COM connection point container and
        /// connection point return an enumerator, the event interface's IID or the owning
        /// container.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        public void GetConnectionInterface(out Guid pIID) => throw new NotImplementedException();

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotImplementedException();

        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
    }
}
