using System;
using System.Threading;
using Microsoft.FlightSimulator.SimConnect;

namespace SimConnectClient
{
    /// <summary>
    /// Names the simulator variable and unit of a data set field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SimVarDef : Attribute
    {
        public string Name { get; private set; }
        public string Unit { get; private set; }

        public SimVarDef(string name, string unit)
        {
            Name = name;
            Unit = unit;
        }
    }

    /// <summary>
    /// SimConnect data definition ids, handed out by SimConnectID; an event request uses its
    /// eDef as the client event id.
    /// </summary>
    public enum DEFINITION : uint { }

    /// <summary>
    /// SimConnect data request ids, handed out by SimConnectID.
    /// </summary>
    public enum REQUEST : uint { }

    /// <summary>
    /// SimConnect client event ids, handed out by SimConnectID.
    /// </summary>
    public enum EventID : uint { Dummy = 0 }

    /// <summary>
    /// SimConnect notification group ids.
    /// </summary>
    public enum GroupID : uint { }

    /// <summary>
    /// Hands out unique ids. Definitions, requests and client events come from one counter, so an
    /// event request's eDef and a key request's EventId never collide.
    /// </summary>
    internal static class SimConnectID
    {
        private static int s_lastID = 0;

        public static uint NextID()
        {
            return (uint)Interlocked.Increment(ref s_lastID);
        }

        public static EventID GetEventID()
        {
            return (EventID)NextID();
        }
    }

    /// <summary>
    /// A data set that registers itself with SimConnect and receives and sends its struct.
    /// </summary>
    internal interface IDataStruct
    {
        bool RegisterToSimConnect(SimConnect simconnect, DEFINITION def);
        void GetDataFromSimConnect(SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data);
        object SimDataObj { get; }
    }
}
