/*
 * Serves the simulator's engine readings through the engine interface, and lets callers set
 * throttle, mixture and propeller levers for all engines at once. The constructor registers the
 * module with the client singleton and subscribes to its DataArrived event. ResetModule queues the
 * engine data request. Incoming events are filtered by data name before OnDataArrival is called.
 * Each getter reads the current EngineData or HudBarData struct on every access, with no caching,
 * and several engine 1 and 2 values pass through LVarClient's LVars functions first. The three
 * lever setters send control messages through the client's HandleMessage.
 */
using System;

using FSimClientIF;
using FSimClientIF.Modules;

using SimConnectClient.Data;
using SimConnectClient.Data.LVarData;
using SimConnectClient.Ctrl;

namespace SimConnectClient.Modules
{
    class EngineModule : DumpClass<EngineModule>, FSimClientIF.Modules.IEngine
    {
        /// <summary>
        /// Pounds-to-kilograms factor for the kg/h fuel flow properties; for example 100 lb/h times
        /// 0.453592 gives about 45.36 kg/h.
        /// </summary>
        private const float c_KgPerLbs = 0.453592f;

        /// <summary>
        /// Registration and event subscription happen here, so every instance created adds its own
        /// DataArrived handler to the shared client.
        /// </summary>
        public EngineModule()
        {
            p_moduleName = "Engine@Module";
            SimConnectClient.Instance.RegisterModule(this);

            SimConnectClient.Instance.DataArrived += Instance_DataArrived;
        }

        /// <summary>
        /// The getter always returns true and the setter drops the value, so this property cannot
        /// switch the module off.
        /// </summary>
        public override bool Enabled { get { return true; } set { } }

        override public void ResetModule()
        {
            // Queues the engine data request with the client; the properties below read
            // EngineData's struct, which this request is for.
            SimConnectClient.Instance.AddDataRequest(EngineData.SimClientRequest(2));
        }

        /// <summary>
        /// Nothing is paced here; the tick value is ignored.
        /// </summary>
        override public void PaceModule(UInt64 tick_msec)
        {
        }

        /// <summary>
        /// Nothing to update here; the values are read straight from the data structs when a
        /// property is accessed.
        /// </summary>
        override protected void UpdateModule()
        {
        }

        /// <summary>
        /// Only events whose DataRefName matches EngineData's name reach OnDataArrival. Arrivals
        /// for other data sets, including HudBarData, are not forwarded here, even though some
        /// properties read HudBarData.
        /// </summary>
        void Instance_DataArrived(object sender, FSimClientIF.ClientDataArrivedEventArgs e)
        {
            if (e.DataRefName == EngineData.Instance.DataName)
            {
                OnDataArrival (e.DataRefName);
            }
        }

        /// <summary>
        /// Returns only EngineData's items, so values that properties take from HudBarData or LVars
        /// are not in this JSON.
        /// </summary>
        public override string SimVarsAsJsonString
        {
            get
            {
                return EngineData.Instance.ItemsAsJsonString;
            }
        }

        #region IEngine@FSimClientIF.Modules

        /// <summary>
        /// Read fresh on each access; the three averaged lever properties call it several times per
        /// get.
        /// </summary>
        public int NumEngines { get => EngineData.Instance.SimDataStruct.NumberOfEngines; }

        public EngineType EngineType { get => EngineData.Instance.SimDataStruct.Engine_type; }

        public int MaxRatedEngineRpm { get => EngineData.Instance.SimDataStruct.MaxRatedEngineRpm; }

        public float Engine1MAN_inhg { get => EngineData.Instance.SimDataStruct.Engine1MAN_inHg; }

        public float Engine2MAN_inhg { get => EngineData.Instance.SimDataStruct.Engine2MAN_inHg; }

        public float Engine3MAN_inhg { get => EngineData.Instance.SimDataStruct.Engine3MAN_inHg; }

        public float Engine4MAN_inhg { get => EngineData.Instance.SimDataStruct.Engine4MAN_inHg; }

        public float Engine1_rpm { get => EngineData.Instance.SimDataStruct.Engine1_rpm; }

        public float Engine2_rpm { get => EngineData.Instance.SimDataStruct.Engine2_rpm; }

        public float Engine3_rpm { get => EngineData.Instance.SimDataStruct.Engine3_rpm; }

        public float Engine4_rpm { get => EngineData.Instance.SimDataStruct.Engine4_rpm; }

        /// <summary>
        /// Engines 1 and 2 pass the simulator EGT into an LVars function and return that function's
        /// result, while engines 3 and 4 return the raw struct value.
        /// </summary>
        public float Engine1_egt_degC { get => LVarClient.Instance.LVars.Engine1_egt_degC(EngineData.Instance.SimDataStruct.ExhaustGasTemp1_celsius); }

        public float Engine2_egt_degC { get => LVarClient.Instance.LVars.Engine2_egt_degC(EngineData.Instance.SimDataStruct.ExhaustGasTemp2_celsius); }

        public float Engine3_egt_degC { get => EngineData.Instance.SimDataStruct.ExhaustGasTemp3_celsius; }

        public float Engine4_egt_degC { get => EngineData.Instance.SimDataStruct.ExhaustGasTemp4_celsius; }

        /// <summary>
        /// EGT percent, afterburner and cowl flap values come from HudBarData, not EngineData.
        /// </summary>
        public float Engine1_egt_prct { get => HudBarData.Instance.SimDataStruct.ExhaustGasTemp1_prct; }

        public float Engine2_egt_prct { get => HudBarData.Instance.SimDataStruct.ExhaustGasTemp2_prct; }

        public float Engine3_egt_prct { get => HudBarData.Instance.SimDataStruct.ExhaustGasTemp3_prct; }

        public float Engine4_egt_prct { get => HudBarData.Instance.SimDataStruct.ExhaustGasTemp4_prct; }

        public float Engine1_cht_degC { get => EngineData.Instance.SimDataStruct.Engine1CylinderHeadTemp_celsius; }

        public float Engine2_cht_degC { get => EngineData.Instance.SimDataStruct.Engine2CylinderHeadTemp_celsius; }

        public float Engine3_cht_degC { get => EngineData.Instance.SimDataStruct.Engine3CylinderHeadTemp_celsius; }

        public float Engine4_cht_degC { get => EngineData.Instance.SimDataStruct.Engine4CylinderHeadTemp_celsius; }

        public float Turbine1_itt { get => EngineData.Instance.SimDataStruct.TurbInletGasTemp1_celsius; }

        public float Turbine2_itt { get => EngineData.Instance.SimDataStruct.TurbInletGasTemp2_celsius; }

        public float Turbine3_itt { get => EngineData.Instance.SimDataStruct.TurbInletGasTemp3_celsius; }

        public float Turbine4_itt { get => EngineData.Instance.SimDataStruct.TurbInletGasTemp4_celsius; }

        public float Engine1_N1_prct { get => EngineData.Instance.SimDataStruct.Engine1_N1_prct; }

        public float Engine2_N1_prct { get => EngineData.Instance.SimDataStruct.Engine2_N1_prct; }

        public float Engine3_N1_prct { get => EngineData.Instance.SimDataStruct.Engine3_N1_prct; }

        public float Engine4_N1_prct { get => EngineData.Instance.SimDataStruct.Engine4_N1_prct; }

        public float Engine1_N2_prct { get => EngineData.Instance.SimDataStruct.Engine1_N2_prct; }

        public float Engine2_N2_prct { get => EngineData.Instance.SimDataStruct.Engine2_N2_prct; }

        public float Engine3_N2_prct { get => EngineData.Instance.SimDataStruct.Engine3_N2_prct; }

        public float Engine4_N2_prct { get => EngineData.Instance.SimDataStruct.Engine4_N2_prct; }

        public float Afterburner1_prct { get => HudBarData.Instance.SimDataStruct.Afterburner1_prct; }

        public float Afterburner2_prct { get => HudBarData.Instance.SimDataStruct.Afterburner2_prct; }

        public float Afterburner3_prct { get => HudBarData.Instance.SimDataStruct.Afterburner3_prct; }

        public float Afterburner4_prct { get => HudBarData.Instance.SimDataStruct.Afterburner4_prct; }

        public float Turbine1_Torque_prct { get => EngineData.Instance.SimDataStruct.Engine1TurbineTRQ_prct; }

        public float Turbine2_Torque_prct { get => EngineData.Instance.SimDataStruct.Engine2TurbineTRQ_prct; }

        public float Turbine3_Torque_prct { get => EngineData.Instance.SimDataStruct.Engine3TurbineTRQ_prct; }

        public float Turbine4_Torque_prct { get => EngineData.Instance.SimDataStruct.Engine4TurbineTRQ_prct; }

        /// <summary>
        /// Gallons per hour are read straight from EngineData for all four engines, with no LVars
        /// step.
        /// </summary>
        public float Engine1_FuelFlow_galPh { get => EngineData.Instance.SimDataStruct.FuelFlow1_galPh; }

        public float Engine2_FuelFlow_galPh { get => EngineData.Instance.SimDataStruct.FuelFlow2_galPh; }

        public float Engine3_FuelFlow_galPh { get => EngineData.Instance.SimDataStruct.FuelFlow3_galPh; }

        public float Engine4_FuelFlow_galPh { get => EngineData.Instance.SimDataStruct.FuelFlow4_galPh; }

        /// <summary>
        /// Engines 1 and 2 read lb/h from HudBarData and pass it through LVars; engines 3 and 4
        /// read lb/h from EngineData directly.
        /// </summary>
        public float Engine1_FuelFlow_lbPh { get => LVarClient.Instance.LVars.Engine1_FuelFlow_lbPh(HudBarData.Instance.SimDataStruct.FuelFlow1_lbPh); }

        public float Engine2_FuelFlow_lbPh { get => LVarClient.Instance.LVars.Engine2_FuelFlow_lbPh(HudBarData.Instance.SimDataStruct.FuelFlow2_lbPh); }

         public float Engine3_FuelFlow_lbPh { get => EngineData.Instance.SimDataStruct.FuelFlow3_lbPh; }

        public float Engine4_FuelFlow_lbPh { get => EngineData.Instance.SimDataStruct.FuelFlow4_lbPh; }

        /// <summary>
        /// Built on the lb/h property above, so the value has already been through the lb/h LVars
        /// function. It is then scaled and passed through the kg/h LVars function. For example, 200
        /// lb/h times 0.453592 gives about 90.72 before the kg/h function is applied.
        /// </summary>
        public float Engine1_FuelFlow_kgPh { get => LVarClient.Instance.LVars.Engine1_FuelFlow_kgPh(this.Engine1_FuelFlow_lbPh * c_KgPerLbs); }

        public float Engine2_FuelFlow_kgPh { get => LVarClient.Instance.LVars.Engine2_FuelFlow_kgPh(this.Engine2_FuelFlow_lbPh * c_KgPerLbs); }

        /// <summary>
        /// Engines 3 and 4 only scale their lb/h value, with no LVars step.
        /// </summary>
        public float Engine3_FuelFlow_kgPh { get => this.Engine3_FuelFlow_lbPh * c_KgPerLbs; }

        public float Engine4_FuelFlow_kgPh { get => this.Engine4_FuelFlow_lbPh * c_KgPerLbs; }

        /// <summary>
        /// Engine anti-ice state comes from a method on the struct that takes the engine number,
        /// not from a plain field.
        /// </summary>
        public bool DEICE_Engine1_on { get => EngineData.Instance.SimDataStruct.AntiIce_on(EngineNum.ENGINE_1); }

        public bool DEICE_Engine2_on { get => EngineData.Instance.SimDataStruct.AntiIce_on(EngineNum.ENGINE_2); }

        public bool DEICE_Engine3_on { get => EngineData.Instance.SimDataStruct.AntiIce_on(EngineNum.ENGINE_3); }

        public bool DEICE_Engine4_on { get => EngineData.Instance.SimDataStruct.AntiIce_on(EngineNum.ENGINE_4); }

        /// <summary>
        /// Propeller anti-ice uses the same per-engine method pattern, with EngineNum choosing the
        /// propeller.
        /// </summary>
        public bool DEICE_Prop1_on { get => EngineData.Instance.SimDataStruct.PropAntiIce_on(EngineNum.ENGINE_1); }

        public bool DEICE_Prop2_on { get => EngineData.Instance.SimDataStruct.PropAntiIce_on(EngineNum.ENGINE_2); }

        public bool DEICE_Prop3_on { get => EngineData.Instance.SimDataStruct.PropAntiIce_on(EngineNum.ENGINE_3); }

        public bool DEICE_Prop4_on { get => EngineData.Instance.SimDataStruct.PropAntiIce_on(EngineNum.ENGINE_4); }

        public float Engine1_rpm_prct { get => EngineData.Instance.SimDataStruct.Engine1_rpm_prct; }

        public float Engine2_rpm_prct { get => EngineData.Instance.SimDataStruct.Engine2_rpm_prct; }

        public float Engine3_rpm_prct { get => EngineData.Instance.SimDataStruct.Engine3_rpm_prct; }

        public float Engine4_rpm_prct { get => EngineData.Instance.SimDataStruct.Engine4_rpm_prct; }

        public float Propeller1_rpm { get => EngineData.Instance.SimDataStruct.Propeller1_rpm; }

        public float Propeller2_rpm { get => EngineData.Instance.SimDataStruct.Propeller2_rpm; }

        public float Propeller3_rpm { get => EngineData.Instance.SimDataStruct.Propeller3_rpm; }

        public float Propeller4_rpm { get => EngineData.Instance.SimDataStruct.Propeller4_rpm; }

        public float Propeller1_rpm_prct { get => EngineData.Instance.SimDataStruct.Propeller1_rpm_prct; }

        public float Propeller2_rpm_prct { get => EngineData.Instance.SimDataStruct.Propeller2_rpm_prct; }

        public float Propeller3_rpm_prct { get => EngineData.Instance.SimDataStruct.Propeller3_rpm_prct; }

        public float Propeller4_rpm_prct { get => EngineData.Instance.SimDataStruct.Propeller4_rpm_prct; }

        /// <summary>
        /// Torque in foot-pounds comes from EngineData, separate from the turbine torque
        /// percentages above.
        /// </summary>
        public float Engine1_Torque_ft_lbs { get => EngineData.Instance.SimDataStruct.Engine1TRQ_ft_lbs; }

        public float Engine2_Torque_ft_lbs { get => EngineData.Instance.SimDataStruct.Engine2TRQ_ft_lbs; }

        public float Engine3_Torque_ft_lbs { get => EngineData.Instance.SimDataStruct.Engine3TRQ_ft_lbs; }

        public float Engine4_Torque_ft_lbs { get => EngineData.Instance.SimDataStruct.Engine4TRQ_ft_lbs; }

        public float Engine1_cowl_prct { get => HudBarData.Instance.SimDataStruct.CowlFlaps1_open_prct; }

        public float Engine2_cowl_prct { get => HudBarData.Instance.SimDataStruct.CowlFlaps2_open_prct; }

        public float Engine3_cowl_prct { get => HudBarData.Instance.SimDataStruct.CowlFlaps3_open_prct; }

        public float Engine4_cowl_prct { get => HudBarData.Instance.SimDataStruct.CowlFlaps4_open_prct; }

        /// <summary>
        /// Mean of the first NumEngines throttle levers, reading at most four. For example, with 2
        /// engines at 80 and 60 the sum is 140 and the result is 70.
        /// </summary>
        public float ThrottleLever_prct
        {
            get
            {
                // Returning 0 for zero or negative engine counts keeps the division below from
                // dividing by zero.
                if (NumEngines <= 0) return 0.0f;
                // The sum is kept in double and cast to float only after dividing.
                double sum = 0.0f;
                // Each guard adds one more lever as the engine count rises, so a single-engine
                // aircraft averages lever 1 alone.
                if (NumEngines > 0) sum += EngineData.Instance.SimDataStruct.ThrottleLever1_prct;
                if (NumEngines > 1) sum += EngineData.Instance.SimDataStruct.ThrottleLever2_prct;
                if (NumEngines > 2) sum += EngineData.Instance.SimDataStruct.ThrottleLever3_prct;
                if (NumEngines > 3) sum += EngineData.Instance.SimDataStruct.ThrottleLever4_prct;
                return (float)(sum / NumEngines);
            }
            // A single message sets every throttle to the same value; the per-lever properties
            // below are read-only. The set is skipped while no engines are reported.
            set
            {
                if (NumEngines <= 0) return;
                SimConnectClient.Instance.HandleMessage(EngineCtrl.Throttles_set(value));
            }
        }

        /// <summary>
        /// Raw per-engine throttle value, not averaged and not limited by NumEngines.
        /// </summary>
        public float ThrottleLever1_prct { get => EngineData.Instance.SimDataStruct.ThrottleLever1_prct; }

        public float ThrottleLever2_prct { get => EngineData.Instance.SimDataStruct.ThrottleLever2_prct; }

        public float ThrottleLever3_prct { get => EngineData.Instance.SimDataStruct.ThrottleLever3_prct; }

        public float ThrottleLever4_prct { get => EngineData.Instance.SimDataStruct.ThrottleLever4_prct; }



        /// <summary>
        /// Same averaging as the throttle: for example, 3 engines at 100, 100 and 70 give 270 / 3 =
        /// 90.
        /// </summary>
        public float MixtureLever_prct
        {
            get
            {
                // Without engines the getter returns 0 rather than dividing by zero.
                if (NumEngines <= 0) return 0.0f;
                double sum = 0.0f;
                if (NumEngines > 0) sum += EngineData.Instance.SimDataStruct.MixtureLever1_prct;
                if (NumEngines > 1) sum += EngineData.Instance.SimDataStruct.MixtureLever2_prct;
                if (NumEngines > 2) sum += EngineData.Instance.SimDataStruct.MixtureLever3_prct;
                if (NumEngines > 3) sum += EngineData.Instance.SimDataStruct.MixtureLever4_prct;
                return (float)(sum/NumEngines);
            }
            // Sets every engine's mixture to one value through a single control message; skipped
            // while NumEngines is 0 or less.
            set
            {
                if (NumEngines <= 0) return;
                SimConnectClient.Instance.HandleMessage(EngineCtrl.FuelMixture_set(value));
            }
        }

        /// <summary>
        /// Raw per-engine mixture value; it is read even for engine numbers above NumEngines.
        /// </summary>
        public float MixtureLever1_prct { get => EngineData.Instance.SimDataStruct.MixtureLever1_prct; }

        public float MixtureLever2_prct { get => EngineData.Instance.SimDataStruct.MixtureLever2_prct; }

        public float MixtureLever3_prct { get => EngineData.Instance.SimDataStruct.MixtureLever3_prct; }

        public float MixtureLever4_prct { get => EngineData.Instance.SimDataStruct.MixtureLever4_prct; }

        /// <summary>
        /// Averages the propeller levers over the first NumEngines entries, with at most four read,
        /// the same way as throttle and mixture.
        /// </summary>
        public float PropellerLever_prct
        {
            get
            {
                // Without engines the getter returns 0 rather than dividing by zero.
                if (NumEngines <= 0) return 0.0f;
                double sum = 0.0f;
                if (NumEngines > 0) sum += EngineData.Instance.SimDataStruct.PropellerLever1_prct;
                if (NumEngines > 1) sum += EngineData.Instance.SimDataStruct.PropellerLever2_prct;
                if (NumEngines > 2) sum += EngineData.Instance.SimDataStruct.PropellerLever3_prct;
                if (NumEngines > 3) sum += EngineData.Instance.SimDataStruct.PropellerLever4_prct;
                return (float)(sum / NumEngines);
            }
            // Sends one message that sets all propeller levers to the value; nothing is sent when
            // no engines are reported.
            set
            {
                if (NumEngines <= 0) return;
                SimConnectClient.Instance.HandleMessage(EngineCtrl.Propeller_set(value));
            }
        }

        /// <summary>
        /// Raw per-engine propeller lever value, read-only and independent of the averaged
        /// property.
        /// </summary>
        public float PropellerLever1_prct { get => EngineData.Instance.SimDataStruct.PropellerLever1_prct; }

        public float PropellerLever2_prct { get => EngineData.Instance.SimDataStruct.PropellerLever2_prct; }

        public float PropellerLever3_prct { get => EngineData.Instance.SimDataStruct.PropellerLever3_prct; }

        public float PropellerLever4_prct { get => EngineData.Instance.SimDataStruct.PropellerLever4_prct; }

        #endregion IEngine@FSimClientIF.Modules
    }
}
