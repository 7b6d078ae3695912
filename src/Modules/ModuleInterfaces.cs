/*
 * Declares three module contracts: engine readings, a flight-data bar and a switch panel. Each
 * begins with the same life-cycle members (a data-arrival event, ResetModule, PaceModule, Enabled
 * and a JSON string of its sim variables) and then lists readings and a few writable controls.
 * Units are carried only in member-name suffixes such as _kt, _ft, _prct and _inhg. Engine and
 * lever groups are numbered 1 to 4, or 1 to 2 on the panel, whatever the aircraft, and counts such
 * as NumEngines are read separately.
 */
using System;

namespace FSimClientIF.Modules
{
    // The modules' public members: a host reaches the modules only through these interfaces
    // (SimConnectClient.Engine, .HudBar and .Panel).

    public interface IEngine
    {
        /// <summary>
        /// Uses the standard EventHandler pattern, so handlers receive the sending module and a
        /// ClientDataArrivedEventArgs instance.
        /// </summary>
        event EventHandler<ClientDataArrivedEventArgs> ModuleDataArrived;

        /// <summary>
        /// ResetModule and PaceModule are declared identically in all three interfaces, but the
        /// interfaces share no common base, so code that drives every module must call each
        /// interface separately.
        /// </summary>
        void ResetModule();
        /// <summary>
        /// tick_msec is an unsigned 64-bit value, so it cannot be negative and runs far longer than
        /// an int millisecond count, which wraps after about 24.8 days (2,147,483,647 ms).
        /// </summary>
        void PaceModule(ulong tick_msec);
        /// <summary>
        /// Enabled is read-write; the contract leaves the effect of disabling to the implementing
        /// module.
        /// </summary>
        bool Enabled { get; set; }
        /// <summary>
        /// Read-only string; the contract does not fix the JSON layout.
        /// </summary>
        string SimVarsAsJsonString { get; }
        /// <summary>
        /// Four numbered sets are always declared, whatever NumEngines reports, so a caller that
        /// shows only fitted engines uses NumEngines to decide how many sets to read.
        /// </summary>
        int NumEngines { get; }
        /// <summary>
        /// Returned beside piston, turbine and jet readings, so a caller can use it to choose
        /// between the manifold and CHT group and the ITT, N1, N2 and afterburner groups.
        /// </summary>
        EngineType EngineType { get; }
        int MaxRatedEngineRpm { get; }
        /// <summary>
        /// Suffixes give the unit: _inhg inches of mercury, _degC degrees Celsius, _prct percent,
        /// _galPh, _lbPh and _kgPh per hour.
        /// </summary>
        float Engine1MAN_inhg { get; }
        float Engine2MAN_inhg { get; }
        float Engine3MAN_inhg { get; }
        float Engine4MAN_inhg { get; }
        float Engine1_rpm { get; }
        float Engine2_rpm { get; }
        float Engine3_rpm { get; }
        float Engine4_rpm { get; }
        float Engine1_egt_degC { get; }
        float Engine2_egt_degC { get; }
        float Engine3_egt_degC { get; }
        float Engine4_egt_degC { get; }
        /// <summary>
        /// The _prct forms sit beside the absolute readings for the same engines; the contract does
        /// not fix what 100 percent refers to.
        /// </summary>
        float Engine1_egt_prct { get; }
        float Engine2_egt_prct { get; }
        float Engine3_egt_prct { get; }
        float Engine4_egt_prct { get; }
        float Engine1_cht_degC { get; }
        float Engine2_cht_degC { get; }
        float Engine3_cht_degC { get; }
        float Engine4_cht_degC { get; }
        float Turbine1_itt { get; }
        float Turbine2_itt { get; }
        float Turbine3_itt { get; }
        float Turbine4_itt { get; }
        float Engine1_N1_prct { get; }
        float Engine2_N1_prct { get; }
        float Engine3_N1_prct { get; }
        float Engine4_N1_prct { get; }
        float Engine1_N2_prct { get; }
        float Engine2_N2_prct { get; }
        float Engine3_N2_prct { get; }
        float Engine4_N2_prct { get; }
        float Afterburner1_prct { get; }
        float Afterburner2_prct { get; }
        float Afterburner3_prct { get; }
        float Afterburner4_prct { get; }
        float Turbine1_Torque_prct { get; }
        float Turbine2_Torque_prct { get; }
        float Turbine3_Torque_prct { get; }
        float Turbine4_Torque_prct { get; }
        /// <summary>
        /// Each engine's fuel flow is declared three times, once per unit, so a caller reads only
        /// the group in the unit it displays.
        /// </summary>
        float Engine1_FuelFlow_galPh { get; }
        float Engine2_FuelFlow_galPh { get; }
        float Engine3_FuelFlow_galPh { get; }
        float Engine4_FuelFlow_galPh { get; }
        float Engine1_FuelFlow_lbPh { get; }
        float Engine2_FuelFlow_lbPh { get; }
        float Engine3_FuelFlow_lbPh { get; }
        float Engine4_FuelFlow_lbPh { get; }
        float Engine1_FuelFlow_kgPh { get; }
        float Engine2_FuelFlow_kgPh { get; }
        float Engine3_FuelFlow_kgPh { get; }
        float Engine4_FuelFlow_kgPh { get; }
        /// <summary>
        /// De-ice states are read-only here; IPanel sets engine de-ice per engine and propeller
        /// de-ice through a write-only toggle.
        /// </summary>
        bool DEICE_Engine1_on { get; }
        bool DEICE_Engine2_on { get; }
        bool DEICE_Engine3_on { get; }
        bool DEICE_Engine4_on { get; }
        bool DEICE_Prop1_on { get; }
        bool DEICE_Prop2_on { get; }
        bool DEICE_Prop3_on { get; }
        bool DEICE_Prop4_on { get; }
        float Engine1_rpm_prct { get; }
        float Engine2_rpm_prct { get; }
        float Engine3_rpm_prct { get; }
        float Engine4_rpm_prct { get; }
        float Propeller1_rpm { get; }
        float Propeller2_rpm { get; }
        float Propeller3_rpm { get; }
        float Propeller4_rpm { get; }
        float Propeller1_rpm_prct { get; }
        float Propeller2_rpm_prct { get; }
        float Propeller3_rpm_prct { get; }
        float Propeller4_rpm_prct { get; }
        float Engine1_Torque_ft_lbs { get; }
        float Engine2_Torque_ft_lbs { get; }
        float Engine3_Torque_ft_lbs { get; }
        float Engine4_Torque_ft_lbs { get; }
        float Engine1_cowl_prct { get; }
        float Engine2_cowl_prct { get; }
        float Engine3_cowl_prct { get; }
        float Engine4_cowl_prct { get; }
        /// <summary>
        /// Only the combined lever is writable; the numbered levers are read-only, so per-engine
        /// positions can be observed but not set through IEngine.
        /// </summary>
        float ThrottleLever_prct { get; set; }
        float ThrottleLever1_prct { get; }
        float ThrottleLever2_prct { get; }
        float ThrottleLever3_prct { get; }
        float ThrottleLever4_prct { get; }
        float MixtureLever_prct { get; set; }
        float MixtureLever1_prct { get; }
        float MixtureLever2_prct { get; }
        float MixtureLever3_prct { get; }
        float MixtureLever4_prct { get; }
        float PropellerLever_prct { get; set; }
        float PropellerLever1_prct { get; }
        float PropellerLever2_prct { get; }
        float PropellerLever3_prct { get; }
        float PropellerLever4_prct { get; }
    }

    /// <summary>
    /// The widest contract: flight data, aircraft design figures, weather, fuel, flight controls,
    /// the engine group from IEngine and six light switches.
    /// </summary>
    public interface IHudBar
    {
        event EventHandler<ClientDataArrivedEventArgs> ModuleDataArrived;

        void ResetModule();
        void PaceModule(ulong tick_msec);
        /// <summary>
        /// Takes a CmdMode and returns nothing; the resulting rate is read back through
        /// SimRate_rate.
        /// </summary>
        void SimRate_setting(CmdMode incDec);
        /// <summary>
        /// The three altimeter methods take an index, so several altimeters are addressed by
        /// number; the contract gives no altimeter count.
        /// </summary>
        float AltimeterSetting_inHg(int index);
        float AltimeterSetting_mbar(int index);
        bool AltimeterSetting_std(int index);
        /// <summary>
        /// GForceMax_g and GForceMin_g have no setters, so within this contract this method is the
        /// only member that can act on them.
        /// </summary>
        void ResetGForceIndicator();
        /// <summary>
        /// Ballast capacity and quantity take a tank number; NumWaterBallastTanks reports how many
        /// tanks there are.
        /// </summary>
        float WaterBallastCapacity_pound(int tank);
        float WaterBallastQuantity_pound(int tank);
        /// <summary>
        /// Takes a CmdMode and returns nothing; the arming state is read through Spoilers_armed.
        /// </summary>
        void Spoilers_Arm(CmdMode mode);
        bool Enabled { get; set; }
        string SimVarsAsJsonString { get; }
        float SimRate_rate { get; }
        bool Sim_OnGround { get; }
        string AcftConfigFile { get; }
        string AcftID { get; }
        int NumEngines { get; }
        EngineType EngineType { get; }
        float DesingCruiseAlt_ft { get; }
        float DesingSpeedClimb_kt { get; }
        float DesingSpeedMinRotation_kt { get; }
        float DesingSpeedVC_kt { get; }
        float DesingSpeedVS0_kt { get; }
        float DesingSpeedVS1_kt { get; }
        float DesingSpeedTakeoff_kt { get; }
        float CruiseSpeedEst_kt { get; }
        float DesingSpeedMachMax_mach { get; }
        float StallAoa_deg { get; }
        float ZeroLiftAoa_deg { get; }
        float StaticPitchAngle_deg { get; }
        float TypDescendRate_fpm { get; }
        float WingSpan_m { get; }
        float WingArea_m2 { get; }
        float MaxAcftWeight_lbs { get; }
        float EmptyAcftWeight_lbs { get; }
        /// <summary>
        /// Lat and Lon are the only double-precision position values; altitudes and speeds are
        /// float.
        /// </summary>
        double Lat { get; }
        double Lon { get; }
        float AltMsl_ft { get; }
        float AltAoG_ft { get; }
        float VS_ftPmin { get; }
        /// <summary>
        /// Vertical speed is given in ft/min as VS_ftPmin and in metres per second for the
        /// variometer group, which has _te, _netto and averaged variants.
        /// </summary>
        float VARIO_mps { get; }
        float VARIO_te_mps { get; }
        float VARIO_Avg_te_mps { get; }
        float VARIO_netto_mps { get; }
        float VARIO_Avg_netto_mps { get; }
        /// <summary>
        /// The MacCready setting is in m/s while its speed to fly is in km/h, so the two cannot be
        /// compared without converting.
        /// </summary>
        float MacCreadySetting_mps { get; }
        float MacCreadySpeedToFly_kmh { get; }
        int MacCreadyGlideRatio_ratio { get; }
        /// <summary>
        /// Write-only bool; the readable altimeter state comes from the per-index methods and
        /// Altimeter_ft.
        /// </summary>
        bool AltimeterSetting { set; }
        float Altimeter_ft { get; }
        float IAS_kt { get; }
        float TAS_kt { get; }
        float Groundspeed_kt { get; }
        float Machspeed_mach { get; }
        float GForceCurrent_g { get; }
        float GForceMax_g { get; }
        float GForceMin_g { get; }
        float Pitch_deg { get; }
        float Bank_deg { get; }
        float TurnRate_degPsec { get; }
        float AngleOfAttack_deg { get; }
        float SideslipAngle_deg { get; }
        float FlightPathAngle_deg { get; }
        /// <summary>
        /// Touchdown values are read-only, in feet per second and degrees.
        /// </summary>
        float TouchDownVS_fps { get; }
        float TouchDownPitch_deg { get; }
        float TouchDownBank_deg { get; }
        float WaterBallastFlowRate_gph { get; }
        int NumWaterBallastTanks { get; }
        /// <summary>
        /// Wind is offered three ways: speed and direction, components along the aircraft axes in
        /// knots, and the east-west, vertical and north-south components below in both m/s and
        /// knots.
        /// </summary>
        float WindSpeed_kt { get; }
        float WindDirection_deg { get; }
        float Wind_AcftX_kt { get; }
        float Wind_AcftY_kt { get; }
        float Wind_AcftZ_kt { get; }
        float Accel_AcftZ_fps2 { get; }
        float AcftCGlong_perc { get; }
        float AcftCGlat_perc { get; }
        float TotalAcftWeight_lbs { get; }
        float AcftPLS_weight_lbs { get; }
        bool Overspeed_warn { get; }
        bool Stall_warn { get; }
        /// <summary>
        /// The runway fields below are read alongside AtcRunwaySelected; the contract does not say
        /// what they hold when it is false.
        /// </summary>
        bool AtcRunwaySelected { get; }
        string AtcRunwayAirport { get; }
        float AtcRunway_Displacement_ft { get; }
        float AtcRunway_HeightAbove_ft { get; }
        float AtcRunway_Distance_nm { get; }
        /// <summary>
        /// Sim time is given as whole seconds, local and zulu, and again as a double for zulu,
        /// which can carry fractions of a second.
        /// </summary>
        int SimTime_loc_sec { get; }
        int SimTime_zulu_sec { get; }
        double SimTime_zulu_Dsec { get; }
        float MagVar { get; }
        float Visibility_m { get; }
        float OutsideTemperature_degC { get; }
        float AmbientAirDensity_kgPm3 { get; }
        float AmbientPressureg_hPa { get; }
        float ReferenceAirDensity_kgPm3 { get; }
        float WindEW_mPerSec { get; }
        float WindEW_kt { get; }
        float WindVert_mPerSec { get; }
        float WindVert_kt { get; }
        float WindNS_mPerSec { get; }
        float WindNS_kt { get; }
        /// <summary>
        /// As in IEngine, only the combined throttle, mixture and propeller levers have setters.
        /// </summary>
        float ThrottleLever_prct { get; set; }
        float ThrottleLever1_prct { get; }
        float ThrottleLever2_prct { get; }
        float ThrottleLever3_prct { get; }
        float ThrottleLever4_prct { get; }
        float MixtureLever_prct { get; set; }
        float MixtureLever1_prct { get; }
        float MixtureLever2_prct { get; }
        float MixtureLever3_prct { get; }
        float MixtureLever4_prct { get; }
        float PropellerLever_prct { get; set; }
        float PropellerLever1_prct { get; }
        float PropellerLever2_prct { get; }
        float PropellerLever3_prct { get; }
        float PropellerLever4_prct { get; }
        /// <summary>
        /// FlapsHandleIndex is settable and counts handle positions, NumberOfFlapsPositions gives
        /// how many positions there are, and the actual deployment is read separately in percent.
        /// </summary>
        int NumberOfFlapsPositions { get; }
        int FlapsHandleIndex { get; set; }
        float FlapsDeployment_prct { get; }
        /// <summary>
        /// HasSpoiler is read-only; the handle position beside it is writable in percent.
        /// </summary>
        bool HasSpoiler { get; }
        float SpoilerHandlePosition_prct { get; set; }
        bool Spoilers_armed { get; }
        /// <summary>
        /// Trim positions are writable in percent, while the control-surface positions that follow
        /// are read-only.
        /// </summary>
        float ElevatorTrim_prct { get; set; }
        float RudderTrim_prct { get; set; }
        float AileronTrim_prct { get; set; }
        float Elevator_prct { get; }
        float Rudder_prct { get; }
        float Aileron_prct { get; }
        int NumGears { get; }
        bool IsGearRetractable { get; }
        /// <summary>
        /// The gear is set through the GearPosition enum; NumGears and IsGearRetractable beside it
        /// are read-only.
        /// </summary>
        GearPosition GearPos { get; set; }
        bool Parkbrake_on { get; }
        /// <summary>
        /// Capacity and quantity each come for the total and the left, right and center tanks, in
        /// gallons, pounds and kilograms: 2 × 4 × 3 = 24 read-only values.
        /// </summary>
        float FuelCapacityTotal_gal { get; }
        float FuelCapacityLeft_gal { get; }
        float FuelCapacityRight_gal { get; }
        float FuelCapacityCenter_gal { get; }
        float FuelCapacityTotal_lb { get; }
        float FuelCapacityLeft_lb { get; }
        float FuelCapacityRight_lb { get; }
        float FuelCapacityCenter_lb { get; }
        float FuelCapacityTotal_kg { get; }
        float FuelCapacityLeft_kg { get; }
        float FuelCapacityRight_kg { get; }
        float FuelCapacityCenter_kg { get; }
        float FuelQuantityTotal_gal { get; }
        float FuelQuantityLeft_gal { get; }
        float FuelQuantityRight_gal { get; }
        float FuelQuantityCenter_gal { get; }
        float FuelQuantityTotal_lb { get; }
        float FuelQuantityLeft_lb { get; }
        float FuelQuantityRight_lb { get; }
        float FuelQuantityCenter_lb { get; }
        float FuelQuantityTotal_kg { get; }
        float FuelQuantityLeft_kg { get; }
        float FuelQuantityRight_kg { get; }
        float FuelQuantityCenter_kg { get; }
        /// <summary>
        /// Estimated cruise fuel flow is given in the same three units as the tank figures, but per
        /// hour.
        /// </summary>
        float EstimatedCruiseFFlow_gph { get; }
        float EstimatedCruiseFFlow_pph { get; }
        float EstimatedCruiseFFlow_kgh { get; }
        /// <summary>
        /// This group repeats every IEngine reading except the de-ice flags, in a slightly
        /// different order, so one implementation can serve both interfaces.
        /// </summary>
        float Engine1MAN_inhg { get; }
        float Engine2MAN_inhg { get; }
        float Engine3MAN_inhg { get; }
        float Engine4MAN_inhg { get; }
        float Engine1_rpm { get; }
        float Engine2_rpm { get; }
        float Engine3_rpm { get; }
        float Engine4_rpm { get; }
        float Engine1_rpm_prct { get; }
        float Engine2_rpm_prct { get; }
        float Engine3_rpm_prct { get; }
        float Engine4_rpm_prct { get; }
        float Engine1_egt_degC { get; }
        float Engine2_egt_degC { get; }
        float Engine3_egt_degC { get; }
        float Engine4_egt_degC { get; }
        float Engine1_egt_prct { get; }
        float Engine2_egt_prct { get; }
        float Engine3_egt_prct { get; }
        float Engine4_egt_prct { get; }
        float Engine1_cht_degC { get; }
        float Engine2_cht_degC { get; }
        float Engine3_cht_degC { get; }
        float Engine4_cht_degC { get; }
        float Turbine1_itt { get; }
        float Turbine2_itt { get; }
        float Turbine3_itt { get; }
        float Turbine4_itt { get; }
        float Engine1_N1_prct { get; }
        float Engine2_N1_prct { get; }
        float Engine3_N1_prct { get; }
        float Engine4_N1_prct { get; }
        float Engine1_N2_prct { get; }
        float Engine2_N2_prct { get; }
        float Engine3_N2_prct { get; }
        float Engine4_N2_prct { get; }
        float Afterburner1_prct { get; }
        float Afterburner2_prct { get; }
        float Afterburner3_prct { get; }
        float Afterburner4_prct { get; }
        float Turbine1_Torque_prct { get; }
        float Turbine2_Torque_prct { get; }
        float Turbine3_Torque_prct { get; }
        float Turbine4_Torque_prct { get; }
        float Engine1_FuelFlow_galPh { get; }
        float Engine2_FuelFlow_galPh { get; }
        float Engine3_FuelFlow_galPh { get; }
        float Engine4_FuelFlow_galPh { get; }
        float Engine1_FuelFlow_lbPh { get; }
        float Engine2_FuelFlow_lbPh { get; }
        float Engine3_FuelFlow_lbPh { get; }
        float Engine4_FuelFlow_lbPh { get; }
        float Engine1_FuelFlow_kgPh { get; }
        float Engine2_FuelFlow_kgPh { get; }
        float Engine3_FuelFlow_kgPh { get; }
        float Engine4_FuelFlow_kgPh { get; }
        float Propeller1_rpm { get; }
        float Propeller2_rpm { get; }
        float Propeller3_rpm { get; }
        float Propeller4_rpm { get; }
        float Propeller1_rpm_prct { get; }
        float Propeller2_rpm_prct { get; }
        float Propeller3_rpm_prct { get; }
        float Propeller4_rpm_prct { get; }
        float Engine1_Torque_ft_lbs { get; }
        float Engine2_Torque_ft_lbs { get; }
        float Engine3_Torque_ft_lbs { get; }
        float Engine4_Torque_ft_lbs { get; }
        float Engine1_cowl_prct { get; }
        float Engine2_cowl_prct { get; }
        float Engine3_cowl_prct { get; }
        float Engine4_cowl_prct { get; }
        /// <summary>
        /// Six light switches are read-write here; IPanel declares these and adds wing, logo, cabin
        /// and Pedestral.
        /// </summary>
        bool Lights_Panel { get; set; }
        bool Lights_Beacon { get; set; }
        bool Lights_Nav { get; set; }
        bool Lights_Strobe { get; set; }
        bool Lights_Taxi { get; set; }
        bool Lights_Landing { get; set; }
    }

    /// <summary>
    /// Panel switches and electrical, fuel, APU, de-ice and engine-start states; most switches have
    /// setters, while meters such as volts, amps, psi and icing percent are read-only.
    /// </summary>
    public interface IPanel
    {
        event EventHandler<ClientDataArrivedEventArgs> ModuleDataArrived;

        void ResetModule();
        void PaceModule(ulong tick_msec);
        /// <summary>
        /// Returns a bool for the given FuelTank; the same enum types both tank selectors below.
        /// </summary>
        bool FuelTankUsed(FuelTank tank);
        /// <summary>
        /// AltGen1_on and AltGen2_on have no setters, so through this contract the alternators
        /// change only by these toggle calls.
        /// </summary>
        void AltGen1_toggle();
        void AltGen2_toggle();
        bool Enabled { get; set; }
        string SimVarsAsJsonString { get; }
        string AcftID { get; }
        string AcftConfigFile { get; }
        int NumEngines { get; }
        EngineType EngineType { get; }
        /// <summary>
        /// Read-only, beside the settable Lights_Strobe; IHudBar has no counterpart.
        /// </summary>
        bool Lights_Strobes_available { get; }
        bool Parkbrake_on { get; }
        bool Lights_Taxi { get; set; }
        bool Lights_Landing { get; set; }
        bool Lights_Strobe { get; set; }
        bool Lights_Beacon { get; set; }
        bool Lights_Nav { get; set; }
        bool Lights_Wing { get; set; }
        bool Lights_Logo { get; set; }
        bool Lights_Panel { get; set; }
        bool Lights_Cabin { get; set; }
        bool Lights_Pedestral { get; set; }
        /// <summary>
        /// Read beside the two numbered selectors, pumps and valves, so a caller can limit how many
        /// of the pair it shows.
        /// </summary>
        int NumFuelSelectors { get; }
        bool CrossfeedValve_open { get; }
        bool FuelDump_switch { get; }
        /// <summary>
        /// The pumps are typed SwitchState, while the valves below are plain bools.
        /// </summary>
        SwitchState FuelPump1_state { get; set; }
        SwitchState FuelPump2_state { get; set; }
        bool FuelValve1_on { get; set; }
        bool FuelValve2_on { get; set; }
        FuelTank TankSelector1 { get; set; }
        FuelTank TankSelector2 { get; set; }
        float FuelPressure1_psi { get; }
        float FuelPressure2_psi { get; }
        /// <summary>
        /// Each battery has a settable switch and read-only volts, amps, percent and charging flag;
        /// the bus values that follow are all read-only.
        /// </summary>
        bool Bat1_on { get; set; }
        float Bat1_volt { get; }
        float Bat1_amp { get; }
        float Bat1_prct { get; }
        bool Bat1_charging { get; }
        bool Bat2_on { get; set; }
        float Bat2_volt { get; }
        float Bat2_amp { get; }
        float Bat2_prct { get; }
        bool Bat2_charging { get; }
        float BatBus1_volt { get; }
        float BatBus1_amp { get; }
        float BatBus2_volt { get; }
        float BatBus2_amp { get; }
        float BusMain_voltage { get; }
        float BusMain_current { get; }
        float EloBus1_volt { get; }
        float EloBus1_amp { get; }
        float EloBus2_volt { get; }
        float EloBus2_amp { get; }
        bool Avionics1_on { get; set; }
        bool Avionics2_on { get; set; }
        float GenAltBus1_volt { get; }
        float GenAltBus1_amp { get; }
        float GenAltBus2_volt { get; }
        float GenAltBus2_amp { get; }
        bool AltGen1_on { get; }
        bool AltGen2_on { get; }
        /// <summary>
        /// GPU, APU and bleed air are all read-write bools; APU_active sits beside the per-unit
        /// APU1_on and APU2_on.
        /// </summary>
        bool GPU_active { get; set; }
        bool APU_active { get; set; }
        bool APU1_on { get; set; }
        bool APU2_on { get; set; }
        bool APU_BleedAir_active { get; set; }
        bool DeIce_Pitot { get; set; }
        float Iceing_Pitot_prct { get; }
        bool DeIce_Struct { get; }
        /// <summary>
        /// Structural de-ice is written through this write-only member and read back through
        /// DeIce_Struct, so the state is read from a different member than the one written.
        /// </summary>
        bool DeIce_Struct_Toggle { set; }
        float Iceing_Struct_prct { get; }
        bool DeIce_Engine1 { get; set; }
        bool DeIce_Engine2 { get; set; }
        /// <summary>
        /// Propeller de-ice likewise has one write-only toggle and two read-only per-propeller
        /// getters, while engine de-ice is set per engine.
        /// </summary>
        bool DeIce_Prop_Toggle { set; }
        bool DeIce_Prop1 { get; }
        bool DeIce_Prop2 { get; }
        bool Starter1_on { get; set; }
        bool Starter2_on { get; set; }
        /// <summary>
        /// Turbine ignition is declared twice per engine, as a bool and as a SwitchState, and both
        /// forms are settable.
        /// </summary>
        bool TurbIgnition1_on { get; set; }
        bool TurbIgnition2_on { get; set; }
        SwitchState TurbIgnition1_state { get; set; }
        SwitchState TurbIgnition2_state { get; set; }
    }
}
