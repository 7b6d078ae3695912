/*
 * Generic base for a data set held as one struct of type T and exchanged with SimConnect as a
 * single block. A derived class implements RegisterToSimConnect_Implemented to add T's variables
 * to a definition, and it can do this with RegisterSimVars. That method reflects over T's fields,
 * takes each field's name and unit from its SimVarDef attribute, and picks the SimConnect datatype
 * from the field's CLR type and, for strings, its MarshalAs SizeConst. RegisterToSimConnect then
 * registers T itself, so received data arrives as a boxed T that GetDataFromSimConnect stores in
 * SimDataStruct. Two reflection-based formatters render the current struct for debugging.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.FlightSimulator.SimConnect;
using System.Runtime.InteropServices;
using FSimIF;

namespace SimConnectClient
{
    /// <summary>
    /// implements the information hiding and the private/public interface for FSimDataStruct 
    /// </summary>
    abstract class FSimClientDataStruct<T> : FSimDataStruct<T>, IDataStruct where T : struct
    {
        #region common data client implementation
        /// <summary>
        /// Hook for derived classes to add variables to def; returning false stops
        /// RegisterToSimConnect before T is registered.
        /// </summary>
        protected abstract bool RegisterToSimConnect_Implemented(SimConnect simconnect, DEFINITION def);

        /// <summary>
        /// get data from simconnect
        /// </summary>
        /// <param name="data"></param>
        public void GetDataFromSimConnect(SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data)
        {
            // dwData[0] holds a boxed T because T was registered for this definition, so the cast
            // unboxes a copy of the whole struct.
            SimDataStruct = (T)data.dwData[0];
        }

        /// <summary>
        /// The order matters: the variables are added first through the hook, and then T is
        /// registered for the same definition. Exceptions from the hook are not caught here, while
        /// a failure in RegisterDataDefineStruct returns false.
        /// </summary>
        public bool RegisterToSimConnect(SimConnect simconnect, DEFINITION def)
        {
            if (RegisterToSimConnect_Implemented(simconnect, def))
            {
                try
                {
                    simconnect?.RegisterDataDefineStruct<T>(def);

                    return true;
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// Adds one variable to def and prints it first when m_logging is set. Exceptions are
        /// swallowed, so one rejected variable does not stop the rest of the loop.
        /// </summary>
        private void RegisterSimVar_low(SimConnect simconnect, DEFINITION def, string name, string unit, SIMCONNECT_DATATYPE dtype)
        {
            if (m_logging) Console.WriteLine(string.Format("Register: {0,-40} - {1,-30} - {2}", name, unit, dtype));

            try
            {
                simconnect?.AddToDataDefinition(def, name, unit, dtype, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            catch { }
        }

        /// <summary>
        /// The definition order follows the order returned by GetFields, and it has to line up with
        /// T's sequential layout for the received bytes to land in the right fields.
        /// </summary>
        protected void RegisterSimVars(SimConnect simconnect, DEFINITION def)
        {
            // Non-public fields are included too, so every instance field declared on T needs a
            // SimVarDef or registration throws.
            FieldInfo[] fields = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);

            // register the fields
            for (int i = 0; i < fields.Length; i++)
            {
                Object[] fieldAttr = fields[i].GetCustomAttributes(false);

                string varName = null;
                string varUnit = null;
                // Stays 0 when the field has no MarshalAs attribute.
                int sizeConstant = 0;

                for (int j = 0; j < fieldAttr.Length; j++)
                {
                    if (fieldAttr[j] is MarshalAsAttribute)
                    {
                        sizeConstant = (fieldAttr[j] as MarshalAsAttribute).SizeConst;
                    }
                    else if (fieldAttr[j] is SimVarDef)
                    {
                        varName = (fieldAttr[j] as SimVarDef).Name;
                        varUnit = (fieldAttr[j] as SimVarDef).Unit;
                    }
                }

                // These ApplicationExceptions are thrown outside any try here and reach whoever
                // called RegisterSimVars.
                if (string.IsNullOrEmpty(varName))
                {
                    throw new ApplicationException("RegisterSimVars - missing SimVarDef for field: " + fields[i].Name);
                }

                // Note: maybe there is a more direct way to find out what we need to register in the channel per field.
                // Instead here we brute force check for field types
                if (fields[i].FieldType == typeof(double))
                {
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.FLOAT64);
                }
                else if (fields[i].FieldType == typeof(int))
                {
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.INT32);
                }
                else if (fields[i].FieldType == typeof(uint))
                {
                    // uint uses INT32 as well, since both are 4 bytes wide; UInt64 is paired with
                    // INT64 the same way further down.
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.INT32);
                }
                else if (fields[i].FieldType == typeof(string))
                {
                    // A string field must carry MarshalAs, and its SizeConst selects the type:
                    // SizeConst 64 gives STRING64, while SizeConst 100 matches no branch and
                    // throws.
                    if (!(fields[i].Attributes.HasFlag(System.Reflection.FieldAttributes.HasFieldMarshal))) throw new ApplicationException("RegisterSimVars - missing MarshalAsAttribute for field: " + fields[i].Name);

                    if (sizeConstant == 8)
                    {
                        RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.STRING8);
                    }
                    else if (sizeConstant == 32)
                    {
                        RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.STRING32);
                    }
                    else if (sizeConstant == 64)
                    {
                        RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.STRING64);
                    }
                    else if (sizeConstant == 128)
                    {
                        RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.STRING128);
                    }
                    else if (sizeConstant == 256)
                    {
                        RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.STRING256);
                    }
                    else if (sizeConstant == 260)
                    {
                        RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.STRING260);
                    }
                    else
                        throw new ApplicationException(string.Format("RegisterSimVars -  unsupported string size {0} for field: {1}", sizeConstant, fields[i].Name));
                }
                else if (fields[i].FieldType == typeof(SIMCONNECT_DATA_LATLONALT))
                {
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.LATLONALT);
                }
                else if (fields[i].FieldType == typeof(SIMCONNECT_DATA_XYZ))
                {
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.XYZ);
                }
                else if (fields[i].FieldType == typeof(SIMCONNECT_DATA_WAYPOINT))
                {
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.WAYPOINT);
                }
                else if (fields[i].FieldType == typeof(float))
                {
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.FLOAT32);
                }
                else if (fields[i].FieldType == typeof(Int64))
                {
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.INT64);
                }
                else if (fields[i].FieldType == typeof(UInt64))
                {
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.INT64);
                }

                else if (fields[i].FieldType == typeof(SIMCONNECT_DATA_MARKERSTATE))
                {
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.MARKERSTATE);
                }

                else if (fields[i].FieldType == typeof(SIMCONNECT_DATA_INITPOSITION))
                {
                    RegisterSimVar_low(simconnect, def, varName, varUnit, SIMCONNECT_DATATYPE.INITPOSITION);
                } 

                else
                {
                    // Any other field type, for example bool or short, has no mapping and aborts
                    // registration.
                    throw new ApplicationException(string.Format("RegisterSimVars - not implemented for Type: {0} of Field {1}", fields[i].FieldType, fields[i].Name));
                }
            }
        }
        #endregion

        #region public FSim Data display

        /// <summary>
        /// debug aid
        /// </summary>
        public string ItemsAsString
        {
            // Formats the struct currently held, so it shows the last values received or set.
            get { return PropsAsString(SimDataStruct); }
        }

        /// <summary>
        /// debug almost json aid
        /// </summary>
        public string ItemsAsJsonString
        {
            get { return PropsAsJsonString(SimDataStruct); }
        }

        #endregion

        #region private debug aid

        /// <summary>
        /// debug aid, see ItemsAsString
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string PropsAsJsonString(T item)
        {
            // Builds a brace-wrapped listing: one line per public field, then the public
            // properties, with each value quoted as its ToString text.
            string outString = "";
            Type type = typeof(T);

            // Note - order of get fields/propteries is not guaranteed
            FieldInfo[] fields = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);

            outString += "{\n";

            for (int i = 0; i < fields.Length; i++)
            {
                // GetValue boxes item each time, which is only a read of the copy passed in.
                outString += string.Format("\t\"{0}\":\t\"{1}\",\n", fields[i].Name, fields[i].GetValue(item));
            }

            PropertyInfo[] properties = type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);

            for (int i = 0; i < properties.Length; i++)
            {
                outString += string.Format("\t\"{0}\": \t\"{1}\"", properties[i].Name, properties[i].GetValue(item));
                // A comma is written only between properties, not after the last one.
                if (i < properties.Length - 1) outString += ",\n";
            }

            outString += "\n}\n";
            return outString;
        }

        /// <summary>
        /// debug aid, see ItemsAsString
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string PropsAsString(T item)
        {
            // Plain-text version: a header plus one line per public field, then the same for
            // public properties.
            string outString = "";
            Type type = typeof(T);

            // Note - order of get fields/propteries is not guaranteed
            FieldInfo[] fields = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
            outString += string.Format("Public Fields:\n");

            for (int i = 0; i < fields.Length; i++)
            {
                // Names are left-aligned and padded to 40 characters so that the values line up in
                // a column.
                outString += string.Format("\t{0,-40}:\t{1}\n", fields[i].Name, fields[i].GetValue(item));
            }

            PropertyInfo[] properties = type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
            outString += string.Format("Public Properties:\n");
            for (int i = 0; i < properties.Length; i++)
            {
                outString += string.Format("\t{0,-40}:\t{1}\n", properties[i].Name, properties[i].GetValue(item));
            }
            return outString;
        }
        #endregion

        #region private interface implementation

        /// <summary>
        /// Explicit implementation that exposes the base's SimDataObj to IDataStruct users;
        /// SendDataToSimConnect passes this object to SetDataOnSimObject.
        /// </summary>
        object IDataStruct.SimDataObj { get => SimDataObj; }

        #endregion
    }

}
