/*
 * Wraps one simulation variable for a SimConnect channel and moves its value between SimConnect
 * and the typed storage of the FSimDataElement base. RegisterDataToSimConnect adds the variable to
 * a data definition with the SimConnect datatype that matches DataType, and registers the managed
 * type SimConnect should use for received data. GetDataFromSimConnect later unboxes the first
 * received entry as that same type, so registration under a definition must come before data for
 * it is read. For String4096 elements, the work is handed to the IDataStruct object held in
 * m_dataObjRef; this is also the only type that SendDataToSimConnect writes back to the simulator.
 */
using System;
using System.Runtime.InteropServices;
using FSimIF;
using Microsoft.FlightSimulator.SimConnect;


namespace SimConnectClient
{
    #region private data structures

    /// <summary>
    /// data element wrapper for simconnect
    /// </summary>
    [Serializable()]
    class FSimClientDataElement : FSimDataElement
    {

        #region ctor

        /// <summary>
        /// Constructor for scalar and short-string elements; the variable name, type and unit go to
        /// the base, which exposes them as DataName, DataType and DataUnit.
        /// </summary>
        public FSimClientDataElement(ulong hash, DataType refType, string dataRef, string unit) : base(hash, refType, dataRef, unit)
        {
        }

        /// <summary>
        /// because we need an alternative definition for the string4096 construct
        /// </summary>
        /// <param name="hash"></param>
        /// <param name="simVar"></param>
        /// <param name="dataStructRef"></param>
        public FSimClientDataElement(ulong hash, string simVar, IFSimData dataStructRef) : base(hash, simVar, dataStructRef)
        {
        }

        #endregion

        #region register data in simconnect channel

        /// <summary>
        /// Returns true once the definition and the struct registration succeed. Returns false for
        /// a null channel, a type with no case, a String4096 element without a struct reference, or
        /// any call that throws, because the exception is swallowed.
        /// </summary>
        public bool RegisterDataToSimConnect(SimConnect simconnect, DEFINITION def)
        {
            if (simconnect == null) return false;

            try
            {
                switch (DataType)
                {
                    // Bool is sent as a 32-bit integer, so it is registered with Int32, and
                    // GetDataFromSimConnect turns it back into a bool.
                    case DataType.Bool:
                        simconnect?.AddToDataDefinition(def, DataName, DataUnit, SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                        // The struct type registered here decides the boxed type of dwData[0] on
                        // receipt, and it must match the unboxing cast in GetDataFromSimConnect.
                        simconnect?.RegisterDataDefineStruct<Int32>(def);
                        return true;

                    case DataType.Int:
                        simconnect?.AddToDataDefinition(def, DataName, DataUnit, SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                        simconnect?.RegisterDataDefineStruct<Int32>(def);
                        return true;

                    case DataType.Long:
                        simconnect?.AddToDataDefinition(def, DataName, DataUnit, SIMCONNECT_DATATYPE.INT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                        simconnect?.RegisterDataDefineStruct<Int64>(def);
                        return true;

                    case DataType.Float:
                        simconnect?.AddToDataDefinition(def, DataName, DataUnit, SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                        simconnect?.RegisterDataDefineStruct<float>(def);
                        return true;

                    case DataType.Double:
                        simconnect?.AddToDataDefinition(def, DataName, DataUnit, SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                        simconnect?.RegisterDataDefineStruct<double>(def);
                        return true;

                    // Strings are marshaled through the private fixed-buffer structs below, whose
                    // SizeConst equals the size of the SimConnect string type.
                    case DataType.String32:
                        simconnect?.AddToDataDefinition(def, DataName, DataUnit, SIMCONNECT_DATATYPE.STRING32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                        simconnect?.RegisterDataDefineStruct<string32>(def);
                        return true;

                    case DataType.String128:
                        simconnect?.AddToDataDefinition(def, DataName, DataUnit, SIMCONNECT_DATATYPE.STRING128, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                        simconnect?.RegisterDataDefineStruct<string128>(def);
                        return true;

                    // A String4096 element has no single scalar; the referenced struct object adds
                    // its own fields to def and registers its own struct type.
                    case DataType.String4096:
                        if (m_dataObjRef != null)
                        {
                            IDataStruct dataStruct = m_dataObjRef as IDataStruct;
                            return dataStruct.RegisterToSimConnect(simconnect, def);
                        }
                        else
                        {
                            return false;
                        }

                    default:
                        return false;
                }
            }
            catch { }
            // Reached only after an exception from one of the SimConnect calls has been caught.
            return false;
        }

        #endregion

        #region transfer data with simconnect

        /// <summary>
        /// Fixed 32-byte ANSI buffer with Pack = 1, so its layout matches STRING32 and the
        /// marshaler can copy the received text into string1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        struct string32
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string string1;
        };

        /// <summary>
        /// Same layout as string32, but with a fixed 128-byte ANSI buffer, the size of STRING128.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        struct string128
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string string1;
        };
        /// <summary>
        /// Copies the first data entry into the base's typed property for DataType. The unboxing
        /// cast must match the type registered in RegisterDataToSimConnect, otherwise it throws,
        /// and nothing here catches it.
        /// </summary>
        public void GetDataFromSimConnect(SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data)
        {
            switch (DataType)
            {
                case DataType.Bool:
                    // Only values greater than zero count as true: 1 gives true, while 0 or -1
                    // give false.
                    Bool_ = (int)data.dwData[0] > 0;
                    break;

                case DataType.Int:
                    Int_ = (int)data.dwData[0];
                    break;

                case DataType.Long:
                    Long_ = (long)data.dwData[0];
                    break;

                case DataType.Float:
                    Float_ = (float)data.dwData[0];
                    break;

                case DataType.Double:
                    Double_ = (double)data.dwData[0];
                    break;

                case DataType.String32:
                    String_ = ((string32)data.dwData[0]).string1;
                    break;

                case DataType.String128:
                    String_ = ((string128)data.dwData[0]).string1;
                    break;

                // The struct object replaces its whole stored struct from the same packet.
                case DataType.String4096:
                    if (m_dataObjRef != null)
                    {
                        IDataStruct dataStruct = m_dataObjRef as IDataStruct;
                        dataStruct.GetDataFromSimConnect(data);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Only a String4096 element with a struct reference is written; every other element
        /// returns without doing anything.
        /// </summary>
        public void SendDataToSimConnect(SimConnect simconnect, DEFINITION def)
        {
            if (simconnect == null) return;
            if (DataType != DataType.String4096) return;
            if (m_dataObjRef == null) return;

            try
            {
                IDataStruct dataStruct = m_dataObjRef as IDataStruct;
                // Sends the struct's current boxed value under def to the user's aircraft object;
                // exceptions are swallowed, so a failed write goes unreported.
                simconnect?.SetDataOnSimObject(def, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, dataStruct.SimDataObj);
            }

            catch { }
        }

        #endregion

    }


    #endregion


}
