/*
 * Describes the simulator's electrical state as a fixed-layout struct and provides a single shared
 * object that registers the struct's variables with SimConnect and builds poll requests for it.
 * Each field carries a SimVarDef attribute that names a simulation variable and its unit.
 * Sequential layout with Pack = 1 keeps the fields in declaration order with no padding between
 * them. ElectricalData is created lazily on first use. SimClientRequest hands that instance to
 * FSimClientRequest, and the base class calls RegisterToSimConnect_Implemented to declare the
 * variables on a SimConnect connection.
 */
using Microsoft.FlightSimulator.SimConnect;
using FSimClientIF;
using System;
using System.Runtime.InteropServices;

namespace SimConnectClient.Data
{
    /// <summary>
    /// ELECTRICAL data
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ElectricalPropsStruct
    {
        /// <summary>
        /// Bool variables are stored in a 4-byte int field and exposed through a bool property. Any
        /// value above zero reads as true, so both 0 and negative values read as false.
        /// </summary>
        [SimVarDef("ELECTRICAL MASTER BATTERY", "Bool")]
        private int MasterBatt_on_;
        public bool MasterBatt_on { get { return this.MasterBatt_on_ > 0; } }

        [SimVarDef("ELECTRICAL MASTER BATTERY:1", "Bool")]
        private int Batt1_on_;
        public bool Batt1_on { get { return this.Batt1_on_ > 0; } }

        [SimVarDef("ELECTRICAL MASTER BATTERY:2", "Bool")]
        private int Batt2_on_;
        public bool Batt2_on { get { return this.Batt2_on_ > 0; } }

        /// <summary>
        /// Most groups declare the unindexed variable first, then its ":1" and ":2" variants.
        /// Because the layout is sequential, reordering or inserting fields changes the struct's
        /// byte layout.
        /// </summary>
        [SimVarDef("ELECTRICAL BATTERY VOLTAGE", "volt")]
        public float BattMain_voltage;

        [SimVarDef("ELECTRICAL BATTERY VOLTAGE:1", "volt")]
        public float Batt1_voltage;

        [SimVarDef("ELECTRICAL BATTERY VOLTAGE:2", "volt")]
        public float Batt2_voltage;

        [SimVarDef("ELECTRICAL BATTERY LOAD", "ampere")]
        public float BattMain_current;
        
        [SimVarDef("ELECTRICAL BATTERY LOAD:1", "ampere")]
        public float Batt1_current;

        [SimVarDef("ELECTRICAL BATTERY LOAD:2", "ampere")]
        public float Batt2_current;

        [SimVarDef("ELECTRICAL BATTERY ESTIMATED CAPACITY PCT", "percent over 100")]
        public float EstimatedCapacityMain_prct;

        [SimVarDef("ELECTRICAL BATTERY ESTIMATED CAPACITY PCT:1", "percent over 100")]
        public float EstimatedCapacity1_prct;

        [SimVarDef("ELECTRICAL BATTERY ESTIMATED CAPACITY PCT:2", "percent over 100")]
        public float EstimatedCapacity2_prct;
        
        [SimVarDef("ELECTRICAL BATTERY BUS VOLTAGE", "volt")]
        public float BatteryBus_voltage;

        [SimVarDef("ELECTRICAL BATTERY BUS VOLTAGE:1", "volt")]
        public float BatteryBus1_voltage;

        [SimVarDef("ELECTRICAL BATTERY BUS VOLTAGE:2", "volt")]
        public float BatteryBus2_voltage;
        
        [SimVarDef("ELECTRICAL BATTERY BUS AMPS", "ampere")]
        public float BatteryBus_current;
        /// <summary>
        /// A current of exactly 0 gives false, so an idle bus is not reported as charging. For
        /// example, -2.5 A gives true and 3.0 A gives false.
        /// </summary>
        public bool MainBatt_charging { get { return this.BatteryBus_current < 0; } } // negative charge -> charging

        [SimVarDef("ELECTRICAL BATTERY BUS AMPS:1", "ampere")]
        public float BatteryBus1_current;
        public bool Bat1_charging { get { return this.BatteryBus1_current < 0; } }

        [SimVarDef("ELECTRICAL BATTERY BUS AMPS:2", "ampere")]
        public float BatteryBus2_current;
        public bool Bat2_charging { get { return this.BatteryBus2_current < 0; } }

        [SimVarDef("ELECTRICAL MAIN BUS VOLTAGE", "volt")]
        public float BusMain_voltage;

        [SimVarDef("ELECTRICAL MAIN BUS VOLTAGE:1", "volt")]
        public float Bus1_voltage;

        [SimVarDef("ELECTRICAL MAIN BUS VOLTAGE:2", "volt")]
        public float Bus2_voltage;
        
        [SimVarDef("ELECTRICAL MAIN BUS AMPS", "ampere")]
        public float BusMain_current;

        [SimVarDef("ELECTRICAL MAIN BUS AMPS:1", "ampere")]
        public float Bus1_current;

        [SimVarDef("ELECTRICAL MAIN BUS AMPS:2", "ampere")]
        public float Bus2_current;

        /// <summary>
        /// Only the indexed ":1" and ":2" avionics switches are declared here; there is no
        /// unindexed avionics switch field.
        /// </summary>
        [SimVarDef("AVIONICS MASTER SWITCH:1", "Bool")]
        private int Avionics1_on_;
        public bool Avionics1_on { get { return this.Avionics1_on_ > 0; } }

        [SimVarDef("AVIONICS MASTER SWITCH:2", "Bool")]
        private int Avionics2_on_;
        public bool Avionics2_on { get { return this.Avionics2_on_ > 0; } }

        [SimVarDef("ELECTRICAL AVIONICS BUS VOLTAGE", "volt")]
        public float AvBusMain_voltage;
        
        [SimVarDef("ELECTRICAL AVIONICS BUS VOLTAGE:1", "volt")]
        public float AvBus1_voltage;
        
        [SimVarDef("ELECTRICAL AVIONICS BUS VOLTAGE:2", "volt")]
        public float AvBus2_voltage;
        
        [SimVarDef("ELECTRICAL AVIONICS BUS AMPS", "ampere")]
        public float AvBusMain_current;
        
        [SimVarDef("ELECTRICAL AVIONICS BUS AMPS:1", "ampere")]
        public float AvBus1_current;
        
        [SimVarDef("ELECTRICAL AVIONICS BUS AMPS:2", "ampere")]
        public float AvBus2_current;
        
        [SimVarDef("ELECTRICAL GENALT BUS VOLTAGE:1", "volt")]
        public float GenAltBus1_voltage;

        [SimVarDef("ELECTRICAL GENALT BUS VOLTAGE:2", "volt")]
        public float GenAltBus2_voltage;

        [SimVarDef("ELECTRICAL GENALT BUS AMPS:1", "ampere")]
        public float GenAltBus1_current;

        [SimVarDef("ELECTRICAL GENALT BUS AMPS:2", "ampere")]
        public float GenAltBus2_current;

        [SimVarDef("EXTERNAL POWER CONNECTION ON", "Bool")]
        private int GPU_active_;
        public bool GPU_active { get { return this.GPU_active_ > 0; } }
        
        [SimVarDef("APU SWITCH", "Bool")]
        private int APU_active_;
        public bool APU_active { get { return this.APU_active_ > 0; } }
        
        /// <summary>
        /// The four APU generator switches have no individual properties. They are read only
        /// through APU_Gen_on.
        /// </summary>
        [SimVarDef("APU GENERATOR SWITCH:1", "Bool")]
        private int APU_Gen1_on_;
        [SimVarDef("APU GENERATOR SWITCH:2", "Bool")]
        private int APU_Gen2_on_;
        [SimVarDef("APU GENERATOR SWITCH:3", "Bool")]
        private int APU_Gen3_on_;
        [SimVarDef("APU GENERATOR SWITCH:4", "Bool")]
        private int APU_Gen4_on_;
        /// <summary>
        /// Picks the field that matches the engine number and tests whether it is above zero. Num1
        /// through Num4 map to fields 1 through 4, and any other EngineNum value returns false. For
        /// example, Num2 with APU_Gen2_on_ equal to 1 returns true.
        /// </summary>
        public bool APU_Gen_on(EngineNum engine)
        {
            if (engine == EngineNum.Num1) return this.APU_Gen1_on_ > 0;
            if (engine == EngineNum.Num2) return this.APU_Gen2_on_ > 0;
            if (engine == EngineNum.Num3) return this.APU_Gen3_on_ > 0;
            return engine == EngineNum.Num4 ? this.APU_Gen4_on_ > 0 : false;
        }

        /// <summary>
        /// Exposed the same way as the other Bool fields: a private int behind a read-only bool
        /// property.
        /// </summary>
        [SimVarDef("BLEED AIR APU", "Bool")]
        private int APU_BleedAir_active_;
        public bool APU_BleedAir_active { get { return this.APU_BleedAir_active_ > 0; } }
        
        /// <summary>
        /// The four alternator switches follow the same private-field pattern as the APU generators
        /// and are read only through AltGen_on.
        /// </summary>
        [SimVarDef("GENERAL ENG MASTER ALTERNATOR:1", "Bool")]
        private int AltGen1_on_;
        [SimVarDef("GENERAL ENG MASTER ALTERNATOR:2", "Bool")]
        private int AltGen2_on_;
        [SimVarDef("GENERAL ENG MASTER ALTERNATOR:3", "Bool")]
        private int AltGen3_on_;
        [SimVarDef("GENERAL ENG MASTER ALTERNATOR:4", "Bool")]
        private int AltGen4_on_;
        /// <summary>
        /// Uses the same mapping as APU_Gen_on. Num1 through Num4 select fields 1 through 4, and
        /// any other engine value returns false instead of throwing.
        /// </summary>
        public bool AltGen_on(EngineNum engine)
        {
            if (engine == EngineNum.Num1) return this.AltGen1_on_ > 0;
            if (engine == EngineNum.Num2) return this.AltGen2_on_ > 0;
            if (engine == EngineNum.Num3) return this.AltGen3_on_ > 0;
            return engine == EngineNum.Num4 ? this.AltGen4_on_ > 0 : false;
        }
    }

    /// <summary>
    /// ELECTRICAL data
    /// </summary>
    sealed class ElectricalData : FSimClientDataStruct<ElectricalPropsStruct>
    {
        #region Singleton
        /// <summary>
        /// singleton instance
        /// </summary>
        static readonly Lazy<ElectricalData> lazy = new Lazy<ElectricalData>(() => new ElectricalData());

        /// <summary>
        /// The first read of lazy.Value runs the private constructor. Later reads return that same
        /// object, and Lazy's default mode lets only one thread create it.
        /// </summary>
        public static ElectricalData Instance { get { return lazy.Value; } }

        /// <summary>
        /// SimClientRequest template for TaskData
        /// </summary>
        /// <param name="poll_x100ms">polling time in x100ms</param>
        /// <returns></returns>
        public static FSimClientRequest SimClientRequest(int poll_x100ms = 10)
        {
            // The instance's DataName and the instance itself go into the request, so every
            // request shares one data object. The default of 10 means a poll interval of 10 × 100
            // ms, which is one second.
            return FSimClientRequest.DataRequest_struct(Instance.DataName, Instance, poll_x100ms);
        }
        #endregion // Singleton

        /// <summary>
        /// Contructor
        /// </summary>
        ElectricalData()
        {
            // Set in the private constructor, so the name is already in place when Instance is
            // first returned to SimClientRequest.
            m_dataName = "Electrical@Prefab";
            SetLoggingOn();
        }

        /// <summary>
        /// Returns true only if RegisterSimVars completes without an exception.
        /// </summary>
        protected override bool RegisterToSimConnect_Implemented(SimConnect simconnect, DEFINITION def)
        {
            try
            {
                // Works on the definition id passed in by the caller; this override keeps no state
                // of its own.
                RegisterSimVars(simconnect, def);
                return true;
            }
            catch (ApplicationException e)
            {
                // Only ApplicationException is caught here: its message is written to the console
                // and the method falls through to return false. Exceptions of any other type
                // propagate to the caller.
                System.Console.WriteLine("RegisterToSimConnect_Implemented - Exception\n" + e.Message);
            }
            return false;
        }
    }
}
