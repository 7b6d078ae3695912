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

        public bool RegisterDataToSimConnect(SimConnect simconnect, DEFINITION def)
        {
            if (simconnect == null) return false;

            try
            {
                switch (base.DataType)
                {
                    case DataType.Bool:
                        simconnect?.AddToDataDefinition(def, DataName, DataUnit, SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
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

                    case DataType.String32:
                        simconnect?.AddToDataDefinition(def, DataName, DataUnit, SIMCONNECT_DATATYPE.STRING32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                        simconnect?.RegisterDataDefineStruct<string32>(def);
                        return true;

                    case DataType.String128:
                        simconnect?.AddToDataDefinition(def, DataName, DataUnit, SIMCONNECT_DATATYPE.STRING128, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                        simconnect?.RegisterDataDefineStruct<string128>(def);
                        return true;

                    case DataType.String4096:
                        // A string4096 element works only when it was built with a data struct
                        // reference. Without one, registration reports false.
                        if (m_dataObjRef != null)
                        {
                            // The reference must implement IDataStruct. Otherwise the cast yields
                            // null, the call below throws inside the try, and the method returns
                            // false.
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
            return false;
        }

        #endregion

        #region transfer data with simconnect

        /// <summary>
        /// Pack = 1 with a 32-character ByValTStr gives a fixed 32-byte ANSI buffer, matching the
        /// size SimConnect writes for STRING32. Longer text is cut to fit.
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
        /// Only dwData[0] is read, because each element registers exactly one value per definition.
        /// </summary>
        public void GetDataFromSimConnect(SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data)
        {
            switch (base.DataType)
            {
                case DataType.Bool:
                    // The raw value counts as true only when it is above zero, so 0 and negative
                    // values both read as false.
                    base.Bool_ = ((int)(((SIMCONNECT_RECV_SIMOBJECT_DATA)(data)).dwData[0]) > 0);
                    break;

                case DataType.Int:
                    base.Int_ = (int)(((SIMCONNECT_RECV_SIMOBJECT_DATA)(data)).dwData[0]);
                    break;

                case DataType.Long:
                    base.Long_ = (long)(((SIMCONNECT_RECV_SIMOBJECT_DATA)(data)).dwData[0]);
                    break;

                case DataType.Float:
                    base.Float_ = (float)(((SIMCONNECT_RECV_SIMOBJECT_DATA)(data)).dwData[0]);
                    break;

                case DataType.Double:
                    base.Double_ = (double)(((SIMCONNECT_RECV_SIMOBJECT_DATA)(data)).dwData[0]);
                    break;

                case DataType.String32:
                    string32 str32 = (string32)(((SIMCONNECT_RECV_SIMOBJECT_DATA)(data)).dwData[0]);
                    base.String_ = str32.string1;
                    str32.string1 = "";
                    break;

                case DataType.String128:
                    string128 str128 = (string128)(((SIMCONNECT_RECV_SIMOBJECT_DATA)(data)).dwData[0]);
                    base.String_ = str128.string1;
                    str128.string1 = "";
                    break;

                case DataType.String4096:
                    if (m_dataObjRef != null)
                    {
                        // This branch has no try, so an attached object that is not an IDataStruct
                        // throws to the caller here.
                        IDataStruct dataStruct = m_dataObjRef as IDataStruct;
                        dataStruct.GetDataFromSimConnect(data);
                    }
                    break;

                default:
                    break;
            }
        }

        public void SendDataToSimConnect(SimConnect simconnect, DEFINITION def)
        {
            if (simconnect == null) return;
            // Only structured records are written back. Scalar and short-string elements are never
            // sent.
            if (base.DataType != DataType.String4096) return;
            if (m_dataObjRef == null) return;

            try
            {
                IDataStruct dataStruct = m_dataObjRef as IDataStruct;
                // The whole record goes to the user's aircraft object in a single call.
                simconnect?.SetDataOnSimObject(def, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, dataStruct.SimDataObj);
            }

            catch { }
        }

        #endregion

    }


    #endregion


}
