/*
 * Exposes the aircraft panel as read properties and write setters: identity, lights, fuel,
 * electrical, de-ice and engine start. Reads pull from the shared singleton data structures.
 * Writes turn a requested state into a control message that is handed to the client. The
 * constructor registers the module with the client singleton and subscribes to its data-arrival
 * event. ResetModule queues requests for six data sets, and the arrival handler passes on
 * notifications only for those same six. No setter writes a data structure itself, so a read shows
 * whatever the structure last held.
 */
using System;
using FSimClientIF;
using FSimClientIF.Modules;

namespace SimConnectClient.Modules
{
    /// <summary>
    /// this module combines panel related data.
    /// </summary>
    class PanelModule : DumpClass<PanelModule>, IPanel
    {
        /// <summary>
        /// Each construction registers this instance with the client singleton and adds one handler
        /// to its DataArrived event. Two instances would therefore both be registered and both be
        /// notified. The event also keeps a reference to each instance.
        /// </summary>
        public PanelModule()
            : base()
        {
            // The name is assigned before RegisterModule, so the module already carries it when it
            // is handed to the client.
            p_moduleName = "PanelModule@Module";
            SimConnectClient.Instance.RegisterModule(this);
            SimConnectClient.Instance.DataArrived += Instance_DataArrived;
        }

        /// <summary>
        /// The getter returns true unconditionally and the setter discards its value. Assigning
        /// false leaves Enabled reading true.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                //return module is enabled when SimConnect is open
                return true;
            }
            set
            {
                //this module can not influenced by toggle
            }
        }

        /// <summary>
        /// Queues one data request for each of the six data sets whose names Instance_DataArrived
        /// accepts. Five requests share one argument and the design request uses another. AtcData,
        /// which AcftID reads, is not requested here.
        /// </summary>
        public override void ResetModule()
        {
            //this function must be called whenever the aircraft or the simulator is changed
            //reset is a "power off" condition for the module
            SimConnectClient.Instance.AddDataRequest(Data.AircraftData.SimClientRequest(2));
            SimConnectClient.Instance.AddDataRequest(Data.ElectricalData.SimClientRequest(2));
            SimConnectClient.Instance.AddDataRequest(Data.LightsData.SimClientRequest(2));
            SimConnectClient.Instance.AddDataRequest(Data.FuelData.SimClientRequest(2));
            SimConnectClient.Instance.AddDataRequest(Data.EngineData.SimClientRequest(2));
            SimConnectClient.Instance.AddDataRequest(Data.DesignData.SimClientRequest(50));
        }

        /// <summary>
        /// No periodic work: the tick value is ignored, and all updates come through the
        /// data-arrival event instead.
        /// </summary>
        public override void PaceModule(UInt64 tick_msec)
        {
        }

        /// <summary>
        /// Method provides update of data. although this method is public - only for Client internal usage
        /// </summary>
        protected override void UpdateModule()
        {
            //probaby no need
        }

        /// <summary>
        /// Filters the client's data-arrival events down to the six data sets requested in
        /// ResetModule and passes the matching name on through OnDataArrival. For example, an
        /// arrival named after AtcData fails all six comparisons and is dropped without
        /// notification, even though AcftID reads that structure.
        /// </summary>
        private void Instance_DataArrived(object sender, ClientDataArrivedEventArgs e)
        {
            // Comparison is by string equality on each data set's DataName, so a data set is
            // forwarded only if its name matches exactly.
            if (e.DataRefName == Data.AircraftData.Instance.DataName || e.DataRefName == Data.ElectricalData.Instance.DataName || e.DataRefName == Data.LightsData.Instance.DataName
                || e.DataRefName == Data.FuelData.Instance.DataName || e.DataRefName == Data.EngineData.Instance.DataName|| e.DataRefName == Data.DesignData.Instance.DataName)
            {
                OnDataArrival(e.DataRefName);
            }
        }

        /// <summary>
        /// Returns fixed placeholder text rather than JSON, because the module serves data from
        /// several structures instead of one.
        /// </summary>
        public override string SimVarsAsJsonString
        {
            get
            {
                //probaby no need
                return "n.a. mixed bag of data";
            }
        }

        public string AcftID
        {
            get
            {
                // Read from the ATC data structure, which this module neither requests nor filters
                // for, so no arrival notification from this module signals a change here.
                return Data.AtcData.Instance.SimDataStruct.AcftID;
            }
        }
        public string AcftConfigFile
        {
            get
            {
                // The configuration value is the aircraft title field of the aircraft data
                // structure.
                return Data.AircraftData.Instance.SimDataStruct.AcftTitle;
            }
        }
        public int NumEngines
        {
            get
            {
                // Engine count and engine type both come from the engine data structure, so they
                // change together when engine data arrives.
                return Data.EngineData.Instance.SimDataStruct.NumberOfEngines;
            }
        }
        public FSimClientIF.EngineType EngineType
        {
            get
            {
                return Data.EngineData.Instance.SimDataStruct.Engine_type;
            }
        }

        //Lighting
        public bool Lights_Strobes_available
        {
            // Read-only capability flag from the lights structure. It has no setter, unlike the
            // switchable lights below.
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Strobes_avaliable;
            }
        }
        public bool Parkbrake_on
        {
            get
            {
                // The park brake is read from the aircraft data structure, not the lights
                // structure, and is read-only here.
                return Data.AircraftData.Instance.SimDataStruct.Parkbrake_on;
            }
        }
        public bool Lights_Taxi 
        { 
            // Each light property follows one pattern: the getter reads the matching flag in the
            // lights structure, and the setter maps true to Enable and false to Disable. The
            // setter then hands the resulting control message to the client and does not touch the
            // structure.
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Taxi_on;
            }
            set
            {
                // Assigning false always sends an explicit Disable rather than a toggle, so
                // assigning the same value twice sends the same command twice.
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.LightsTaxi(value ? CmdMode.Enable : CmdMode.Disable));
            }            
        }
        public bool Lights_Landing
        {
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Landing_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.LightsLanding(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool Lights_Strobe
        {
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Strobe_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.LightsStrobe(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool Lights_Beacon
        {
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Beacon_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.LightsBeacon(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool Lights_Nav
        {
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Nav_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.LightsNav(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool Lights_Wing
        {
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Wing_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.LightsWing(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool Lights_Logo
        {
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Logo_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.LightsLogo(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool Lights_Panel
        {
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Panel_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.LightsPanel(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool Lights_Cabin
        {
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Cabin_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.LightsCabin(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool Lights_Pedestral
        {
            get
            {
                return Data.LightsData.Instance.SimDataStruct.Pedestral_on;
            }
            set
            {
                // The setter sends the pedestal light command built by the aircraft control class.
                // The getter reads the flag with the same spelling from the lights structure.
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.LightsPedestral(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }

        //Fuel
        //definition of the fuel tanks, that means which one is in use is a basic element of the aircraft design
        //If a fields indicates a value >0 the corresponding tank is defined
        //Tank selector can select between the 4 or 5 standard definition
        public int NumFuelSelectors
        {
            // Count of fuel tank selectors from the fuel structure. It is read-only and depends on
            // fuel data having arrived.
            get
            {
                return Data.FuelData.Instance.SimDataStruct.NumberOfFueltankSelectors;
            }
        }

        public bool CrossfeedValve_open
        {
            get
            {
                // Crossfeed and fuel dump are read-only here; neither property has a setter.
                return Data.FuelData.Instance.SimDataStruct.CrossfeedValve_open;
            }
        }
        public bool FuelDump_switch
        {
            get
            {
                return Data.FuelData.Instance.SimDataStruct.FuelDump_switch;
            }
        }

        /// <summary>
        /// The pump state is passed through as a SwitchState in both directions, unlike the boolean
        /// switches that go through CmdMode. Any SwitchState value assigned is forwarded unchanged
        /// for engine 1.
        /// </summary>
        public SwitchState FuelPump1_state
        {
            get
            {
                return Data.FuelData.Instance.SimDataStruct.FuelPump_on(EngineNum.ENGINE1);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.FuelCtrl.FuelPump(EngineNum.ENGINE1, value));
            }
        }
        public SwitchState FuelPump2_state
        {
            get
            {
                return Data.FuelData.Instance.SimDataStruct.FuelPump_on(EngineNum.ENGINE2);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.FuelCtrl.FuelPump(EngineNum.ENGINE2, value));
            }
        }

        /// <summary>
        /// The boolean goes directly to FuelValve without conversion to CmdMode, so true and false
        /// reach the fuel control as given.
        /// </summary>
        public bool FuelValve1_on
        {
            get
            {
                return Data.FuelData.Instance.SimDataStruct.FuelValve_on(EngineNum.ENGINE1);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.FuelCtrl.FuelValve(EngineNum.ENGINE1, value));
            }
        }
        public bool FuelValve2_on
        {
            get
            {
                return Data.FuelData.Instance.SimDataStruct.FuelValve_on(EngineNum.ENGINE2);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.FuelCtrl.FuelValve(EngineNum.ENGINE2, value));
            }
        }
        /// <summary>
        /// The selector is indexed by engine. The getter reads the tank selected for engine 1, and
        /// the setter forwards the chosen FuelTank value for that engine unchanged.
        /// </summary>
        public FuelTank TankSelector1
        {
            get
            {
                return Data.FuelData.Instance.SimDataStruct.TankSelector(EngineNum.ENGINE1);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.FuelCtrl.FuelSelector(EngineNum.ENGINE1, value));
            }
        }
        public FuelTank TankSelector2
        {
            get
            {
                return Data.FuelData.Instance.SimDataStruct.TankSelector(EngineNum.ENGINE2);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.FuelCtrl.FuelSelector(EngineNum.ENGINE2, value));
            }
        }

        /// <summary>
        /// Method checks the Capacity of the FuelTank as defined in FlightModel.cfg file.
        /// </summary>
        /// <param name="tank">Fuel Tank to be checked</param>
        /// <returns>true, if the indicated tank has a capacity above zero</returns>
        public bool FuelTankUsed(FuelTank tank) 
        {
            // Maps each listed tank to its capacity field and reports whether that capacity is
            // strictly above zero. For example, LEFTAUX with 0.0 gallons gives false and with 12.5
            // gives true. A negative or NaN capacity also gives false, because the comparison
            // fails.
            switch (tank)
            {
                case FuelTank.CENTER1: return Data.FuelData.Instance.SimDataStruct.FuelCapacityCenter_gal > 0.0F;
                case FuelTank.CENTER2: return Data.FuelData.Instance.SimDataStruct.FuelCapacityCenter2_gal > 0.0F;
                case FuelTank.CENTER3: return Data.FuelData.Instance.SimDataStruct.FuelCapacityCenter3_gal > 0.0F;
                case FuelTank.LEFT: return Data.FuelData.Instance.SimDataStruct.FuelCapacityLeft_gal > 0.0F;
                case FuelTank.LEFTMAIN: return Data.FuelData.Instance.SimDataStruct.FuelCapacityLeftMain_gal > 0.0F;
                case FuelTank.LEFTAUX: return Data.FuelData.Instance.SimDataStruct.FuelCapacityLeftAux_gal > 0.0F;
                case FuelTank.LEFTTIP: return Data.FuelData.Instance.SimDataStruct.FuelCapacityLeftTip_gal > 0.0F;
                case FuelTank.RIGHT: return Data.FuelData.Instance.SimDataStruct.FuelCapacityRight_gal > 0.0F;
                case FuelTank.RIGHTMAIN: return Data.FuelData.Instance.SimDataStruct.FuelCapacityRightMain_gal > 0.0F;
                case FuelTank.RIGHTAUX: return Data.FuelData.Instance.SimDataStruct.FuelCapacityRightAux_gal > 0.0F;
                case FuelTank.RIGHTTIP: return Data.FuelData.Instance.SimDataStruct.FuelCapacityRightTip_gal > 0.0F;
                // Any FuelTank value not listed above falls through to false, as if the tank had
                // no capacity.
                default: return false;
            }
        }
        public float FuelPressure1_psi
        {
            get
            {
                // The explicit cast converts the per-engine pressure value to the float this
                // property returns.
                return (float)Data.FuelData.Instance.SimDataStruct.FuelPressure_psi(EngineNum.ENGINE1);
            }
        }
        public float FuelPressure2_psi
        {
            get
            {
                return (float)Data.FuelData.Instance.SimDataStruct.FuelPressure_psi(EngineNum.ENGINE2);
            }
        }

        //Electrical
        public bool Bat1_on
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Batt1_on;
            }
            set
            {
                // The battery switch maps true to Enable and false to Disable. Battery 2 uses the
                // same pattern with its own command.
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.Battery1Switch(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public float Bat1_volt
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Batt1_voltage;
            }
        }
        public float Bat1_amp
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Batt1_current;
            }
        }
        public float Bat1_prct
        {
            get
            {
                // The charge percentage comes from the estimated capacity field, not from voltage,
                // so it can differ from what Bat1_volt suggests.
                return Data.ElectricalData.Instance.SimDataStruct.EstimatedCapacity1_prct;
            }
        }
        public bool Bat1_charging
        {
            get
            {
                // Charging state is read-only, with one flag per battery in the electrical
                // structure.
                return Data.ElectricalData.Instance.SimDataStruct.Bat1_charging;
            }
        }

        public bool Bat2_on
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Batt2_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.Battery2Switch(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public float Bat2_volt
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Batt2_voltage;
            }
        }
        public float Bat2_amp
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Batt2_current;
            }
        }
        public float Bat2_prct
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.EstimatedCapacity2_prct;
            }
        }
        public bool Bat2_charging
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Bat2_charging;
            }
        }

        public float BatBus1_volt
        {
            get
            {
                // Battery bus, main bus, electrical bus and generator bus readings are read-only
                // and each maps to one field of the electrical structure. For example,
                // EloBus1_volt reads Bus1_voltage.
                return Data.ElectricalData.Instance.SimDataStruct.BatteryBus1_voltage;
            }
        }
        public float BatBus1_amp
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.BatteryBus1_current;
            }
        }
        public float BatBus2_volt
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.BatteryBus2_voltage;
            }
        }
        public float BatBus2_amp
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.BatteryBus2_current;
            }
        }
        public float BusMain_voltage
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.BusMain_voltage;
            }
        }
        public float BusMain_current
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.BusMain_current;
            }
        }
        public float EloBus1_volt
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Bus1_voltage;
            }
        }
        public float EloBus1_amp
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Bus1_current;
            }
        }
        public float EloBus2_volt
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Bus2_voltage;
            }
        }
        public float EloBus2_amp
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Bus2_current;
            }
        }
        public bool Avionics1_on
        {
            get
            {
                // Avionics switches use the Enable or Disable mapping, with separate commands for
                // bus 1 and bus 2.
                return Data.ElectricalData.Instance.SimDataStruct.Avionics1_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.Avionics1Switch(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool Avionics2_on
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.Avionics2_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.Avionics2Switch(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public float GenAltBus1_volt
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.GenAltBus1_voltage;
            }
        }
        public float GenAltBus1_amp
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.GenAltBus1_current;
            }
        }
        public float GenAltBus2_volt
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.GenAltBus2_voltage;
            }
        }
        public float GenAltBus2_amp
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.GenAltBus2_current;
            }
        }

        public bool AltGen1_on
        {
            get
            {
                // Reads the alternator or generator state per engine. There is no setter, so
                // callers must use AltGen1_toggle to change it.
                return Data.ElectricalData.Instance.SimDataStruct.AltGen_on(EngineNum.ENGINE1);
            }
            //set is missing, but toggle is provided as method
        }
        public void AltGen1_toggle()
        {
            // Sends Toggle for engine 1, which flips the current state rather than setting a
            // target. Calling it twice returns the switch to where it started.
            SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.Alternator_Engine(EngineNum.ENGINE1, CmdMode.Toggle));
        }
        public bool AltGen2_on
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.AltGen_on(EngineNum.ENGINE2);
            }
            //set is missing, but toggle is provided as method
        }
        public void AltGen2_toggle()
        {
            SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.Alternator_Engine(EngineNum.ENGINE2, CmdMode.Toggle));
        }

        public bool GPU_active
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.GPU_active;
            }
            set
            {
                // GPU and APU master states are both read from the electrical structure and set
                // with Enable or Disable commands.
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.GpuSwitch(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool APU_active
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.APU_active;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.ApuSwitch(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool APU1_on
        {
            get
            {
                // The getters read separate per-engine APU generator states, but both setters send
                // the same ApuGeneratorSwitch command without an engine number. For example,
                // assigning APU2_on = false sends the same Disable message as APU1_on = false.
                return Data.ElectricalData.Instance.SimDataStruct.APU_Gen_on(EngineNum.ENGINE1);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.ApuGeneratorSwitch(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool APU2_on
        {
            get
            {
                return Data.ElectricalData.Instance.SimDataStruct.APU_Gen_on(EngineNum.ENGINE2);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.ApuGeneratorSwitch(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool APU_BleedAir_active
        {
            get
            {
                // Bleed air is read from the electrical structure and switched with its own APU
                // bleed air command.
                return Data.ElectricalData.Instance.SimDataStruct.APU_BleedAir_active;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.ApuBleedAir(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }

        //DeIce            
        public bool DeIce_Pitot
        {
            get
            {
                // Pitot heat is read from the aircraft data structure and set with an explicit
                // Enable or Disable, so the assigned value is the target state.
                return Data.AircraftData.Instance.SimDataStruct.DEICE_PitotSw_on;
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.PitotHeat(value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public float Iceing_Pitot_prct
        {
            get
            {
                return Data.AircraftData.Instance.SimDataStruct.ICEING_Pitot_prct;
            }
        }
        public bool DeIce_Struct
        {
            get
            {
                // Read-only structural de-ice switch state. Changing it goes through
                // DeIce_Struct_Toggle.
                return Data.AircraftData.Instance.SimDataStruct.DEICE_StructSw_on;
            }
        }
        public bool DeIce_Struct_Toggle
        {
            set
            {
                // A write-only trigger: assigning true sends one Toggle and assigning false sends
                // nothing. Two true assignments flip the structural de-ice twice and leave it
                // unchanged.
                if (value) SimConnectClient.Instance.HandleMessage(Ctrl.AircraftCtrl.AntiIce_Struct(CmdMode.Toggle));
            }
        }
        public float Iceing_Struct_prct
        {
            get
            {
                return Data.AircraftData.Instance.SimDataStruct.ICEING_Struct_prct;
            }
        }
       public bool DeIce_Engine1
        {
            get
            {
                // Engine anti-ice is read per engine from the engine structure and set through the
                // engine control with an engine number and Enable or Disable.
                return Data.EngineData.Instance.SimDataStruct.AntiIce_on(EngineNum.ENGINE1);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.EngineCtrl.AntiIce_Engine(EngineNum.ENGINE1, value? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool DeIce_Engine2
        {
            get
            {
                return Data.EngineData.Instance.SimDataStruct.AntiIce_on(EngineNum.ENGINE2);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.EngineCtrl.AntiIce_Engine(EngineNum.ENGINE2, value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool DeIce_Prop_Toggle
        {
            set
            {
                // Sends a single propeller anti-ice Toggle without an engine number, only when
                // assigned true. Its effect appears in the separate per-engine readings below.
                if (value) SimConnectClient.Instance.HandleMessage(Ctrl.EngineCtrl.AntiIce_Prop(CmdMode.Toggle));
            }
        }
        public bool DeIce_Prop1
        {
            get
            {
                // Read-only per-engine propeller anti-ice state from the engine structure.
                return Data.EngineData.Instance.SimDataStruct.PropAntiIce_on(EngineNum.ENGINE1);
            }
        }
        public bool DeIce_Prop2
        {
            get
            {
                return Data.EngineData.Instance.SimDataStruct.PropAntiIce_on(EngineNum.ENGINE2);
            }
        }

        //Engine
        public bool Starter1_on
        {
            get
            {
                // The starter is read per engine. Assigning true sends Enable and false sends
                // Disable for that engine only.
                return Data.EngineData.Instance.SimDataStruct.Starter_on(EngineNum.ENGINE1);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.EngineCtrl.Starter(EngineNum.ENGINE1, value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool Starter2_on
        {
            get
            {
                return Data.EngineData.Instance.SimDataStruct.Starter_on(EngineNum.ENGINE2);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.EngineCtrl.Starter(EngineNum.ENGINE2, value ? CmdMode.Enable : CmdMode.Disable));
            }
        }
        public bool TurbIgnition1_on
        {
            get
            {
                // The boolean getter reads TurbIgnition_on, a separate field from
                // TurbIgnition_state. The setter maps true to ON and false to OFF and calls the
                // same TurbIgnition control as the state property.
                return Data.EngineData.Instance.SimDataStruct.TurbIgnition_on(EngineNum.ENGINE1);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.EngineCtrl.TurbIgnition(EngineNum.ENGINE1, value ? SwitchState.ON : SwitchState.OFF));
            }
        }
        public bool TurbIgnition2_on
        {
            get
            {
                return Data.EngineData.Instance.SimDataStruct.TurbIgnition_on(EngineNum.ENGINE2);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.EngineCtrl.TurbIgnition(EngineNum.ENGINE2, value ? SwitchState.ON : SwitchState.OFF));
            }
        }
        public SwitchState TurbIgnition1_state
        {
            get
            {
                // Exposes the full SwitchState for turbine ignition. The setter forwards any
                // SwitchState value unchanged, so states other than ON and OFF can be sent this
                // way but not through TurbIgnition1_on.
                return Data.EngineData.Instance.SimDataStruct.TurbIgnition_state(EngineNum.ENGINE1);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.EngineCtrl.TurbIgnition(EngineNum.ENGINE1, value));
            }
        }
        public SwitchState TurbIgnition2_state
        {
            get
            {
                return Data.EngineData.Instance.SimDataStruct.TurbIgnition_state(EngineNum.ENGINE2);
            }
            set
            {
                SimConnectClient.Instance.HandleMessage(Ctrl.EngineCtrl.TurbIgnition(EngineNum.ENGINE2, value));
            }
        }
    }
}
