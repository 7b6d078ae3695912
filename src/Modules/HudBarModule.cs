/*
 * Exposes the simulator's flight, aircraft, engine and environment values to a heads-up bar and
 * sends its control commands back to the simulator. On construction the module registers itself
 * with the SimConnect client and subscribes to its data-arrival event. ResetModule then queues the
 * HudBarData request, and each matching data packet updates the variometer state before listeners
 * are notified. Almost every getter reads straight from the latest HudBarData snapshot. Some
 * readings first pass through the LVar layer, a few values are derived from several fields or
 * converted to other units, and the setters turn values into control messages sent through
 * SimConnectClient.
 */
using FSimClientIF;
using FSimClientIF.Modules;
using SimConnectClient.Ctrl;
using SimConnectClient.Data;
using SimConnectClient.Data.LVarData;
using SimConnectClient.Modules.Models;

namespace SimConnectClient.Modules
{
    /// <summary>
    /// Serves as the IHudBar implementation. It keeps no copy of the sim data, so every property
    /// re-reads HudBarData.Instance.SimDataStruct at the moment it is called.
    /// </summary>
    internal class HudBarModule : DumpClass<HudBarModule>, IHudBar
    {
        /// <summary>
        /// Converts pounds to kilograms and is used by every _kg property here, for example 100 lb
        /// * 0.453592 = 45.3592 kg.
        /// </summary>
        private const float c_KgPerLbs = 0.453592f;

        /// <summary>
        /// Holds the variometer model that is fed the whole data struct on each packet, but only
        /// while the sim's glider variometer is off. It then supplies the TE rate and its average
        /// in place of the sim's values.
        /// </summary>
        private Vario_Model _variometer = new Vario_Model();
        /// <summary>
        /// Keeps a rolling average of the sim-provided total-energy vario rate. It is sampled only
        /// while the glider variometer is on, so it holds stale samples after that flag goes off.
        /// </summary>
        private readonly AvgModule_Rolling _varioTeAvg_mPsec = new AvgModule_Rolling(20, 2);
        /// <summary>
        /// Keeps a rolling average of the sim-provided netto vario rate and is sampled under the
        /// same glider-variometer condition as the TE average.
        /// </summary>
        private readonly AvgModule_Rolling _varioNettoAvg_mPsec = new AvgModule_Rolling(20, 2);

        /// <summary>
        /// Construction has side effects: the module registers itself with the SimConnect client
        /// singleton and starts receiving its DataArrived events for the rest of its life.
        /// </summary>
        public HudBarModule()
        {
            // Sets the name the module reports through its base class.
            this.p_moduleName = "HudBar@Module";

            _ = SimConnectClient.Instance.RegisterModule(this);
            SimConnectClient.Instance.DataArrived += this.Instance_DataArrived;
        }

        /// <summary>
        /// Always reports enabled, and the setter discards any value assigned to it.
        /// </summary>
        public override bool Enabled { get => true; set { } }

        /// <summary>
        /// Adds the HudBarData request to the SimConnect client. Until this runs, no HudBar packets
        /// arrive and the getters return whatever the data struct currently holds.
        /// </summary>
        public override void ResetModule()
        {
            _ = SimConnectClient.Instance.AddDataRequest(HudBarData.SimClientRequest(2));
        }

        public override void PaceModule(ulong tick_msec)
        {
        }

        protected override void UpdateModule()
        {
            ;
        }

        /// <summary>
        /// Receives every packet the client raises, so it first filters on the data name. It then
        /// updates the vario averages or the vario model before it calls OnDataArrival. Because of
        /// this order, listeners reacting to the notification read averages that already include
        /// the new sample.
        /// </summary>
        private void Instance_DataArrived(object sender, ClientDataArrivedEventArgs e)
        {
            if (e.DataRefName == HudBarData.Instance.DataName)
            {
                // Chooses the vario source. With the glider vario on, the sim's TE and netto rates
                // go into the rolling averages. Otherwise the model computes the rates from the
                // full struct.
                if (HudBarData.Instance.SimDataStruct.VarioGliderOn)
                {
                    this._varioTeAvg_mPsec.Sample(HudBarData.Instance.SimDataStruct.VarioTE_mPsec);
                    this._varioNettoAvg_mPsec.Sample(HudBarData.Instance.SimDataStruct.VarioNetto_mPsec);
                }
                else
                {
                    // Passes the struct by readonly reference, so the model reads the current
                    // snapshot without getting a copy of it.
                    this._variometer.UpdateModel(in HudBarData.Instance.SimDataStruct);
                }

                // Forwards the data name so the base class can notify its own subscribers, and
                // this happens only for HudBar packets.
                this.OnDataArrival(e.DataRefName);
            }
        }

        /// <summary>
        /// Returns the JSON text produced by the HudBarData singleton for the current items.
        /// </summary>
        public override string SimVarsAsJsonString => HudBarData.Instance.ItemsAsJsonString;

        #region common data
        public float SimRate_rate => HudBarData.Instance.SimDataStruct.SimRate_rate;
        /// <summary>
        /// Sends one sim-rate increase or decrease command, depending on the given mode. The rate
        /// read back through SimRate_rate changes only once a later packet arrives.
        /// </summary>
        public void SimRate_setting(CmdMode incDec) => SimConnectClient.Instance.HandleMessage(PanelCtrl.SimRate(incDec));

        public bool Sim_OnGround => HudBarData.Instance.SimDataStruct.Sim_OnGround;

        public string AcftConfigFile => HudBarData.Instance.SimDataStruct.AcftTitle;
        public string AcftID => HudBarData.Instance.SimDataStruct.AcftID;

        public int NumEngines => HudBarData.Instance.SimDataStruct.NumberOfEngines;
        public EngineType EngineType => HudBarData.Instance.SimDataStruct.Engine_type;

        public float DesingCruiseAlt_ft => HudBarData.Instance.SimDataStruct.DesingCruiseAlt_ft;

        public float DesingSpeedClimb_kt => HudBarData.Instance.SimDataStruct.DesingSpeedClimb_kt;
        public float DesingSpeedMinRotation_kt => HudBarData.Instance.SimDataStruct.DesingSpeedMinRotation_kt;
        public float DesingSpeedVC_kt => HudBarData.Instance.SimDataStruct.DesingSpeedVC_kt;
        public float DesingSpeedVS0_kt => HudBarData.Instance.SimDataStruct.DesingSpeedVS0_kt;
        public float DesingSpeedVS1_kt => HudBarData.Instance.SimDataStruct.DesingSpeedVS1_kt;
        public float DesingSpeedTakeoff_kt => HudBarData.Instance.SimDataStruct.DesingSpeedTakeoff_kt;
        public float CruiseSpeedEst_kt => HudBarData.Instance.SimDataStruct.CruiseSpeedEst_kt;

        public float DesingSpeedMachMax_mach => HudBarData.Instance.SimDataStruct.DesingSpeedMachMax_mach;

        public float StallAoa_deg => HudBarData.Instance.SimDataStruct.StallAoa_deg;

        public float ZeroLiftAoa_deg => HudBarData.Instance.SimDataStruct.ZeroLiftAoa_deg;
        public float StaticPitchAngle_deg => HudBarData.Instance.SimDataStruct.StaticPitchAngle_deg;

        public float TypDescendRate_fpm => HudBarData.Instance.SimDataStruct.TypDescendRate_fpm;

        public float WingSpan_m => HudBarData.Instance.SimDataStruct.WingSpan_m;

        public float WingArea_m2 => HudBarData.Instance.SimDataStruct.WingArea_m2;

        public float MaxAcftWeight_lbs => HudBarData.Instance.SimDataStruct.MaxAcftWeight_lbs;

        public float EmptyAcftWeight_lbs => HudBarData.Instance.SimDataStruct.EmptyAcftWeight_lbs;


        public double Lat => HudBarData.Instance.SimDataStruct.Latitude_deg;

        public double Lon => HudBarData.Instance.SimDataStruct.Longitude_deg;

        public float AltMsl_ft => HudBarData.Instance.SimDataStruct.Altitude_ft;
        public float AltAoG_ft => HudBarData.Instance.SimDataStruct.AltitudeAog_ft;
        public float VS_ftPmin => HudBarData.Instance.SimDataStruct.VS_ftPmin;

        public float VARIO_mps => HudBarData.Instance.SimDataStruct.VarioRate_mPsec;

        /// <summary>
        /// Takes the TE rate from the sim while the glider vario is on. Otherwise it falls back to
        /// the rate computed by the vario model.
        /// </summary>
        public float VARIO_te_mps
            => HudBarData.Instance.SimDataStruct.VarioGliderOn ? HudBarData.Instance.SimDataStruct.VarioTE_mPsec : this._variometer.TE_Rate_mps;
        /// <summary>
        /// Averages the sim TE rate through the rolling average while the glider vario is on.
        /// Otherwise it uses the model's own average.
        /// </summary>
        public float VARIO_Avg_te_mps
            => HudBarData.Instance.SimDataStruct.VarioGliderOn ? this._varioTeAvg_mPsec.Avg : this._variometer.TE_RateAvg_mPs;
        /// <summary>
        /// The netto rate has no model fallback, so it is NaN whenever the glider vario is off.
        /// Callers must test for NaN before they display or compare it.
        /// </summary>
        public float VARIO_netto_mps
            => HudBarData.Instance.SimDataStruct.VarioGliderOn ? HudBarData.Instance.SimDataStruct.VarioNetto_mPsec : float.NaN;
        /// <summary>
        /// Works like the netto rate: it is the rolling average with the glider vario on, and NaN
        /// otherwise.
        /// </summary>
        public float VARIO_Avg_netto_mps
            => HudBarData.Instance.SimDataStruct.VarioGliderOn ? this._varioNettoAvg_mPsec.Avg : float.NaN;

        /// <summary>
        /// The three MacCready values exist only with the glider vario on. Otherwise the setting
        /// and the speed to fly are NaN and the glide ratio is -1, because an int cannot hold NaN.
        /// </summary>
        public float MacCreadySetting_mps => HudBarData.Instance.SimDataStruct.VarioGliderOn ? HudBarData.Instance.SimDataStruct.MacCreadySetting_mPsec : float.NaN;
        public float MacCreadySpeedToFly_kmh => HudBarData.Instance.SimDataStruct.VarioGliderOn ? HudBarData.Instance.SimDataStruct.MacCreadySpeedToFly_kmPh : float.NaN;
        public int MacCreadyGlideRatio_ratio => HudBarData.Instance.SimDataStruct.VarioGliderOn ? HudBarData.Instance.SimDataStruct.MacCreadyGlideRatio_ratio : -1;


        /// <summary>
        /// Selects an altimeter by index: 0 is the main setting and 1 and 2 are altimeters 1 and 2.
        /// Any other index, including negative ones, returns NaN.
        /// </summary>
        public float AltimeterSetting_inHg(int index)
        {
            if (index == 0)
                return HudBarData.Instance.SimDataStruct.AltimeterSetting_inHg;
            else if (index == 1)
                return HudBarData.Instance.SimDataStruct.Altimeter1Setting_inHg;
            else if (index == 2)
                return HudBarData.Instance.SimDataStruct.Altimeter2Setting_inHg;

            return float.NaN;
        }
        /// <summary>
        /// Uses the same index mapping as the inHg variant, so index 5 also gives NaN here.
        /// </summary>
        public float AltimeterSetting_mbar(int index)
        {
            if (index == 0)
                return HudBarData.Instance.SimDataStruct.AltimeterSetting_mbar;
            else if (index == 1)
                return HudBarData.Instance.SimDataStruct.Altimeter1Setting_mbar;
            else if (index == 2)
                return HudBarData.Instance.SimDataStruct.Altimeter2Setting_mbar;

            return float.NaN;
        }

        /// <summary>
        /// Index 0 hands the sim's STD flag to the LVar layer and returns that layer's result.
        /// Indexes 1 and 2 read the sim flags directly, and any other index returns false.
        /// </summary>
        public bool AltimeterSetting_std(int index)
        {
            if (index == 0)
                return LVarClient.Instance.LVars.AltimeterSetting_std(HudBarData.Instance.SimDataStruct.AltimeterSetting_std);
            else if (index == 1)
                return HudBarData.Instance.SimDataStruct.Altimeter1Setting_std;
            else if (index == 2)
                return HudBarData.Instance.SimDataStruct.Altimeter2Setting_std;
            else
                return false;

        }           

        /// <summary>
        /// The assigned value is ignored, and each assignment sends the same altimeter-setting
        /// panel command.
        /// </summary>
        public bool AltimeterSetting { set => SimConnectClient.Instance.HandleMessage(PanelCtrl.AltimeterSetting); }

        public float Altimeter_ft => HudBarData.Instance.SimDataStruct.AltitudeIndicated_ft;

        public float IAS_kt => HudBarData.Instance.SimDataStruct.IAS_kt;
        public float TAS_kt => HudBarData.Instance.SimDataStruct.TAS_kt;
        public float Groundspeed_kt => HudBarData.Instance.SimDataStruct.Groundspeed_kt;
        public float Machspeed_mach => HudBarData.Instance.SimDataStruct.MACH_mach;

        public float GForceCurrent_g => HudBarData.Instance.SimDataStruct.GForce_g;
        public float GForceMax_g => HudBarData.Instance.SimDataStruct.GForceMax_g;
        public float GForceMin_g => HudBarData.Instance.SimDataStruct.GForceMin_g;
        /// <summary>
        /// Sends the G-force reset command. GForceMax_g and GForceMin_g show the reset values only
        /// after a later packet.
        /// </summary>
        public void ResetGForceIndicator() => SimConnectClient.Instance.HandleMessage(PanelCtrl.ResetGForceIndicator);

        public float Pitch_deg => HudBarData.Instance.SimDataStruct.Pitch_deg;
        public float Bank_deg => HudBarData.Instance.SimDataStruct.Bank_deg;
        public float TurnRate_degPsec => HudBarData.Instance.SimDataStruct.TurnRate_degPsec;

        public float AngleOfAttack_deg => HudBarData.Instance.SimDataStruct.AngleOfAttack_deg;

        public float SideslipAngle_deg => HudBarData.Instance.SimDataStruct.SideslipAngle_deg;

        /// <summary>
        /// Reports 0 on the ground. In the air it adds pitch and angle of attack, passes the sum to
        /// Wrap90 and negates the result. For example, pitch 5 and AoA 3 send 8 to Wrap90, and the
        /// result is negated.
        /// </summary>
        public float FlightPathAngle_deg
            => this.Sim_OnGround ? 0.0f : (float)-CoordLib.Geo.Wrap90(Pitch_deg + AngleOfAttack_deg);

        public float TouchDownVS_fps => HudBarData.Instance.SimDataStruct.TouchDownVS_fps;

        public float TouchDownPitch_deg => HudBarData.Instance.SimDataStruct.TouchDownPitch_deg;

        public float TouchDownBank_deg => HudBarData.Instance.SimDataStruct.TouchDownBank_deg;

        public float WaterBallastFlowRate_gph => HudBarData.Instance.SimDataStruct.WaterBallastFlowRate_gph;

        public int NumWaterBallastTanks => HudBarData.Instance.SimDataStruct.NumWaterBallastTanks;
        public float WaterBallastCapacity_pound(int tank) => HudBarData.Instance.SimDataStruct.WaterBallastCapacity_pound(tank);
        public float WaterBallastQuantity_pound(int tank) => HudBarData.Instance.SimDataStruct.WaterBallastQuantity_pound(tank);

        public float WindSpeed_kt => HudBarData.Instance.SimDataStruct.WindSpeed_kt;
        public float WindDirection_deg => HudBarData.Instance.SimDataStruct.WindDirection_deg;
        public float Wind_AcftX_kt => HudBarData.Instance.SimDataStruct.SideWind_kt;
        public float Wind_AcftY_kt => HudBarData.Instance.SimDataStruct.DownWind_kt;
        public float Wind_AcftZ_kt => HudBarData.Instance.SimDataStruct.HeadWind_kt;

        public float Accel_AcftZ_fps2 => HudBarData.Instance.SimDataStruct.Accel_AcftZ_fps2;

        public float AcftCGlong_perc => HudBarData.Instance.SimDataStruct.AcftCGlong_perc;
        public float AcftCGlat_perc => HudBarData.Instance.SimDataStruct.AcftCGlat_perc;
        public float TotalAcftWeight_lbs => HudBarData.Instance.SimDataStruct.TotalAcftWeight_lbs;
        /// <summary>
        /// Adds up the ten payload-station weights from the struct, for example three stations of
        /// 170, 170 and 40 lb with the rest at zero give 380 lb.
        /// </summary>
        public float AcftPLS_weight_lbs 
            => HudBarData.Instance.SimDataStruct.PLS_weight1_lbs +
               HudBarData.Instance.SimDataStruct.PLS_weight2_lbs +
               HudBarData.Instance.SimDataStruct.PLS_weight3_lbs +

               HudBarData.Instance.SimDataStruct.PLS_weight4_lbs +
               HudBarData.Instance.SimDataStruct.PLS_weight5_lbs +
               HudBarData.Instance.SimDataStruct.PLS_weight6_lbs +
               HudBarData.Instance.SimDataStruct.PLS_weight7_lbs +
               HudBarData.Instance.SimDataStruct.PLS_weight8_lbs +
               HudBarData.Instance.SimDataStruct.PLS_weight9_lbs +
               HudBarData.Instance.SimDataStruct.PLS_weight10_lbs;


        public bool Overspeed_warn => HudBarData.Instance.SimDataStruct.Overspeed_warn;
        public bool Stall_warn => HudBarData.Instance.SimDataStruct.Stall_warn;

        public bool AtcRunwaySelected => HudBarData.Instance.SimDataStruct.AtcRunwaySelected;
        public string AtcRunwayAirport => HudBarData.Instance.SimDataStruct.AtcRunwayAirport;

        public float AtcRunway_Displacement_ft => HudBarData.Instance.SimDataStruct.AtcRunway_Displacement_ft;

        public float AtcRunway_HeightAbove_ft => HudBarData.Instance.SimDataStruct.AtcRunway_HeightAbove_ft;

        public float AtcRunway_Distance_nm => HudBarData.Instance.SimDataStruct.AtcRunway_Distance_nm;

        /// <summary>
        /// Casting to int drops the fraction, so 3600.7 s becomes 3600.
        /// </summary>
        public int SimTime_loc_sec => (int)HudBarData.Instance.SimDataStruct.SimTime_loc_sec;

        public int SimTime_zulu_sec => (int)HudBarData.Instance.SimDataStruct.SimTime_zulu_sec;

        /// <summary>
        /// Keeps the fractional zulu seconds that SimTime_zulu_sec truncates.
        /// </summary>
        public double SimTime_zulu_Dsec => HudBarData.Instance.SimDataStruct.SimTime_zulu_sec;
        public float MagVar => HudBarData.Instance.SimDataStruct.MagVar_deg;

        public float Visibility_m => HudBarData.Instance.SimDataStruct.Visibility_m;

        public float OutsideTemperature_degC => HudBarData.Instance.SimDataStruct.OutsideTemperature_degC;

        public float AmbientAirDensity_kgPm3 => HudBarData.Instance.SimDataStruct.AmbientAirDensity_kgPm3;

        public float AmbientPressureg_hPa => HudBarData.Instance.SimDataStruct.AmbientPressureg_hPa;
        /// <summary>
        /// Always returns the ISA sea-level air density constant, and no sim data is involved.
        /// </summary>
        public float ReferenceAirDensity_kgPm3 => 1.2250F;

        public float WindEW_mPerSec => HudBarData.Instance.SimDataStruct.WindEW_mPerSec;
        /// <summary>
        /// Converts the east-west wind from m/s to knots through UnitConv. The vertical and
        /// north-south wind components below work the same way.
        /// </summary>
        public float WindEW_kt => (float)UnitConv.MSecToKt(this.WindEW_mPerSec);

        public float WindVert_mPerSec => HudBarData.Instance.SimDataStruct.WindVert_mPerSec;
        public float WindVert_kt => (float)UnitConv.MSecToKt(this.WindVert_mPerSec);

        public float WindNS_mPerSec => HudBarData.Instance.SimDataStruct.WindNS_mPerSec;
        public float WindNS_kt => (float)UnitConv.MSecToKt(this.WindNS_mPerSec);

        /// <summary>
        /// Averages the throttle levers over the engine count, and only the first four levers are
        /// read. For example, with 2 engines at 80 and 60 the result is (80 + 60) / 2 = 70.
        /// </summary>
        public float ThrottleLever_prct 
        { 
            get
            {
                // Returns 0 without reading any lever for zero or negative engine counts, which
                // also keeps the division below from dividing by zero.
                if (this.NumEngines <= 0)
                    return 0.0f;

                double sumThrottles = 0;
                if (this.NumEngines > 0)
                    sumThrottles += HudBarData.Instance.SimDataStruct.ThrottleLever1_prct;
                if (this.NumEngines > 1)
                    sumThrottles += HudBarData.Instance.SimDataStruct.ThrottleLever2_prct;
                if (this.NumEngines > 2)
                    sumThrottles += HudBarData.Instance.SimDataStruct.ThrottleLever3_prct;
                if (this.NumEngines > 3)
                    sumThrottles += HudBarData.Instance.SimDataStruct.ThrottleLever4_prct;

                return (float)(sumThrottles / this.NumEngines);
            }
            // Sends one command that sets all throttles to the value. Nothing is sent when the
            // aircraft reports no engines.
            set
            {
                if (this.NumEngines <= 0)
                    return;

                _ = SimConnectClient.Instance.HandleMessage(EngineCtrl.Throttles_set(value));
            }
        }

        public float ThrottleLever1_prct => HudBarData.Instance.SimDataStruct.ThrottleLever1_prct;
        public float ThrottleLever2_prct => HudBarData.Instance.SimDataStruct.ThrottleLever2_prct;
        public float ThrottleLever3_prct => HudBarData.Instance.SimDataStruct.ThrottleLever3_prct;
        public float ThrottleLever4_prct => HudBarData.Instance.SimDataStruct.ThrottleLever4_prct;

        /// <summary>
        /// Averages the mixture levers over the engine count in the same way as the throttle. For
        /// example, 1 engine at 100 returns 100, and 0 engines return 0.
        /// </summary>
        public float MixtureLever_prct
        {
            get
            {
                if (this.NumEngines <= 0)
                    return 0.0f;

                double sumMixture = 0.0;
                if (this.NumEngines > 0)
                    sumMixture += HudBarData.Instance.SimDataStruct.MixtureLever1_prct;
                if (this.NumEngines > 1)
                    sumMixture += HudBarData.Instance.SimDataStruct.MixtureLever2_prct;
                if (this.NumEngines > 2)
                    sumMixture += HudBarData.Instance.SimDataStruct.MixtureLever3_prct;
                if (this.NumEngines > 3)
                    sumMixture += HudBarData.Instance.SimDataStruct.MixtureLever4_prct;

                return (float)(sumMixture / this.NumEngines);
            }
            // Sends a single mixture command for all engines and is skipped when the engine count
            // is zero or less.
            set
            {
                if (this.NumEngines <= 0)
                    return;

                _ = SimConnectClient.Instance.HandleMessage(EngineCtrl.FuelMixture_set(value));
            }
        }

        public float MixtureLever1_prct => HudBarData.Instance.SimDataStruct.MixtureLever1_prct;
        public float MixtureLever2_prct => HudBarData.Instance.SimDataStruct.MixtureLever2_prct;
        public float MixtureLever3_prct => HudBarData.Instance.SimDataStruct.MixtureLever3_prct;
        public float MixtureLever4_prct => HudBarData.Instance.SimDataStruct.MixtureLever4_prct;

        /// <summary>
        /// Averages the propeller levers over the engine count, following the same rules as the
        /// throttle and mixture averages.
        /// </summary>
        public float PropellerLever_prct
        {
            get
            {
                if (this.NumEngines <= 0)
                    return 0.0f;

                double sumPropeller = 0.0;
                if (this.NumEngines > 0)
                    sumPropeller += HudBarData.Instance.SimDataStruct.PropellerLever1_prct;
                if (this.NumEngines > 1)
                    sumPropeller += HudBarData.Instance.SimDataStruct.PropellerLever2_prct;
                if (this.NumEngines > 2)
                    sumPropeller += HudBarData.Instance.SimDataStruct.PropellerLever3_prct;
                if (this.NumEngines > 3)
                    sumPropeller += HudBarData.Instance.SimDataStruct.PropellerLever4_prct;

                return (float)(sumPropeller / this.NumEngines);
            }
            // Sends a single propeller command for all engines and is skipped when the engine
            // count is zero or less.
            set
            {
                if (this.NumEngines <= 0)
                    return;

                _ = SimConnectClient.Instance.HandleMessage(EngineCtrl.Propeller_set(value));
            }
        }
        public float PropellerLever1_prct => HudBarData.Instance.SimDataStruct.PropellerLever1_prct;
        public float PropellerLever2_prct => HudBarData.Instance.SimDataStruct.PropellerLever2_prct;
        public float PropellerLever3_prct => HudBarData.Instance.SimDataStruct.PropellerLever3_prct;
        public float PropellerLever4_prct => HudBarData.Instance.SimDataStruct.PropellerLever4_prct;

        public int NumberOfFlapsPositions => HudBarData.Instance.SimDataStruct.NumberOfFlapsPositions;
        /// <summary>
        /// The getter reads the sim handle index. The setter turns a requested index into a
        /// discrete flaps command.
        /// </summary>
        public int FlapsHandleIndex
        {
            get => HudBarData.Instance.SimDataStruct.FlapsHandleIndex;
            set
            {
                var nFlaps = this.NumberOfFlapsPositions;
                // Sends nothing when the aircraft reports no flap positions.
                if (nFlaps <= 0)
                    return;

                // Index 0 sends Up, and 1 to 4 send the matching Flap command when nFlaps exceeds
                // index minus one. Every other case sends Down. For example, with nFlaps 2, value
                // 3 sends Down, and so does value -1.
                if (value == 0)
                    _ = SimConnectClient.Instance.HandleMessage(AircraftCtrl.Flaps(CmdMode.Up));
                else if (value == 1 && nFlaps > 0)
                    _ = SimConnectClient.Instance.HandleMessage(AircraftCtrl.Flaps(CmdMode.Flap1));
                else if (value == 2 && nFlaps > 1)
                    _ = SimConnectClient.Instance.HandleMessage(AircraftCtrl.Flaps(CmdMode.Flap2));
                else if (value == 3 && nFlaps > 2)
                    _ = SimConnectClient.Instance.HandleMessage(AircraftCtrl.Flaps(CmdMode.Flap3));
                else if (value == 4 && nFlaps > 3)
                    _ = SimConnectClient.Instance.HandleMessage(AircraftCtrl.Flaps(CmdMode.Flap4));
                else
                    _ = SimConnectClient.Instance.HandleMessage(AircraftCtrl.Flaps(CmdMode.Down));

            }
        }
        public float FlapsDeployment_prct => HudBarData.Instance.SimDataStruct.FlapsDeploy_prct;

        public bool HasSpoiler => HudBarData.Instance.SimDataStruct.HasSpoiler;
        /// <summary>
        /// Reports 0 when the aircraft has no spoiler, and the setter then sends nothing.
        /// </summary>
        public float SpoilerHandlePosition_prct
        {
            get =>  HasSpoiler ? HudBarData.Instance.SimDataStruct.SpoilerHandlePosition_prct : 0.0f;
            set
            {
                if (!this.HasSpoiler)
                    return;

                _ = SimConnectClient.Instance.HandleMessage(AircraftCtrl.Spoilers_set(value));
            }
        }

        /// <summary>
        /// Hands the sim's armed flag to the LVar layer and returns that layer's result.
        /// </summary>
        public bool Spoilers_armed => LVarClient.Instance.LVars.Spoilers_armed(HudBarData.Instance.SimDataStruct.Spoilers_armed);

        /// <summary>
        /// Sends the arm command with the given mode. Spoilers_armed reflects it only after new
        /// data arrives.
        /// </summary>
        public void Spoilers_Arm(CmdMode mode) => SimConnectClient.Instance.HandleMessage(AircraftCtrl.SpoilersArm(mode));


        /// <summary>
        /// The trim setters send the value as a control command with no range check here. The
        /// getters keep showing the previous value until a new packet arrives.
        /// </summary>
        public float ElevatorTrim_prct
        {
            get => HudBarData.Instance.SimDataStruct.ElevatorTrim_prct;
            set => SimConnectClient.Instance.HandleMessage(AircraftCtrl.ElevatorTrim(value));
        }

        public float RudderTrim_prct
        {
            get => HudBarData.Instance.SimDataStruct.RudderTrim_prct;
            set => SimConnectClient.Instance.HandleMessage(AircraftCtrl.RudderTrim(value));
        }

        public float AileronTrim_prct
        {
            get => HudBarData.Instance.SimDataStruct.AileronTrim_prct;
            set => SimConnectClient.Instance.HandleMessage(AircraftCtrl.AileronTrim(value));
        }
        public float Elevator_prct => HudBarData.Instance.SimDataStruct.Elevator_prct;
        public float Rudder_prct => HudBarData.Instance.SimDataStruct.Rudder_prct;
        public float Aileron_prct => HudBarData.Instance.SimDataStruct.Aileron_prct;

        public int NumGears => int.MaxValue;
        public bool IsGearRetractable => HudBarData.Instance.SimDataStruct.IsGearRetractable;
        /// <summary>
        /// Non-retractable gear always reads Down, and setting it sends nothing.
        /// </summary>
        public GearPosition GearPos
        {
            get => this.IsGearRetractable ? HudBarData.Instance.SimDataStruct.GearPos : GearPosition.Down;
            set
            {
                if (!this.IsGearRetractable)
                    return;

                // Only Up sends a gear-up command. Every other position value sends gear down.
                if (value == GearPosition.Up)
                    _ = SimConnectClient.Instance.HandleMessage(AircraftCtrl.Gear(CmdMode.Up));
                else
                    _ = SimConnectClient.Instance.HandleMessage(AircraftCtrl.Gear(CmdMode.Down));
            }
        }

        /// <summary>
        /// Hands the sim's parking-brake flag to the LVar layer and returns that layer's result.
        /// </summary>
        public bool Parkbrake_on => LVarClient.Instance.LVars.Parkbrake_on(HudBarData.Instance.SimDataStruct.Parkbrake_on);

        public float FuelCapacityTotal_gal => HudBarData.Instance.SimDataStruct.FuelCapacityTotal_gal;

        public float FuelCapacityLeft_gal => HudBarData.Instance.SimDataStruct.FuelCapacityLeft_gal;

        public float FuelCapacityRight_gal => HudBarData.Instance.SimDataStruct.FuelCapacityRight_gal;
        
        /// <summary>
        /// Derives the center capacity as total minus left minus right. For example, 50 - 20 - 20 =
        /// 10 gal.
        /// </summary>
        public float FuelCapacityCenter_gal
            => HudBarData.Instance.SimDataStruct.FuelCapacityTotal_gal -
               HudBarData.Instance.SimDataStruct.FuelCapacityLeft_gal -
               HudBarData.Instance.SimDataStruct.FuelCapacityRight_gal;
        /// <summary>
        /// Multiplies gallons by the sim's fuel weight per gallon. At 6 lb/gal, 10 gal weigh 60 lb,
        /// and the matching _kg property gives 60 * 0.453592 ≈ 27.2 kg.
        /// </summary>
        public float FuelCapacityTotal_lb => this.FuelCapacityTotal_gal * HudBarData.Instance.SimDataStruct.FuelWeightPerGal_pound;

        public float FuelCapacityLeft_lb => this.FuelCapacityLeft_gal * HudBarData.Instance.SimDataStruct.FuelWeightPerGal_pound;

        public float FuelCapacityRight_lb => this.FuelCapacityRight_gal * HudBarData.Instance.SimDataStruct.FuelWeightPerGal_pound;
        
        public float FuelCapacityCenter_lb => this.FuelCapacityCenter_gal * HudBarData.Instance.SimDataStruct.FuelWeightPerGal_pound;
        
        public float FuelCapacityTotal_kg => this.FuelCapacityTotal_lb * c_KgPerLbs;

        public float FuelCapacityLeft_kg => this.FuelCapacityLeft_lb * c_KgPerLbs;

        public float FuelCapacityRight_kg => this.FuelCapacityRight_lb * c_KgPerLbs;
        
        public float FuelCapacityCenter_kg => this.FuelCapacityCenter_lb * c_KgPerLbs;
        
        public float FuelQuantityTotal_gal => HudBarData.Instance.SimDataStruct.FuelQuantityTotal_gal;

        public float FuelQuantityLeft_gal => HudBarData.Instance.SimDataStruct.FuelQuantityLeft_gal;

        public float FuelQuantityRight_gal => HudBarData.Instance.SimDataStruct.FuelQuantityRight_gal;

        /// <summary>
        /// Derives the center quantity as the remainder after the left and right tanks, in the same
        /// way as the center capacity.
        /// </summary>
        public float FuelQuantityCenter_gal
            => HudBarData.Instance.SimDataStruct.FuelQuantityTotal_gal -
               HudBarData.Instance.SimDataStruct.FuelQuantityLeft_gal -
               HudBarData.Instance.SimDataStruct.FuelQuantityRight_gal;

        /// <summary>
        /// Weighs each quantity with the current fuel weight per gallon. The _kg variants below
        /// then convert that weight in pounds.
        /// </summary>
        public float FuelQuantityTotal_lb => this.FuelQuantityTotal_gal * HudBarData.Instance.SimDataStruct.FuelWeightPerGal_pound;

        public float FuelQuantityLeft_lb => this.FuelQuantityLeft_gal * HudBarData.Instance.SimDataStruct.FuelWeightPerGal_pound;

        public float FuelQuantityRight_lb => this.FuelQuantityRight_gal * HudBarData.Instance.SimDataStruct.FuelWeightPerGal_pound;

        public float FuelQuantityCenter_lb => this.FuelQuantityCenter_gal * HudBarData.Instance.SimDataStruct.FuelWeightPerGal_pound;

        public float FuelQuantityTotal_kg => this.FuelQuantityTotal_lb * c_KgPerLbs;

        public float FuelQuantityLeft_kg => this.FuelQuantityLeft_lb * c_KgPerLbs;

        public float FuelQuantityRight_kg => this.FuelQuantityRight_lb * c_KgPerLbs;
        
        public float FuelQuantityCenter_kg => this.FuelQuantityCenter_lb * c_KgPerLbs;

        public float EstimatedCruiseFFlow_gph => HudBarData.Instance.SimDataStruct.EstimatedCruiseFFlow_gph;

        public float EstimatedCruiseFFlow_pph => HudBarData.Instance.SimDataStruct.EstimatedCruiseFFlow_pph;
        /// <summary>
        /// Converts the cruise flow from pounds to kilograms per hour, for example 100 pph gives
        /// 45.36 kg/h.
        /// </summary>
        public float EstimatedCruiseFFlow_kgh => this.EstimatedCruiseFFlow_pph * c_KgPerLbs;

        public float Engine1MAN_inhg => HudBarData.Instance.SimDataStruct.Engine1MAN_inHg;

        public float Engine2MAN_inhg => HudBarData.Instance.SimDataStruct.Engine2MAN_inHg;

        public float Engine3MAN_inhg => HudBarData.Instance.SimDataStruct.Engine3MAN_inHg;

        public float Engine4MAN_inhg => HudBarData.Instance.SimDataStruct.Engine4MAN_inHg;

        public float Engine1_rpm => HudBarData.Instance.SimDataStruct.Engine1_rpm;
        public float Engine2_rpm => HudBarData.Instance.SimDataStruct.Engine2_rpm;
        public float Engine3_rpm => HudBarData.Instance.SimDataStruct.Engine3_rpm;
        public float Engine4_rpm => HudBarData.Instance.SimDataStruct.Engine4_rpm;

        public float Engine1_rpm_prct => HudBarData.Instance.SimDataStruct.Engine1_rpm_prct;
        public float Engine2_rpm_prct => HudBarData.Instance.SimDataStruct.Engine2_rpm_prct;
        public float Engine3_rpm_prct => HudBarData.Instance.SimDataStruct.Engine3_rpm_prct;
        public float Engine4_rpm_prct => HudBarData.Instance.SimDataStruct.Engine4_rpm_prct;

        /// <summary>
        /// EGT for engines 1 and 2 is read from the EngineData struct and passed through the LVar
        /// layer. Engines 3 and 4 read HudBarData directly.
        /// </summary>
        public float Engine1_egt_degC => LVarClient.Instance.LVars.Engine1_egt_degC(EngineData.Instance.SimDataStruct.ExhaustGasTemp1_celsius);
        public float Engine2_egt_degC => LVarClient.Instance.LVars.Engine2_egt_degC(EngineData.Instance.SimDataStruct.ExhaustGasTemp2_celsius);
        public float Engine3_egt_degC => HudBarData.Instance.SimDataStruct.ExhaustGasTemp3_celsius;
        public float Engine4_egt_degC => HudBarData.Instance.SimDataStruct.ExhaustGasTemp4_celsius;

        public float Engine1_egt_prct => HudBarData.Instance.SimDataStruct.ExhaustGasTemp1_prct;
        public float Engine2_egt_prct => HudBarData.Instance.SimDataStruct.ExhaustGasTemp2_prct;
        public float Engine3_egt_prct => HudBarData.Instance.SimDataStruct.ExhaustGasTemp3_prct;
        public float Engine4_egt_prct => HudBarData.Instance.SimDataStruct.ExhaustGasTemp4_prct;

        public float Engine1_cht_degC => HudBarData.Instance.SimDataStruct.Engine1CylinderHeadTemp_celsius;
        public float Engine2_cht_degC => HudBarData.Instance.SimDataStruct.Engine2CylinderHeadTemp_celsius;
        public float Engine3_cht_degC => HudBarData.Instance.SimDataStruct.Engine3CylinderHeadTemp_celsius;
        public float Engine4_cht_degC => HudBarData.Instance.SimDataStruct.Engine4CylinderHeadTemp_celsius;

        public float Turbine1_itt => HudBarData.Instance.SimDataStruct.TurbInletGasTemp1_celsius;       
        public float Turbine2_itt => HudBarData.Instance.SimDataStruct.TurbInletGasTemp2_celsius;
        public float Turbine3_itt => HudBarData.Instance.SimDataStruct.TurbInletGasTemp3_celsius;
        public float Turbine4_itt => HudBarData.Instance.SimDataStruct.TurbInletGasTemp4_celsius;
        
        public float Engine1_N1_prct => HudBarData.Instance.SimDataStruct.Engine1_N1_prct;
        public float Engine2_N1_prct => HudBarData.Instance.SimDataStruct.Engine2_N1_prct;
        public float Engine3_N1_prct => HudBarData.Instance.SimDataStruct.Engine3_N1_prct;
        public float Engine4_N1_prct => HudBarData.Instance.SimDataStruct.Engine4_N1_prct;

        public float Engine1_N2_prct => HudBarData.Instance.SimDataStruct.Engine1_N2_prct;
        public float Engine2_N2_prct => HudBarData.Instance.SimDataStruct.Engine2_N2_prct;
        public float Engine3_N2_prct => HudBarData.Instance.SimDataStruct.Engine3_N2_prct;
        public float Engine4_N2_prct => HudBarData.Instance.SimDataStruct.Engine4_N2_prct;

        public float Afterburner1_prct => HudBarData.Instance.SimDataStruct.Afterburner1_prct;
        public float Afterburner2_prct => HudBarData.Instance.SimDataStruct.Afterburner2_prct;
        public float Afterburner3_prct => HudBarData.Instance.SimDataStruct.Afterburner3_prct;
        public float Afterburner4_prct => HudBarData.Instance.SimDataStruct.Afterburner4_prct;

        public float Turbine1_Torque_prct => HudBarData.Instance.SimDataStruct.Engine1TurbineTRQ_prct;
        public float Turbine2_Torque_prct => HudBarData.Instance.SimDataStruct.Engine2TurbineTRQ_prct;
        public float Turbine3_Torque_prct => HudBarData.Instance.SimDataStruct.Engine3TurbineTRQ_prct;
        public float Turbine4_Torque_prct => HudBarData.Instance.SimDataStruct.Engine4TurbineTRQ_prct;

        public float Engine1_FuelFlow_galPh => HudBarData.Instance.SimDataStruct.FuelFlow1_galPh;

        public float Engine2_FuelFlow_galPh => HudBarData.Instance.SimDataStruct.FuelFlow2_galPh;

        public float Engine3_FuelFlow_galPh => HudBarData.Instance.SimDataStruct.FuelFlow3_galPh;

        public float Engine4_FuelFlow_galPh => HudBarData.Instance.SimDataStruct.FuelFlow4_galPh;

        /// <summary>
        /// Engines 1 and 2 pass the sim fuel flow through the LVar layer, while engines 3 and 4
        /// return the sim value unchanged.
        /// </summary>
        public float Engine1_FuelFlow_lbPh => LVarClient.Instance.LVars.Engine1_FuelFlow_lbPh(HudBarData.Instance.SimDataStruct.FuelFlow1_lbPh);

        public float Engine2_FuelFlow_lbPh => LVarClient.Instance.LVars.Engine2_FuelFlow_lbPh(HudBarData.Instance.SimDataStruct.FuelFlow2_lbPh);

        public float Engine3_FuelFlow_lbPh => HudBarData.Instance.SimDataStruct.FuelFlow3_lbPh;

        public float Engine4_FuelFlow_lbPh => HudBarData.Instance.SimDataStruct.FuelFlow4_lbPh;

        /// <summary>
        /// Converts the LVar-adjusted pounds-per-hour value to kg/h and passes it through the LVar
        /// layer once more. For example, 100 lb/h goes in as 45.3592.
        /// </summary>
        public float Engine1_FuelFlow_kgPh => LVarClient.Instance.LVars.Engine1_FuelFlow_kgPh(this.Engine1_FuelFlow_lbPh * c_KgPerLbs);

        public float Engine2_FuelFlow_kgPh => LVarClient.Instance.LVars.Engine2_FuelFlow_kgPh(this.Engine2_FuelFlow_lbPh * c_KgPerLbs);

        /// <summary>
        /// Converts the sim value from pounds to kilograms per hour with no LVar step.
        /// </summary>
        public float Engine3_FuelFlow_kgPh => this.Engine3_FuelFlow_lbPh * c_KgPerLbs;

        public float Engine4_FuelFlow_kgPh => this.Engine4_FuelFlow_lbPh * c_KgPerLbs;

        public float Propeller1_rpm => HudBarData.Instance.SimDataStruct.Propeller1_rpm;
        public float Propeller2_rpm => HudBarData.Instance.SimDataStruct.Propeller2_rpm;
        public float Propeller3_rpm => HudBarData.Instance.SimDataStruct.Propeller3_rpm;
        public float Propeller4_rpm => HudBarData.Instance.SimDataStruct.Propeller4_rpm;

        public float Propeller1_rpm_prct => HudBarData.Instance.SimDataStruct.Propeller1_rpm_prct;
        public float Propeller2_rpm_prct => HudBarData.Instance.SimDataStruct.Propeller2_rpm_prct;
        public float Propeller3_rpm_prct => HudBarData.Instance.SimDataStruct.Propeller3_rpm_prct;
        public float Propeller4_rpm_prct => HudBarData.Instance.SimDataStruct.Propeller4_rpm_prct;

        public float Engine1_Torque_ft_lbs => HudBarData.Instance.SimDataStruct.Engine1TRQ_ft_lbs;
        public float Engine2_Torque_ft_lbs => HudBarData.Instance.SimDataStruct.Engine2TRQ_ft_lbs;
        public float Engine3_Torque_ft_lbs => HudBarData.Instance.SimDataStruct.Engine3TRQ_ft_lbs;
        public float Engine4_Torque_ft_lbs => HudBarData.Instance.SimDataStruct.Engine4TRQ_ft_lbs;

        /// <summary>
        /// Each engine reads its own cowl flap position.
        /// </summary>
        public float Engine1_cowl_prct => HudBarData.Instance.SimDataStruct.CowlFlaps1_open_prct;
        public float Engine2_cowl_prct => HudBarData.Instance.SimDataStruct.CowlFlaps2_open_prct;
        public float Engine3_cowl_prct => HudBarData.Instance.SimDataStruct.CowlFlaps3_open_prct;
        public float Engine4_cowl_prct => HudBarData.Instance.SimDataStruct.CowlFlaps4_open_prct;



        /// <summary>
        /// Turns the bool into an On or Off command. The getter reads the sim state, so it shows
        /// the change only after the next packet.
        /// </summary>
        public bool Lights_Panel
        {
            get => HudBarData.Instance.SimDataStruct.Panel_on;
            set => SimConnectClient.Instance.HandleMessage(AircraftCtrl.LightsPanel(value ? CmdMode.On : CmdMode.Off));
        }

        public bool Lights_Beacon
        {
            // The getter hands the sim flag to the LVar layer. The setter always sends the
            // SimConnect command, and the other light properties below work the same way.
            get => LVarClient.Instance.LVars.Lights_Beacon(HudBarData.Instance.SimDataStruct.Beacon_on);
            set => SimConnectClient.Instance.HandleMessage(AircraftCtrl.LightsBeacon(value ? CmdMode.On : CmdMode.Off));
        }
        public bool Lights_Nav
        {
            get => LVarClient.Instance.LVars.Lights_Nav(HudBarData.Instance.SimDataStruct.Nav_on);
            set => SimConnectClient.Instance.HandleMessage(AircraftCtrl.LightsNav(value ? CmdMode.On : CmdMode.Off));
        }
        public bool Lights_Strobe
        {
            get => LVarClient.Instance.LVars.Lights_Strobe(HudBarData.Instance.SimDataStruct.Strobe_on);
            set => SimConnectClient.Instance.HandleMessage(AircraftCtrl.LightsStrobe(value ? CmdMode.On : CmdMode.Off));
        }

        public bool Lights_Taxi
        {
            get => LVarClient.Instance.LVars.Lights_Taxi(HudBarData.Instance.SimDataStruct.Taxi_on);
            set => SimConnectClient.Instance.HandleMessage(AircraftCtrl.LightsTaxi(value ? CmdMode.On : CmdMode.Off));
        }

        public bool Lights_Landing
        {
            get => LVarClient.Instance.LVars.Lights_Landing(HudBarData.Instance.SimDataStruct.Landing_on);
            set => SimConnectClient.Instance.HandleMessage(AircraftCtrl.LightsLanding(value ? CmdMode.On : CmdMode.Off));
        }
        #endregion
    }

}
