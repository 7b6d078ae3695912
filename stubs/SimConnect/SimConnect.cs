// STAND-IN: not the simulator's SimConnect library. The simulator cannot run on these machines, so this
// plain replacement offers only the SimConnect members the client calls. It reads the simulator state
// from the text file named by SIMCONNECT_STANDIN_STATE (lines "SIMVAR NAME:index=value", '#' comments,
// read afresh at each data request) and writes transmitted events, set data and key mappings as lines
// to the file named by SIMCONNECT_STANDIN_LOG, or to standard output when that is unset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Microsoft.FlightSimulator.SimConnect
{
    /// <summary>
    /// Runs every handler only from ReceiveMessage: the constructor queues the open message, each
    /// data request queues its reply, a quit or an exception, and ReceiveMessage drains the queue
    /// on the caller's thread outside the lock. The library signals hEventHandle when a message
    /// waits, but this stub ignores hWnd, UserEventWin32 and hEventHandle, so a caller waiting on
    /// that handle never wakes. The radius and object type of a request and the object ID and flags
    /// of a set are ignored as well.
    /// </summary>
    public delegate void RecvOpenEventHandler(SimConnect sender, SIMCONNECT_RECV_OPEN data);
    public delegate void RecvQuitEventHandler(SimConnect sender, SIMCONNECT_RECV data);
    public delegate void RecvExceptionEventHandler(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data);
    public delegate void RecvSimobjectDataBytypeEventHandler(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data);

    public class SimConnect : IDisposable
    {
        public const uint SIMCONNECT_UNUSED = 0xFFFFFFFF;
        public const uint SIMCONNECT_OBJECT_ID_USER = 0;
        public const uint SIMCONNECT_GROUP_PRIORITY_HIGHEST = 1;

        public event RecvOpenEventHandler OnRecvOpen;
        public event RecvQuitEventHandler OnRecvQuit;
        public event RecvExceptionEventHandler OnRecvException;
        public event RecvSimobjectDataBytypeEventHandler OnRecvSimobjectDataBytype;

        private readonly object m_lock = new object();
        private readonly Queue<Action> m_messages = new Queue<Action>();
        private readonly Dictionary<uint, List<KeyValuePair<string, SIMCONNECT_DATATYPE>>> m_definitions = new Dictionary<uint, List<KeyValuePair<string, SIMCONNECT_DATATYPE>>>();
        private readonly Dictionary<uint, Type> m_structs = new Dictionary<uint, Type>();
        private readonly Dictionary<uint, string> m_events = new Dictionary<uint, string>();
        // values written by SetDataOnSimObject; later reads see them before the state file
        private readonly Dictionary<string, string> m_setValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public SimConnect(string szName, IntPtr hWnd, uint UserEventWin32, WaitHandle hEventHandle, uint ConfigIndex)
        {
            if (!File.Exists(StatePath))
                throw new COMException("SimConnect stand-in: no simulator state file (SIMCONNECT_STANDIN_STATE)", unchecked((int)0x80004005));
            m_messages.Enqueue(() => OnRecvOpen?.Invoke(this, new SIMCONNECT_RECV_OPEN()));
        }

        private static string StatePath => Environment.GetEnvironmentVariable("SIMCONNECT_STANDIN_STATE") ?? "";

        public void Dispose()
        {
            // Only pending messages are dropped; the library closes the connection, while here
            // later requests still work.
            lock (m_lock) m_messages.Clear();
        }

        public void ReceiveMessage()
        {
            while (true)
            {
                Action message;
                lock (m_lock)
                {
                    if (m_messages.Count == 0) return;
                    message = m_messages.Dequeue();
                }
                message();
            }
        }

        public void AddToDataDefinition(Enum DefineID, string DatumName, string UnitsName, SIMCONNECT_DATATYPE DatumType, float fEpsilon, uint DatumID)
        {
            lock (m_lock)
            {
                uint id = Convert.ToUInt32(DefineID);
                if (!m_definitions.ContainsKey(id)) m_definitions[id] = new List<KeyValuePair<string, SIMCONNECT_DATATYPE>>();
                m_definitions[id].Add(new KeyValuePair<string, SIMCONNECT_DATATYPE>(DatumName.Trim(), DatumType));
            }
        }

        public void RegisterDataDefineStruct<T>(Enum dwID)
        {
            lock (m_lock) m_structs[Convert.ToUInt32(dwID)] = typeof(T);
        }

        public void RequestDataOnSimObjectType(Enum RequestID, Enum DefineID, uint dwRadiusMeters, SIMCONNECT_SIMOBJECT_TYPE type)
        {
            uint requestId = Convert.ToUInt32(RequestID), defineId = Convert.ToUInt32(DefineID);
            lock (m_lock)
            {
                if (!File.Exists(StatePath))
                {
                    m_messages.Enqueue(() => OnRecvQuit?.Invoke(this, new SIMCONNECT_RECV()));
                    return;
                }
                if (!m_definitions.ContainsKey(defineId) || !m_structs.ContainsKey(defineId))
                {
                    // The library fills dwSendID with the ID of the packet that failed; here it
                    // carries the request ID, with no exception code or index.
                    m_messages.Enqueue(() => OnRecvException?.Invoke(this, new SIMCONNECT_RECV_EXCEPTION { dwSendID = requestId }));
                    return;
                }
                Dictionary<string, string> state = ReadState();
                byte[] buffer = Layout(m_definitions[defineId], state);
                object value = ToType(buffer, m_structs[defineId]);
                var data = new SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE { dwRequestID = requestId, dwDefineID = defineId, dwData = new object[] { value } };
                m_messages.Enqueue(() => OnRecvSimobjectDataBytype?.Invoke(this, data));
            }
        }

        public void SetDataOnSimObject(Enum DefineID, uint ObjectID, SIMCONNECT_DATA_SET_FLAG Flags, object pDataSet)
        {
            lock (m_lock)
            {
                uint defineId = Convert.ToUInt32(DefineID);
                if (!m_definitions.ContainsKey(defineId)) return;
                byte[] buffer = FromObject(pDataSet);
                int offset = 0;
                foreach (var datum in m_definitions[defineId])
                {
                    string value = Read(buffer, ref offset, datum.Value);
                    m_setValues[datum.Key] = value;
                    Log("SETDATA " + datum.Key + "=" + value);
                }
            }
        }

        public void MapClientEventToSimEvent(Enum EventID, string EventName)
        {
            lock (m_lock) m_events[Convert.ToUInt32(EventID)] = EventName;
        }

        public void MapInputEventToClientEvent(Enum GroupID, string szInputDefinition, Enum DownEventID, uint DownValue, Enum UpEventID, uint UpValue, bool bMaskable)
        {
            // Only a log line naming the down event is written; the library binds the key so the
            // simulator sends the down and up events, while here the group, up event, values and
            // maskable flag are ignored.
            lock (m_lock) Log("KEY " + szInputDefinition + " " + EventName(DownEventID));
        }

        public void TransmitClientEvent(uint ObjectID, Enum EventID, uint dwData, Enum GroupID, SIMCONNECT_EVENT_FLAG Flags)
        {
            lock (m_lock) Log("EVENT " + EventName(EventID) + " " + dwData.ToString(CultureInfo.InvariantCulture));
        }

        private string EventName(Enum eventId)
        {
            uint id = Convert.ToUInt32(eventId);
            return m_events.ContainsKey(id) ? m_events[id] : "#" + id;
        }

        private static void Log(string line)
        {
            string logFile = Environment.GetEnvironmentVariable("SIMCONNECT_STANDIN_LOG");
            if (string.IsNullOrEmpty(logFile)) Console.WriteLine(line);
            else File.AppendAllText(logFile, line + Environment.NewLine);
        }

        private Dictionary<string, string> ReadState()
        {
            var state = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string raw in File.ReadAllLines(StatePath))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("#") || eq <= 0) continue;
                state[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            foreach (var set in m_setValues) state[set.Key] = set.Value;
            return state;
        }

        private static double Number(string text)
        {
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return d;
            return bool.TryParse(text, out bool b) && b ? 1 : 0;
        }

        private static int StringSize(SIMCONNECT_DATATYPE type)
        {
            switch (type)
            {
                case SIMCONNECT_DATATYPE.STRING8: return 8;
                case SIMCONNECT_DATATYPE.STRING32: return 32;
                case SIMCONNECT_DATATYPE.STRING64: return 64;
                case SIMCONNECT_DATATYPE.STRING128: return 128;
                case SIMCONNECT_DATATYPE.STRING256: return 256;
                case SIMCONNECT_DATATYPE.STRING260: return 260;
                default: return 0;
            }
        }

        // lays out each datum in definition order by its data type
        private static byte[] Layout(List<KeyValuePair<string, SIMCONNECT_DATATYPE>> definition, Dictionary<string, string> state)
        {
            var bytes = new List<byte>();
            foreach (var datum in definition)
            {
                string text = state.TryGetValue(datum.Key, out string v) ? v : "";
                switch (datum.Value)
                {
                    case SIMCONNECT_DATATYPE.INT32: bytes.AddRange(BitConverter.GetBytes(unchecked((int)(long)Number(text)))); break;
                    case SIMCONNECT_DATATYPE.INT64: bytes.AddRange(BitConverter.GetBytes((long)Number(text))); break;
                    case SIMCONNECT_DATATYPE.FLOAT32: bytes.AddRange(BitConverter.GetBytes((float)Number(text))); break;
                    case SIMCONNECT_DATATYPE.FLOAT64: bytes.AddRange(BitConverter.GetBytes(Number(text))); break;
                    case SIMCONNECT_DATATYPE.LATLONALT:
                    case SIMCONNECT_DATATYPE.XYZ:
                        string[] parts = text.Split(',');
                        for (int i = 0; i < 3; i++) bytes.AddRange(BitConverter.GetBytes(i < parts.Length ? Number(parts[i].Trim()) : 0));
                        break;
                    default:
                        int size = StringSize(datum.Value);
                        // STRINGV and the structure types throw here, though the library accepts
                        // them in a data definition.
                        if (size == 0) throw new NotSupportedException("SimConnect stand-in: data type " + datum.Value);
                        byte[] str = new byte[size];
                        byte[] chars = Encoding.UTF8.GetBytes(text);
                        Array.Copy(chars, str, Math.Min(chars.Length, size - 1));
                        bytes.AddRange(str);
                        break;
                }
            }
            return bytes.ToArray();
        }

        private static string Read(byte[] buffer, ref int offset, SIMCONNECT_DATATYPE type)
        {
            string value;
            switch (type)
            {
                case SIMCONNECT_DATATYPE.INT32: value = BitConverter.ToInt32(buffer, offset).ToString(CultureInfo.InvariantCulture); offset += 4; break;
                case SIMCONNECT_DATATYPE.INT64: value = BitConverter.ToInt64(buffer, offset).ToString(CultureInfo.InvariantCulture); offset += 8; break;
                case SIMCONNECT_DATATYPE.FLOAT32: value = BitConverter.ToSingle(buffer, offset).ToString(CultureInfo.InvariantCulture); offset += 4; break;
                case SIMCONNECT_DATATYPE.FLOAT64: value = BitConverter.ToDouble(buffer, offset).ToString(CultureInfo.InvariantCulture); offset += 8; break;
                case SIMCONNECT_DATATYPE.LATLONALT:
                case SIMCONNECT_DATATYPE.XYZ:
                    var parts = new string[3];
                    for (int i = 0; i < 3; i++, offset += 8) parts[i] = BitConverter.ToDouble(buffer, offset).ToString(CultureInfo.InvariantCulture);
                    value = string.Join(",", parts);
                    break;
                default:
                    int size = StringSize(type);
                    if (size == 0) throw new NotSupportedException("SimConnect stand-in: data type " + type);
                    value = Encoding.UTF8.GetString(buffer, offset, size).Split('\0')[0];
                    offset += size;
                    break;
            }
            return value;
        }

        private static object ToType(byte[] buffer, Type type)
        {
            if (type == typeof(int)) return BitConverter.ToInt32(Pad(buffer, 4), 0);
            if (type == typeof(long)) return BitConverter.ToInt64(Pad(buffer, 8), 0);
            if (type == typeof(float)) return BitConverter.ToSingle(Pad(buffer, 4), 0);
            if (type == typeof(double)) return BitConverter.ToDouble(Pad(buffer, 8), 0);
            byte[] data = Pad(buffer, Marshal.SizeOf(type));
            IntPtr ptr = Marshal.AllocHGlobal(data.Length);
            try
            {
                Marshal.Copy(data, 0, ptr, data.Length);
                return Marshal.PtrToStructure(ptr, type);
            }
            finally { Marshal.FreeHGlobal(ptr); }
        }

        private static byte[] Pad(byte[] buffer, int size)
        {
            if (buffer.Length >= size) return buffer;
            byte[] padded = new byte[size];
            Array.Copy(buffer, padded, buffer.Length);
            return padded;
        }

        private static byte[] FromObject(object data)
        {
            switch (data)
            {
                case int i: return BitConverter.GetBytes(i);
                case long l: return BitConverter.GetBytes(l);
                case float f: return BitConverter.GetBytes(f);
                case double d: return BitConverter.GetBytes(d);
            }
            byte[] bytes = new byte[Marshal.SizeOf(data.GetType())];
            IntPtr ptr = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.StructureToPtr(data, ptr, false);
                Marshal.Copy(ptr, bytes, 0, bytes.Length);
            }
            finally { Marshal.FreeHGlobal(ptr); }
            return bytes;
        }
    }
}
