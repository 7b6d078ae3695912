using System;

namespace FSimIF
{
    public enum DataType { Bool = 1, Int, Long, Float, Double, String32, String128, String4096 }

    /// <summary>
    /// Assignment: polled read; DataMsg: polled read that can also be sent; Receive: registered only;
    /// Reply: a write to the simulator; Event: a simulator event.
    /// </summary>
    public enum RequestType { Assignment = 1, DataMsg, Receive, Reply, Event }

    public enum CmdTriggerMode { PositiveEdge = 1, CmdTrigger, CmdTrigger_MouseClick }

    /// <summary>
    /// A data set that a request can carry.
    /// </summary>
    public interface IFSimData
    {
        string DataName { get; }
    }

    /// <summary>
    /// A request to the simulator: a polled read, a write or an event. A default request is empty
    /// (no item name) and is not sent.
    /// </summary>
    [Serializable]
    public class FSimRequest
    {
        private int m_pollCountdown = 0;

        public RequestType RequestType { get; set; }
        public string FSimItemID { get; set; } = "";
        public ulong ItemRefHash { get; set; }
        public FSimDataElement DataElement { get; set; }
        public uint CommandData { get; set; }
        public CmdTriggerMode TriggerMode { get; set; }
        public int PollInterval_x100ms { get; set; }

        public FSimRequest()
        {
        }

        public FSimRequest(FSimRequest other)
        {
            RequestType = other.RequestType;
            FSimItemID = other.FSimItemID;
            ItemRefHash = other.ItemRefHash;
            DataElement = other.DataElement;
            CommandData = other.CommandData;
            TriggerMode = other.TriggerMode;
            PollInterval_x100ms = other.PollInterval_x100ms;
            m_pollCountdown = other.m_pollCountdown;
        }

        /// <summary>
        /// Called once per 100 ms tick. True on the first tick and then every PollInterval_x100ms
        /// ticks (every tick for an interval of 1 or less).
        /// </summary>
        public bool DecAndTestInterval()
        {
            if (--m_pollCountdown > 0) return false;
            m_pollCountdown = PollInterval_x100ms;
            return true;
        }

        /// <summary>
        /// Stable 64 bit FNV-1a hash of an item name.
        /// </summary>
        public static ulong ItemHash(string name)
        {
            ulong hash = 14695981039346656037UL;
            foreach (char c in name)
            {
                hash ^= c;
                hash *= 1099511628211UL;
            }
            return hash;
        }

        private static FSimRequest Create(RequestType type, string itemName)
        {
            return new FSimRequest { RequestType = type, FSimItemID = itemName, ItemRefHash = ItemHash(itemName) };
        }

        public static FSimRequest DataRequest_valueType(string dataRef, string unit, DataType varType, int poll_x100ms)
        {
            FSimRequest request = Create(RequestType.Assignment, dataRef);
            request.DataElement = new FSimDataElement(request.ItemRefHash, varType, dataRef, unit);
            request.PollInterval_x100ms = poll_x100ms;
            return request;
        }

        public static FSimRequest DataRequest_struct(string dataRef, IFSimData dataStruct, int poll_x100ms)
        {
            FSimRequest request = Create(RequestType.Assignment, dataRef);
            request.DataElement = new FSimDataElement(request.ItemRefHash, dataRef, dataStruct);
            request.PollInterval_x100ms = poll_x100ms;
            return request;
        }

        public static FSimRequest DataReply_struct(string dataRef, IFSimData dataStruct)
        {
            FSimRequest request = Create(RequestType.Reply, dataRef);
            request.DataElement = new FSimDataElement(request.ItemRefHash, dataRef, dataStruct);
            return request;
        }

        public static FSimRequest CommandRequest(string eventRef, CmdTriggerMode mode, uint data)
        {
            FSimRequest request = Create(RequestType.Event, eventRef);
            request.TriggerMode = mode;
            request.CommandData = data;
            return request;
        }
    }

    /// <summary>
    /// One value or one data set of a request, with the last value received.
    /// </summary>
    [Serializable]
    public class FSimDataElement
    {
        protected IFSimData m_dataObjRef = null;

        public DataType DataType { get; private set; }
        public string DataName { get; private set; }
        public string DataUnit { get; private set; }

        public bool Bool_ { get; set; }
        public int Int_ { get; set; }
        public long Long_ { get; set; }
        public float Float_ { get; set; }
        public double Double_ { get; set; }
        public string String_ { get; set; } = "";

        public FSimDataElement(ulong hash, DataType refType, string dataRef, string unit)
        {
            DataType = refType;
            DataName = dataRef;
            DataUnit = unit;
        }

        /// <summary>
        /// A whole data set, carried as the String4096 kind.
        /// </summary>
        public FSimDataElement(ulong hash, string dataRef, IFSimData dataStructRef)
        {
            DataType = DataType.String4096;
            DataName = dataRef;
            DataUnit = "";
            m_dataObjRef = dataStructRef;
        }
    }

    /// <summary>
    /// A data set: a struct of simulator variables under a data name.
    /// </summary>
    public abstract class FSimDataStruct<T> : IFSimData where T : struct
    {
        protected string m_dataName = "";
        protected bool m_logging = false;

        /// <summary>
        /// The latest values; a field so that callers can pass it with 'in'.
        /// </summary>
        public T SimDataStruct;

        public string DataName { get => m_dataName; }

        protected object SimDataObj { get => SimDataStruct; }

        public void SetLoggingOn()
        {
            m_logging = true;
        }
    }
}
