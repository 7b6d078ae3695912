using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.FlightSimulator.SimConnect;
using FSimIF;
using FSimClientIF;
using FSimClientIF.Modules;
using SimConnectClient.Modules;

namespace SimConnectClient
{
    /// <summary>
    /// The client: connects to the simulator, polls the data requests on a 100 ms pace tick,
    /// delivers their data, sends commands and data, and runs the modules.
    /// </summary>
    public sealed class SimConnectClient
    {
        private static readonly Lazy<SimConnectClient> lazy = new Lazy<SimConnectClient>(() => new SimConnectClient());
        public static SimConnectClient Instance { get { return lazy.Value; } }

        private const int c_paceInterval_ms = 100;

        private readonly object m_lock = new object();
        private SimConnect m_simConnect = null;
        private Timer m_paceTimer = null;
        private bool m_open = false;
        private ulong m_tick_msec = 0;

        // data requests by item name and by request id
        private readonly Dictionary<string, FSimClientRequest> m_dataRequests = new Dictionary<string, FSimClientRequest>();
        private readonly Dictionary<REQUEST, FSimClientRequest> m_requestsByID = new Dictionary<REQUEST, FSimClientRequest>();
        // events mapped and send definitions registered on the current connection, by item name
        private readonly Dictionary<string, DEFINITION> m_mappedEvents = new Dictionary<string, DEFINITION>();
        private readonly Dictionary<string, DEFINITION> m_sendDefinitions = new Dictionary<string, DEFINITION>();
        private readonly List<FSimClientKeyRequest> m_keyRequests = new List<FSimClientKeyRequest>();
        private readonly GroupID m_keyGroup = (GroupID)SimConnectID.NextID();

        private readonly List<Action> m_moduleResets = new List<Action>();
        private readonly List<Action<ulong>> m_modulePaces = new List<Action<ulong>>();
        private readonly Lazy<EngineModule> m_engine = new Lazy<EngineModule>(() => new EngineModule());
        private readonly Lazy<HudBarModule> m_hudBar = new Lazy<HudBarModule>(() => new HudBarModule());
        private readonly Lazy<PanelModule> m_panel = new Lazy<PanelModule>(() => new PanelModule());

        /// <summary>
        /// Raised after a reply has been stored; DataRefName is the request's item name.
        /// </summary>
        public event EventHandler<ClientDataArrivedEventArgs> DataArrived;

        private SimConnectClient()
        {
            // data sets that G1000Ctrl and PanelModule.AcftID read and that no module requests
            AddDataRequest(Data.AutopilotData.SimClientRequest(2));
            AddDataRequest(Data.AtcData.SimClientRequest(50));
        }

        public IEngine Engine { get { return m_engine.Value; } }
        public IHudBar HudBar { get { return m_hudBar.Value; } }
        public IPanel Panel { get { return m_panel.Value; } }

        public bool IsConnected { get { lock (m_lock) return m_simConnect != null; } }

        /// <summary>
        /// Opens SimConnect; false when no simulator answers.
        /// </summary>
        public bool Connect()
        {
            // the modules register themselves when first created
            _ = Engine;
            _ = HudBar;
            _ = Panel;
            lock (m_lock)
            {
                if (m_simConnect != null) return true;
                try
                {
                    m_simConnect = new SimConnect("SimConnectClient", IntPtr.Zero, 0, null, 0);
                }
                catch (COMException)
                {
                    return false;
                }
                m_simConnect.OnRecvOpen += SimConnect_OnRecvOpen;
                m_simConnect.OnRecvQuit += SimConnect_OnRecvQuit;
                m_simConnect.OnRecvException += SimConnect_OnRecvException;
                m_simConnect.OnRecvSimobjectDataBytype += SimConnect_OnRecvSimobjectDataBytype;
                m_mappedEvents.Clear();
                m_sendDefinitions.Clear();
                m_tick_msec = 0;
                m_paceTimer = new Timer(_ => Pace(), null, c_paceInterval_ms, c_paceInterval_ms);
                return true;
            }
        }

        public void Disconnect()
        {
            lock (m_lock)
            {
                m_paceTimer?.Dispose();
                m_paceTimer = null;
                m_simConnect?.Dispose();
                m_simConnect = null;
                m_open = false;
                foreach (var request in m_dataRequests.Values) request.QueryPending = false;
            }
        }

        /// <summary>
        /// Registers a module: it is reset when a connection opens and paced on every tick.
        /// </summary>
        internal bool RegisterModule<T>(DumpClass<T> module)
        {
            lock (m_lock)
            {
                m_moduleResets.Add(module.ResetModule);
                m_modulePaces.Add(module.PaceModule);
                if (m_open) module.ResetModule();
                return true;
            }
        }

        /// <summary>
        /// Adds a polled data request, one per item name; false when the name is held already.
        /// </summary>
        internal bool AddDataRequest(FSimClientRequest request)
        {
            lock (m_lock)
            {
                if (request == null || string.IsNullOrEmpty(request.FSimItemID) || m_dataRequests.ContainsKey(request.FSimItemID)) return false;
                request.eDef = (DEFINITION)SimConnectID.NextID();
                request.eRequest = (REQUEST)SimConnectID.NextID();
                m_dataRequests.Add(request.FSimItemID, request);
                m_requestsByID.Add(request.eRequest, request);
                if (m_open) RegisterData(request);
                return true;
            }
        }

        /// <summary>
        /// Maps the key request's key string to its event name, now or when a connection opens.
        /// </summary>
        public void AddKeyRequest(FSimClientKeyRequest keyRequest)
        {
            lock (m_lock)
            {
                m_keyRequests.Add(keyRequest);
                if (m_open) MapKey(keyRequest);
            }
        }

        /// <summary>
        /// Sends a request: an event is mapped once per connection and triggered with its data; a
        /// Reply or DataMsg request is registered once and its data sent. False for an empty
        /// request, or when nothing could be sent.
        /// </summary>
        internal bool HandleMessage(FSimClientRequest request)
        {
            lock (m_lock)
            {
                if (request == null || string.IsNullOrEmpty(request.FSimItemID) || m_simConnect == null) return false;
                if (request.RequestType == RequestType.Event)
                {
                    if (m_mappedEvents.TryGetValue(request.FSimItemID, out DEFINITION eventID))
                    {
                        request.eDef = eventID;
                    }
                    else
                    {
                        request.eDef = (DEFINITION)SimConnectID.NextID();
                        if (!request.RegisterEventToSimConnect(m_simConnect)) return false;
                        m_mappedEvents.Add(request.FSimItemID, request.eDef);
                    }
                    request.TriggerEvent(m_simConnect);
                    return true;
                }
                if (request.RequestType == RequestType.Reply || request.RequestType == RequestType.DataMsg)
                {
                    if (m_sendDefinitions.TryGetValue(request.FSimItemID, out DEFINITION def))
                    {
                        request.eDef = def;
                    }
                    else
                    {
                        request.eDef = (DEFINITION)SimConnectID.NextID();
                        // Reply requests are not registered by RegisterDataToSimConnect, so the
                        // definition is registered through the data element itself
                        if (!(request.DataElement is FSimClientDataElement element) || !element.RegisterDataToSimConnect(m_simConnect, request.eDef)) return false;
                        m_sendDefinitions.Add(request.FSimItemID, request.eDef);
                    }
                    request.SendDataToSimConnect(m_simConnect);
                    return true;
                }
                return false;
            }
        }

        private void RegisterData(FSimClientRequest request)
        {
            if (!request.RegisterDataToSimConnect(m_simConnect))
                Console.WriteLine("SimConnectClient: could not register " + request.FSimItemID);
        }

        private void MapKey(FSimClientKeyRequest keyRequest)
        {
            m_simConnect.MapClientEventToSimEvent(keyRequest.EventId, keyRequest.EventName);
            m_simConnect.MapInputEventToClientEvent(m_keyGroup, keyRequest.KeyString, keyRequest.EventId, 0, (EventID)SimConnect.SIMCONNECT_UNUSED, 0, false);
        }

        private void Pace()
        {
            lock (m_lock)
            {
                if (m_simConnect == null) return;
                try
                {
                    if (m_open)
                    {
                        foreach (var request in m_dataRequests.Values) request.RequestDataFromSimConnect(m_simConnect);
                    }
                    m_simConnect.ReceiveMessage();
                    m_tick_msec += c_paceInterval_ms;
                    foreach (var pace in m_modulePaces) pace(m_tick_msec);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("SimConnectClient: " + ex.Message);
                }
            }
        }

        private void SimConnect_OnRecvOpen(SimConnect sender, SIMCONNECT_RECV_OPEN data)
        {
            foreach (var request in m_dataRequests.Values) RegisterData(request);
            foreach (var keyRequest in m_keyRequests) MapKey(keyRequest);
            m_open = true;
            foreach (var reset in m_moduleResets.ToArray()) reset();
        }

        private void SimConnect_OnRecvQuit(SimConnect sender, SIMCONNECT_RECV data)
        {
            Console.WriteLine("SimConnectClient: the simulator has quit");
            Disconnect();
        }

        private void SimConnect_OnRecvException(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data)
        {
            Console.WriteLine("SimConnectClient: SimConnect exception for send id " + data.dwSendID);
        }

        private void SimConnect_OnRecvSimobjectDataBytype(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data)
        {
            if (!m_requestsByID.TryGetValue((REQUEST)data.dwRequestID, out FSimClientRequest request)) return;
            request.GetDataFromSimConnect(data);
            DataArrived?.Invoke(this, new ClientDataArrivedEventArgs(request.FSimItemID));
        }
    }
}
