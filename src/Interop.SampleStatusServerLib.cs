/*
 * Declares managed views of a sample status server's COM types, so C# can create its objects, call
 * them and receive its callbacks. Interfaces with a CoClass attribute let `new BatchInfo()`, `new
 * QueueSnapshot()` and `new SampleStatusSvr()` start the matching COM class, and every extern
 * method is forwarded by the runtime to that object. BatchInfo takes SampleInfo objects and
 * QueueSnapshot takes BatchInfo objects, and both can be enumerated with foreach. The enums give
 * the numeric codes for batch, sample, server, mode, command and data-type values. Events flow
 * back as follows: adding a handler makes the runtime create the event provider, which advises
 * itself on the server's connection point and forwards each dispinterface call, by DispId, to the
 * stored handlers.
 */
namespace SampleStatusServerLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// Values run from 0 to 7, and B_STATUS_UNDEF is 0, so default(BATCH_STATUS) or a zeroed field
    /// reads as undefined; unlike the other status enums there is no MAX member to range-check
    /// against.
    /// </summary>
    [Guid("BE7204E0-2ACB-11D5-8AB6-00C04F1961F5")]
    public enum BATCH_STATUS
    {
        B_ACQ_ERROR = 7,
        B_ACQUIRED = 6,
        B_CURRENT = 5,
        B_REJECTED = 3,
        B_STATUS_UNDEF = 0,
        B_VALIDATING = 2,
        B_WAITING = 4,
        B_WAITING_VALIDATION = 1
    }

    /// <summary>
    /// Shares its GUID with IBatchInfo, which is the usual pattern for a coclass interface, so `new
    /// BatchInfo()` activates BatchInfoClass through COM and returns that object typed as this
    /// interface.
    /// </summary>
    [ComImport, Guid("06E044F2-2A96-11D5-8AB6-00C04F1961F5"), CoClass(typeof(BatchInfoClass))]
    public interface BatchInfo : IBatchInfo
    {
    }

    /// <summary>
    /// ClassInterface None means no class interface is generated, so callers reach the object only
    /// through the interfaces listed; FCanCreate marks the class as creatable.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("06E044F3-2A96-11D5-8AB6-00C04F1961F5")]
    public class BatchInfoClass : IBatchInfo, BatchInfo, IEnumerable
    {
        /// <summary>
        /// The runtime supplies the body of each InternalCall extern and forwards the call to the
        /// COM object; DispId 10 must stay equal to the one on IBatchInfo.AddSampleInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void AddSampleInfo([MarshalAs(UnmanagedType.Interface)] SampleInfo pSampleInfo);
        /// <summary>
        /// DispId -4 is the standard id for a new-enumerator member, and the custom marshaler wraps
        /// the IEnumVARIANT it returns as an IEnumerator, so foreach yields each element as an
        /// object that the caller must cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// FDual and FDispatchable mark a dual, dispatchable interface, so calls may go either through the
    /// vtable or by DispId.
    /// </summary>
    [ComImport, Guid("06E044F2-2A96-11D5-8AB6-00C04F1961F5"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBatchInfo : IEnumerable
    {
        /// <summary>
        /// `new` hides IEnumerable.GetEnumerator so that this slot carries the marshaler, while
        /// inheriting IEnumerable still lets foreach run on the interface reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// The argument is passed as a COM interface pointer rather than a VARIANT, so it must be
        /// an object that implements SampleInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void AddSampleInfo([MarshalAs(UnmanagedType.Interface)] SampleInfo pSampleInfo);
    }

    /// <summary>
    /// Follows the same shape as IBatchInfo one level up: it takes BatchInfo objects and enumerates
    /// through DispId -4. For any ComImport interface the runtime builds the vtable from the
    /// declaration order, so members must not be reordered.
    /// </summary>
    [ComImport, Guid("06E04504-2A96-11D5-8AB6-00C04F1961F5"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IQueueSnapshot : IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// This is DispId 3 here but DispId 10 for AddSampleInfo; each id must match the server's
        /// type library, because late-bound callers reach the method by id.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void AddBatchInfo([MarshalAs(UnmanagedType.Interface)] BatchInfo pBatchInfo);
    }

    /// <summary>
    /// Shares its IID with SampleStatusSvr, so the methods of that coclass interface are exactly
    /// these three, in this vtable order.
    /// </summary>
    [Guid("1A8F317D-291E-11D5-8AB4-00C04F1961F5"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ISampleStatusSvr
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void SubscribeToLocalQSD();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void UnsubscribeFromLocalQSD();
        /// <summary>
        /// Returns the raw IUnknown as an object; the caller must cast it to an interface the
        /// object supports before using it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        object GetLocalQServer();
    }

    /// <summary>
    /// Has its own IID and is not inherited by SampleStatusSvr, so a reference from `new
    /// SampleStatusSvr()` must be cast to ISampleStatusSvr2, which triggers a QueryInterface,
    /// before these methods can be called.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("A1FF8E27-52AE-46A6-9550-7841A776B7F6"), ComImport]
    public interface ISampleStatusSvr2
    {
        /// <summary>
        /// [In] with IUnknown marshalling passes the object as a bare IUnknown pointer; a managed
        /// object is exposed through a runtime-made COM wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void ConnectToQSD([MarshalAs(UnmanagedType.IUnknown), In] object pIUnkQSD);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void DisconnectFromQSD();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void SubscribeToQSD();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void UnsubscribeFromQSD();
    }

    /// <summary>
    /// COMMANDID_UNDEFINED is -1 and COMMANDIDS_MAX (17) is one past the highest command,
    /// SAMPLE_START_TIME_CMD at 16.
    /// </summary>
    [Guid("6C748C80-29D7-11D5-8AB5-00C04F1961F5")]
    public enum QSERVER_COMMANDS
    {
        CHANGE_S_DURATION_CMD = 9,
        CHANGE_STATUS_CMD = 5,
        COMMANDID_UNDEFINED = -1,
        COMMANDIDS_MAX = 17,
        DELETE_BATCH_CMD = 3,
        DELETE_SAMPLE_CMD = 4,
        ENG_MS_ACQ_STATUS_CMD = 12,
        INSERT_BATCH_ATEND_CMD = 2,
        INSERT_BATCH_CMD = 1,
        INSERT_SAMPLE_CMD = 7,
        MANUAL_SYNC_CMD = 10,
        MANUAL_SYNC_VALVE_CMD = 11,
        MOVE_BATCH_CMD = 15,
        QSERVER_MODE_STATUS_CMD = 13,
        QUEUE_SNAPSHOT_CMD = 6,
        SAMPLE_START_TIME_CMD = 16,
        START_SAMPLE_COUNT_CMD = 14,
        BATCH_START_TIME_CMD = 8
    }

    /// <summary>
    /// MAX_DATATYPES (5) equals the count of the real values 0 to 4, so it can serve as an array
    /// length or as an exclusive upper bound.
    /// </summary>
    [Guid("6C748C81-29D7-11D5-8AB5-00C04F1961F5")]
    public enum QSERVER_DATA_TYPES
    {
        DEVICE_LIST_TYPE = 3,
        MAX_DATATYPES = 5,
        MS_ACQ_STATUS = 4,
        Q_SERVER_1 = 0,
        Q_SERVER_2 = 1,
        Q_SERVER_3 = 2
    }

    /// <summary>
    /// MAX_QS_MODES (2) is the count of QM_ORD (0) and QM_TUNE (1); QM_ORD is the default value.
    /// </summary>
    [Guid("D9A74080-2ACD-11D5-8AB6-00C04F1961F5")]
    public enum QSERVER_MODE
    {
        MAX_QS_MODES = 2,
        QM_ORD = 0,
        QM_TUNE = 1
    }

    /// <summary>
    /// default(QSERVER_STATUS) is QS_NOT_READY (0), not QS_UNDEFINED (-1). MAX_QS_STATUS (14) is
    /// one past QS_PAUSED (13), so valid states are those with s &gt;= 0 &amp;&amp; s &lt;
    /// MAX_QS_STATUS.
    /// </summary>
    [Guid("D9A74081-2ACD-11D5-8AB6-00C04F1961F5")]
    public enum QSERVER_STATUS
    {
        MAX_QS_STATUS = 14,
        QS_ABORTING = 12,
        QS_ACQUIRING = 10,
        QS_DOWNLOADING = 9,
        QS_NOT_READY = 0,
        QS_PAUSED = 13,
        QS_READY = 7,
        QS_STANDBY = 4,
        QS_STOPPING = 11,
        QS_UNDEFINED = -1,
        QS_WAITING_SAMPLE = 8,
        QS_WAITING_SMREADY = 6,
        QS_WAITING_SMSETSTATENOTREADY = 2,
        QS_WAITING_SMSETSTATEREADY = 1,
        QS_WAITING_SMSTANDBY = 3,
        QS_WARMING_UP = 5
    }

    /// <summary>
    /// Shares IQueueSnapshot's IID, so `new QueueSnapshot()` activates QueueSnapshotClass and
    /// returns it as this interface.
    /// </summary>
    [ComImport, Guid("06E04504-2A96-11D5-8AB6-00C04F1961F5"), CoClass(typeof(QueueSnapshotClass))]
    public interface QueueSnapshot : IQueueSnapshot
    {
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("06E04505-2A96-11D5-8AB6-00C04F1961F5"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class QueueSnapshotClass : IQueueSnapshot, QueueSnapshot, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void AddBatchInfo([MarshalAs(UnmanagedType.Interface)] BatchInfo pBatchInfo);
        /// <summary>
        /// Uses the same marshaler as BatchInfoClass, so foreach over a snapshot yields untyped
        /// objects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// S_STATUS_UNDEF is 0 and is the default value; S_MAX_STATUS (11) is one past S_TERMINATED
    /// (10), so valid codes are 0 to 10.
    /// </summary>
    [Guid("CA7917B1-2ACB-11D5-8AB6-00C04F1961F5")]
    public enum SAMPLE_STATUS
    {
        S_ACQ_ERROR = 7,
        S_ACQUIRED = 6,
        S_ACQUIRING = 3,
        S_MAX_STATUS = 11,
        S_PAUSED = 5,
        S_PARTIAL = 4,
        S_PENDING = 1,
        S_REJECTED = 8,
        S_STATUS_UNDEF = 0,
        S_SUSPENDED = 9,
        S_TERMINATED = 10,
        S_WAITING = 2
    }

    /// <summary>
    /// Only passed to AddSampleInfo, so no member is declared; this interface id is not the type
    /// library's own but one taken beside IBatchInfo's.
    /// </summary>
    [ComImport, Guid("06E044F0-2A96-11D5-8AB6-00C04F1961F5"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface SampleInfo
    {
    }

    /// <summary>
    /// Inherits the event interface as well, so handlers can be attached directly on a
    /// SampleStatusSvr reference without casting to the class.
    /// </summary>
    [ComImport, Guid("1A8F317D-291E-11D5-8AB4-00C04F1961F5"), CoClass(typeof(SampleStatusSvrClass))]
    public interface SampleStatusSvr : ISampleStatusSvr, _ISampleStatusSvrEvents_Event
    {
    }

    /// <summary>
    /// The ComSourceInterfaces string is a null-separated list ended by a double null, naming the
    /// single source interface whose events this class raises.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("1A8F317E-291E-11D5-8AB4-00C04F1961F5"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("SampleStatusServerLib._ISampleStatusSvrEvents\0\0"), ComImport]
    public class SampleStatusSvrClass : ISampleStatusSvr, _ISampleStatusSvrEvents_Event, SampleStatusSvr, ISampleStatusSvr2
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SubscribeToLocalQSD();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnsubscribeFromLocalQSD();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern object GetLocalQServer();
        /// <summary>
        /// These four methods implement ISampleStatusSvr2, so the runtime sends them through that
        /// interface of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectToQSD([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnkQSD);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisconnectFromQSD();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SubscribeToQSD();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnsubscribeFromQSD();
        /// <summary>
        /// The runtime supplies these add and remove accessors and routes them to the event
        /// provider named by _ISampleStatusSvrEvents_Event; the first handler added causes that
        /// provider to be created and connected.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_BatchStartTimeUpdateEventHandler BatchStartTimeUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_SampleDurationUpdateEventHandler SampleDurationUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_ChangeStatusUpdateEventHandler ChangeStatusUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_DeleteBatchUpdateEventHandler DeleteBatchUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_DeleteSampleUpdateEventHandler DeleteSampleUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_InsertBatchUpdateEventHandler InsertBatchUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_ManualSyncUpdateEventHandler ManualSyncUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_MoveBatchUpdateEventHandler MoveBatchUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_QServerStateUpdateEventHandler QServerStateUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_QueueSnapshotUpdateEventHandler QueueSnapshotUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_SampleStartTimeUpdateEventHandler SampleStartTimeUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_StartTimeCountUpdateEventHandler StartTimeCountUpdate;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _ISampleStatusSvrEvents_MSAcquisitionStatusUpdateEventHandler MSAcquisitionStatusUpdate;
    }

    /// <summary>
    /// A pure dispinterface: the server calls it through IDispatch::Invoke by DispId, not by vtable
    /// slot, so the ids 1 to 13 are the contract, and they are also the keys the event provider
    /// uses.
    /// </summary>
    [ComImport, Guid("1A8F317F-291E-11D5-8AB4-00C04F1961F5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISampleStatusSvrEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void BatchStartTimeUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispBatchStartTime);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void SampleDurationUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispSampleDuration);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void ChangeStatusUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispChangeStatus);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteBatchUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispDeleteBatch);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteSampleUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispDeleteSample);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void InsertBatchUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispInsertBatch);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void ManualSyncUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispManualSync);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void MoveBatchUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispMoveBatch);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void QServerStateUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispQServerState);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void QueueSnapshotUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispQueueSnapshot);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void SampleStartTimeUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispSampleStartTime);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void StartTimeCountUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispStartTimeCount);
        /// <summary>
        /// To add an event, it needs a new DispId here, a delegate, an event in
        /// _ISampleStatusSvrEvents_Event and in SampleStatusSvrClass, and an accessor plus a
        /// dispatch method in the provider that all use that same number.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void MSAcquisitionStatusUpdate([MarshalAs(UnmanagedType.IDispatch)] object pdispMSAcquisitionStatus);
    }

    /// <summary>
    /// Each handler delegate takes one IDispatch argument, the object the server passed in the
    /// callback; ComVisible(false) keeps these delegates out of any exported type library.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_BatchStartTimeUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispBatchStartTime);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_ChangeStatusUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispChangeStatus);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_DeleteBatchUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispDeleteBatch);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_DeleteSampleUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispDeleteSample);

    /// <summary>
    /// ComEventInterface tells the runtime which source interface these events map to and which
    /// provider type to build for them; the provider receives the COM object as its source.
    /// </summary>
    [ComEventInterface(typeof(_ISampleStatusSvrEvents), typeof(_ISampleStatusSvrEvents_EventProvider)), ComVisible(false)]
    public interface _ISampleStatusSvrEvents_Event
    {
        event _ISampleStatusSvrEvents_BatchStartTimeUpdateEventHandler BatchStartTimeUpdate;
        event _ISampleStatusSvrEvents_SampleDurationUpdateEventHandler SampleDurationUpdate;
        event _ISampleStatusSvrEvents_ChangeStatusUpdateEventHandler ChangeStatusUpdate;
        event _ISampleStatusSvrEvents_DeleteBatchUpdateEventHandler DeleteBatchUpdate;
        event _ISampleStatusSvrEvents_DeleteSampleUpdateEventHandler DeleteSampleUpdate;
        event _ISampleStatusSvrEvents_InsertBatchUpdateEventHandler InsertBatchUpdate;
        event _ISampleStatusSvrEvents_ManualSyncUpdateEventHandler ManualSyncUpdate;
        event _ISampleStatusSvrEvents_MoveBatchUpdateEventHandler MoveBatchUpdate;
        event _ISampleStatusSvrEvents_QServerStateUpdateEventHandler QServerStateUpdate;
        event _ISampleStatusSvrEvents_QueueSnapshotUpdateEventHandler QueueSnapshotUpdate;
        event _ISampleStatusSvrEvents_SampleStartTimeUpdateEventHandler SampleStartTimeUpdate;
        event _ISampleStatusSvrEvents_StartTimeCountUpdateEventHandler StartTimeCountUpdate;
        event _ISampleStatusSvrEvents_MSAcquisitionStatusUpdateEventHandler MSAcquisitionStatusUpdate;
    }

    /// <summary>
    /// Created by the runtime with the coclass object when a handler is first added to one of its
    /// events; it is also the sink it advises on the server's connection point, and keeps the
    /// handlers of each event under that event's DispId.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class _ISampleStatusSvrEvents_EventProvider : _ISampleStatusSvrEvents_Event, _ISampleStatusSvrEvents, IDisposable
    {
        /// <summary>
        /// The source object viewed as a connection point container, used once to find the point
        /// for _ISampleStatusSvrEvents.
        /// </summary>
        private readonly IConnectionPointContainer container;
        /// <summary>
        /// Maps each DispId to its combined delegate; an entry holds null after its last handler is
        /// removed. The dictionary also serves as the lock object for every field.
        /// </summary>
        private readonly Dictionary<int, Delegate> handlers = new Dictionary<int, Delegate>();
        /// <summary>
        /// Stays null until the first Add and becomes null again after Dispose; a non-null value
        /// means the sink is advised.
        /// </summary>
        private IConnectionPoint point;
        /// <summary>
        /// The cookie returned by Advise, which Unadvise needs in order to end that same
        /// connection.
        /// </summary>
        private int cookie;

        /// <summary>
        /// The cast performs a QueryInterface and throws InvalidCastException if the source has no
        /// connection points; no connection is made until a handler is added.
        /// </summary>
        public _ISampleStatusSvrEvents_EventProvider(object source)
        {
            container = (IConnectionPointContainer) source;
        }

        /// <summary>
        /// For example, adding h1 then h2 to DispId 1: on the first call point is null, so the sink
        /// is advised, TryGetValue yields null and Combine(null, h1) gives h1; the second call
        /// gives Combine(h1, h2), which invokes h1 and then h2. Adding the same handler twice lists
        /// it twice.
        /// </summary>
        private void Add(int dispId, Delegate handler)
        {
            lock (handlers)
            {
                if (point == null)
                {
                    // The dispinterface's GUID comes from its attribute and selects which
                    // connection point to use.
                    Guid iid = typeof(_ISampleStatusSvrEvents).GUID;
                    container.FindConnectionPoint(ref iid, out point);
                    // The provider itself becomes the sink, so server callbacks arrive in the
                    // explicit _ISampleStatusSvrEvents methods below.
                    point.Advise(this, out cookie);
                }
                handlers.TryGetValue(dispId, out Delegate kept);
                handlers[dispId] = Delegate.Combine(kept, handler);
            }
        }

        /// <summary>
        /// Delegate.Remove drops the last occurrence of the handler and returns null when none
        /// remain. Removing an unknown handler, or one for a DispId never added, changes nothing,
        /// and the sink stays advised until Dispose even when no handlers are left.
        /// </summary>
        private void Remove(int dispId, Delegate handler)
        {
            lock (handlers)
            {
                if (handlers.TryGetValue(dispId, out Delegate kept))
                {
                    handlers[dispId] = Delegate.Remove(kept, handler);
                }
            }
        }

        /// <summary>
        /// The lock is held only while reading the entry; the caller invokes the delegate after the
        /// lock is released, so a handler may add or remove handlers without deadlocking. Because
        /// delegates are immutable, a removal during dispatch does not alter the list already
        /// taken.
        /// </summary>
        private T Get<T>(int dispId) where T : class
        {
            lock (handlers)
            {
                handlers.TryGetValue(dispId, out Delegate kept);
                // `as T` yields null when no handler is stored or the stored type differs, so the
                // callback then does nothing.
                return kept as T;
            }
        }

        /// <summary>
        /// A second call does nothing because point is already null. Handlers are kept, so a later
        /// Add advises again and the old handlers fire once more.
        /// </summary>
        public void Dispose()
        {
            lock (handlers)
            {
                if (point != null)
                {
                    point.Unadvise(cookie);
                    point = null;
                }
            }
        }

        /// <summary>
        /// Each number must equal that event's DispId on _ISampleStatusSvrEvents; otherwise
        /// callbacks reach the wrong list, or the cast in Get fails and the event is silently
        /// dropped.
        /// </summary>
        public event _ISampleStatusSvrEvents_BatchStartTimeUpdateEventHandler BatchStartTimeUpdate { add => Add(1, value); remove => Remove(1, value); }
        public event _ISampleStatusSvrEvents_SampleDurationUpdateEventHandler SampleDurationUpdate { add => Add(2, value); remove => Remove(2, value); }
        public event _ISampleStatusSvrEvents_ChangeStatusUpdateEventHandler ChangeStatusUpdate { add => Add(3, value); remove => Remove(3, value); }
        public event _ISampleStatusSvrEvents_DeleteBatchUpdateEventHandler DeleteBatchUpdate { add => Add(4, value); remove => Remove(4, value); }
        public event _ISampleStatusSvrEvents_DeleteSampleUpdateEventHandler DeleteSampleUpdate { add => Add(5, value); remove => Remove(5, value); }
        public event _ISampleStatusSvrEvents_InsertBatchUpdateEventHandler InsertBatchUpdate { add => Add(6, value); remove => Remove(6, value); }
        public event _ISampleStatusSvrEvents_ManualSyncUpdateEventHandler ManualSyncUpdate { add => Add(7, value); remove => Remove(7, value); }
        public event _ISampleStatusSvrEvents_MoveBatchUpdateEventHandler MoveBatchUpdate { add => Add(8, value); remove => Remove(8, value); }
        public event _ISampleStatusSvrEvents_QServerStateUpdateEventHandler QServerStateUpdate { add => Add(9, value); remove => Remove(9, value); }
        public event _ISampleStatusSvrEvents_QueueSnapshotUpdateEventHandler QueueSnapshotUpdate { add => Add(10, value); remove => Remove(10, value); }
        public event _ISampleStatusSvrEvents_SampleStartTimeUpdateEventHandler SampleStartTimeUpdate { add => Add(11, value); remove => Remove(11, value); }
        public event _ISampleStatusSvrEvents_StartTimeCountUpdateEventHandler StartTimeCountUpdate { add => Add(12, value); remove => Remove(12, value); }
        public event _ISampleStatusSvrEvents_MSAcquisitionStatusUpdateEventHandler MSAcquisitionStatusUpdate { add => Add(13, value); remove => Remove(13, value); }

        /// <summary>
        /// A callback arrives by DispId, Get fetches that id's delegate and invokes it with the
        /// server's object; an exception thrown by a handler leaves the callback and is returned to
        /// the server as a failure HRESULT.
        /// </summary>
        void _ISampleStatusSvrEvents.BatchStartTimeUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_BatchStartTimeUpdateEventHandler>(1)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.SampleDurationUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_SampleDurationUpdateEventHandler>(2)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.ChangeStatusUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_ChangeStatusUpdateEventHandler>(3)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.DeleteBatchUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_DeleteBatchUpdateEventHandler>(4)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.DeleteSampleUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_DeleteSampleUpdateEventHandler>(5)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.InsertBatchUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_InsertBatchUpdateEventHandler>(6)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.ManualSyncUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_ManualSyncUpdateEventHandler>(7)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.MoveBatchUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_MoveBatchUpdateEventHandler>(8)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.QServerStateUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_QServerStateUpdateEventHandler>(9)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.QueueSnapshotUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_QueueSnapshotUpdateEventHandler>(10)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.SampleStartTimeUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_SampleStartTimeUpdateEventHandler>(11)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.StartTimeCountUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_StartTimeCountUpdateEventHandler>(12)?.Invoke(pdisp);
        void _ISampleStatusSvrEvents.MSAcquisitionStatusUpdate(object pdisp) => Get<_ISampleStatusSvrEvents_MSAcquisitionStatusUpdateEventHandler>(13)?.Invoke(pdisp);
    }

    /// <summary>
    /// The remaining delegates share the same single-IDispatch shape as the first four; placement
    /// in the file has no effect.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_InsertBatchUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispInsertBatch);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_MSAcquisitionStatusUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispMSAcquisitionStatus);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_ManualSyncUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispManualSync);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_MoveBatchUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispMoveBatch);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_QServerStateUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispQServerState);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_QueueSnapshotUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispQueueSnapshot);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_SampleDurationUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispSampleDuration);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_SampleStartTimeUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispSampleStartTime);

    [ComVisible(false)]
    public delegate void _ISampleStatusSvrEvents_StartTimeCountUpdateEventHandler([MarshalAs(UnmanagedType.IDispatch)] object pdispStartTimeCount);
}
