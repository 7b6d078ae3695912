// STAND-IN: not the simulator's SimConnect library. The enums, structs and message classes that the
// client names, with the members it reads; see SimConnect.cs.
using System.Runtime.InteropServices;

namespace Microsoft.FlightSimulator.SimConnect
{
    /// <summary>
    /// Enums, structs and message classes the client names; unlike the library's,
    /// SIMCONNECT_SIMOBJECT_TYPE has only USER and three structs are empty.
    /// </summary>
    public enum SIMCONNECT_DATATYPE
    {
        INVALID, INT32, INT64, FLOAT32, FLOAT64, STRING8, STRING32, STRING64, STRING128, STRING256, STRING260,
        STRINGV, INITPOSITION, MARKERSTATE, WAYPOINT, LATLONALT, XYZ
    }

    public enum SIMCONNECT_SIMOBJECT_TYPE { USER }

    public enum SIMCONNECT_EVENT_FLAG { DEFAULT = 0, GROUPID_IS_PRIORITY = 0x10 }

    public enum SIMCONNECT_DATA_SET_FLAG { DEFAULT = 0 }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SIMCONNECT_DATA_LATLONALT { public double Latitude; public double Longitude; public double Altitude; }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SIMCONNECT_DATA_XYZ { public double x; public double y; public double z; }

    public struct SIMCONNECT_DATA_WAYPOINT { }

    public struct SIMCONNECT_DATA_MARKERSTATE { }

    public struct SIMCONNECT_DATA_INITPOSITION { }

    public class SIMCONNECT_RECV { }

    public class SIMCONNECT_RECV_OPEN : SIMCONNECT_RECV { }

    public class SIMCONNECT_RECV_EXCEPTION : SIMCONNECT_RECV
    {
        public uint dwSendID;
    }

    public class SIMCONNECT_RECV_SIMOBJECT_DATA : SIMCONNECT_RECV
    {
        public uint dwRequestID;
        public uint dwDefineID;
        public object[] dwData;
    }

    public class SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE : SIMCONNECT_RECV_SIMOBJECT_DATA { }
}
