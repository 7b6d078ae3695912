/*
 * Describes a fixed block of simulator variables for up to four engines, plus a singleton that
 * registers that block with SimConnect and builds its polling request. Each field's SimVarDef
 * attribute names a simulator variable and its unit, and the sequential, one-byte-packed layout
 * fixes the byte offset of every field by its order and type, so reordering fields or changing a
 * field's type changes what each one receives. The accessor methods take an EngineNum and choose
 * among four numbered fields with an if chain; any value other than the four engine members falls
 * through to false, zero or OFF. Bool and Enum variables are held in private int fields and
 * exposed only through those accessors. EngineData passes the struct to the generic
 * FSimClientDataStruct base, registers it through RegisterSimVars, and hands itself to
 * FSimClientRequest.DataRequest_struct under its data name.
 */
using FSimClientIF;
using Microsoft.FlightSimulator.SimConnect;
using System;
using System.Runtime.InteropServices;

namespace SimConnectClient.Data {
  /// <summary>
  /// Structure must be free of embedded objects, and use fixed length data. Char must be marshalled to ByValTStr.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
  public struct EnginePropsStruct {
    /// <summary>
    /// Engine count as reported by the simulator; none of the per-engine accessors check the
    /// requested engine against it, so asking for engine 3 on a twin still returns the engine 3
    /// slot.
    /// </summary>
    [SimVarDef("NUMBER OF ENGINES", "number")]
    public int NumberOfEngines;
    /// <summary>
    /// Held as a raw int and cast to EngineType by the Engine_type property; the cast does not
    /// validate, so a number with no matching member comes through as an unnamed enum value.
    /// </summary>
    [SimVarDef("ENGINE TYPE", "Enum")]
    int Engine_type_;
    [SimVarDef("MAX RATED ENGINE RPM", "rpm")]
    public int MaxRatedEngineRpm;
    /// <summary>
    /// Bool variables are stored as ints; MasterIgnition treats any positive value as on, so zero
    /// and negative values both read as off.
    /// </summary>
    [SimVarDef("MASTER IGNITION SWITCH", "Bool")]
    int MasterIgnition_;

    #region Engines core parameters array
    /// <summary>
    /// Private combustion flags for engines 1 to 4, read only through Running_on, which compares
    /// each to zero.
    /// </summary>
    [SimVarDef("GENERAL ENG COMBUSTION:1", "Bool")]
    int Running1_on_;
    [SimVarDef("GENERAL ENG COMBUSTION:2", "Bool")]
    int Running2_on_;
    [SimVarDef("GENERAL ENG COMBUSTION:3", "Bool")]
    int Running3_on_;
    [SimVarDef("GENERAL ENG COMBUSTION:4", "Bool")]
    int Running4_on_;


    /// <summary>
    /// One slot per engine index; Engine_rpm returns the slot matching the EngineNum it is given.
    /// </summary>
    [SimVarDef("GENERAL ENG RPM:1", "rpm")]
    public int Engine1_rpm;
    [SimVarDef("GENERAL ENG RPM:2", "rpm")]
    public int Engine2_rpm;
    [SimVarDef("GENERAL ENG RPM:3", "rpm")]
    public int Engine3_rpm;
    [SimVarDef("GENERAL ENG RPM:4", "rpm")]
    public int Engine4_rpm;

    /// <summary>
    /// Percent of maximum RPM per engine, selected by Engine_rpm_prct.
    /// </summary>
    [SimVarDef("GENERAL ENG PCT MAX RPM:1", "percent")]
    public float Engine1_rpm_prct;
    [SimVarDef("GENERAL ENG PCT MAX RPM:2", "percent")]
    public float Engine2_rpm_prct;
    [SimVarDef("GENERAL ENG PCT MAX RPM:3", "percent")]
    public float Engine3_rpm_prct;
    [SimVarDef("GENERAL ENG PCT MAX RPM:4", "percent")]
    public float Engine4_rpm_prct;

    /// <summary>
    /// Propeller RPM and propeller percent fields are public and have no EngineNum selector below,
    /// so callers read them by field name.
    /// </summary>
    [SimVarDef("PROP RPM:1", "rpm")]
    public int Propeller1_rpm;
    [SimVarDef("PROP RPM:2", "rpm")]
    public int Propeller2_rpm;
    [SimVarDef("PROP RPM:3", "rpm")]
    public int Propeller3_rpm;
    [SimVarDef("PROP RPM:4", "rpm")]
    public int Propeller4_rpm;

    [SimVarDef("PROP MAX RPM PERCENT:1", "percent")]
    public float Propeller1_rpm_prct;
    [SimVarDef("PROP MAX RPM PERCENT:2", "percent")]
    public float Propeller2_rpm_prct;
    [SimVarDef("PROP MAX RPM PERCENT:3", "percent")]
    public float Propeller3_rpm_prct;
    [SimVarDef("PROP MAX RPM PERCENT:4", "percent")]
    public float Propeller4_rpm_prct;

    /// <summary>
    /// Turbine N1 percent per engine, selected by Engine_N1_prct; N2 fields below have no selector
    /// and are read directly.
    /// </summary>
    [SimVarDef("TURB ENG N1:1", "percent")]
    public float Engine1_N1_prct;
    [SimVarDef("TURB ENG N1:2", "percent")]
    public float Engine2_N1_prct;
    [SimVarDef("TURB ENG N1:3", "percent")]
    public float Engine3_N1_prct;
    [SimVarDef("TURB ENG N1:4", "percent")]
    public float Engine4_N1_prct;

    [SimVarDef("TURB ENG N2:1", "percent")]
    public float Engine1_N2_prct;
    [SimVarDef("TURB ENG N2:2", "percent")]
    public float Engine2_N2_prct;
    [SimVarDef("TURB ENG N2:3", "percent")]
    public float Engine3_N2_prct;
    [SimVarDef("TURB ENG N2:4", "percent")]
    public float Engine4_N2_prct;

    [SimVarDef("ENG MANIFOLD PRESSURE:1", "inches of mercury")]
    public float Engine1MAN_inHg;
    [SimVarDef("ENG MANIFOLD PRESSURE:2", "inches of mercury")]
    public float Engine2MAN_inHg;
    [SimVarDef("ENG MANIFOLD PRESSURE:3", "inches of mercury")]
    public float Engine3MAN_inHg;
    [SimVarDef("ENG MANIFOLD PRESSURE:4", "inches of mercury")]
    public float Engine4MAN_inHg;

    /// <summary>
    /// Absolute torque in foot pounds has no selector; EngineTRQ_prct reads the percent-of-max
    /// fields that follow instead.
    /// </summary>
    [SimVarDef("ENG TORQUE:1", "foot pound")]
    public float Engine1TRQ_ft_lbs;
    [SimVarDef("ENG TORQUE:2", "foot pound")]
    public float Engine2TRQ_ft_lbs;
    [SimVarDef("ENG TORQUE:3", "foot pound")]
    public float Engine3TRQ_ft_lbs;
    [SimVarDef("ENG TORQUE:4", "foot pound")]
    public float Engine4TRQ_ft_lbs;

    /// <summary>
    /// These are the fields returned by EngineTRQ_prct, not the foot-pound torque fields above.
    /// </summary>
    [SimVarDef("TURB ENG MAX TORQUE PERCENT:1", "percent")]
    public float Engine1TurbineTRQ_prct;
    [SimVarDef("TURB ENG MAX TORQUE PERCENT:2", "percent")]
    public float Engine2TurbineTRQ_prct;
    [SimVarDef("TURB ENG MAX TORQUE PERCENT:3", "percent")]
    public float Engine3TurbineTRQ_prct;
    [SimVarDef("TURB ENG MAX TORQUE PERCENT:4", "percent")]
    public float Engine4TurbineTRQ_prct;
    #endregion

    #region Engine controls array
    /// <summary>
    /// Lever positions in percent, one per engine, each group returned by its matching *_prct
    /// accessor.
    /// </summary>
    [SimVarDef("GENERAL ENG THROTTLE LEVER POSITION:1", "percent")]
    public float ThrottleLever1_prct;
    [SimVarDef("GENERAL ENG THROTTLE LEVER POSITION:2", "percent")]
    public float ThrottleLever2_prct;
    [SimVarDef("GENERAL ENG THROTTLE LEVER POSITION:3", "percent")]
    public float ThrottleLever3_prct;
    [SimVarDef("GENERAL ENG THROTTLE LEVER POSITION:4", "percent")]
    public float ThrottleLever4_prct;

    [SimVarDef("GENERAL ENG MIXTURE LEVER POSITION:1", "percent")]
    public float MixtureLever1_prct;
    [SimVarDef("GENERAL ENG MIXTURE LEVER POSITION:2", "percent")]
    public float MixtureLever2_prct;
    [SimVarDef("GENERAL ENG MIXTURE LEVER POSITION:3", "percent")]
    public float MixtureLever3_prct;
    [SimVarDef("GENERAL ENG MIXTURE LEVER POSITION:4", "percent")]
    public float MixtureLever4_prct;

    [SimVarDef("GENERAL ENG PROPELLER LEVER POSITION:1", "percent")]
    public float PropellerLever1_prct;
    [SimVarDef("GENERAL ENG PROPELLER LEVER POSITION:2", "percent")]
    public float PropellerLever2_prct;
    [SimVarDef("GENERAL ENG PROPELLER LEVER POSITION:3", "percent")]
    public float PropellerLever3_prct;
    [SimVarDef("GENERAL ENG PROPELLER LEVER POSITION:4", "percent")]
    public float PropellerLever4_prct;


    /// <summary>
    /// Starter flags kept as private ints and turned into bools by Starter_on with a
    /// greater-than-zero test.
    /// </summary>
    [SimVarDef("GENERAL ENG STARTER:1", "Bool")]
    int Starter1_on_;
    [SimVarDef("GENERAL ENG STARTER:2", "Bool")]
    int Starter2_on_;
    [SimVarDef("GENERAL ENG STARTER:3", "Bool")]
    int Starter3_on_;
    [SimVarDef("GENERAL ENG STARTER:4", "Bool")]
    int Starter4_on_;

    /// <summary>
    /// On/off turbine ignition flags; TurbIgnition_on reads these, while the EX1 group below
    /// carries the multi-position state.
    /// </summary>
    [SimVarDef("TURB ENG IGNITION SWITCH:1", "Bool")]
    int TurbIgnition1_on_;
    [SimVarDef("TURB ENG IGNITION SWITCH:2", "Bool")]
    int TurbIgnition2_on_;
    [SimVarDef("TURB ENG IGNITION SWITCH:3", "Bool")]
    int TurbIgnition3_on_;
    [SimVarDef("TURB ENG IGNITION SWITCH:4", "Bool")]
    int TurbIgnition4_on_;

    /// <summary>
    /// Enum ints cast to SwitchState by TurbIgnition_state without range checking.
    /// </summary>
    [SimVarDef("TURB ENG IGNITION SWITCH EX1:1", "Enum")]
    int TurbIgnition1_state_;
    [SimVarDef("TURB ENG IGNITION SWITCH EX1:2", "Enum")]
    int TurbIgnition2_state_;
    [SimVarDef("TURB ENG IGNITION SWITCH EX1:3", "Enum")]
    int TurbIgnition3_state_;
    [SimVarDef("TURB ENG IGNITION SWITCH EX1:4", "Enum")]
    int TurbIgnition4_state_;

    /// <summary>
    /// Engine anti-ice and propeller de-ice flags, read through AntiIce_on and PropAntiIce_on
    /// respectively.
    /// </summary>
    [SimVarDef("GENERAL ENG ANTI ICE POSITION:1", "Bool")]
    int AntiIce1_on_;
    [SimVarDef("GENERAL ENG ANTI ICE POSITION:2", "Bool")]
    int AntiIce2_on_;
    [SimVarDef("GENERAL ENG ANTI ICE POSITION:3", "Bool")]
    int AntiIce3_on_;
    [SimVarDef("GENERAL ENG ANTI ICE POSITION:4", "Bool")]
    int AntiIce4_on_;

    [SimVarDef("PROP DEICE SWITCH:1", "Bool")]
    int PropAntiIce1_on_;
    [SimVarDef("PROP DEICE SWITCH:2", "Bool")]
    int PropAntiIce2_on_;
    [SimVarDef("PROP DEICE SWITCH:3", "Bool")]
    int PropAntiIce3_on_;
    [SimVarDef("PROP DEICE SWITCH:4", "Bool")]
    int PropAntiIce4_on_;
    #endregion

    #region Engines status array
    /// <summary>
    /// Exhaust gas temperature per engine in Celsius, selected by ExhaustGasTemp_celsius.
    /// </summary>
    [SimVarDef("GENERAL ENG EXHAUST GAS TEMPERATURE:1", "celsius")]
    public float ExhaustGasTemp1_celsius;
    [SimVarDef("GENERAL ENG EXHAUST GAS TEMPERATURE:2", "celsius")]
    public float ExhaustGasTemp2_celsius;
    [SimVarDef("GENERAL ENG EXHAUST GAS TEMPERATURE:3", "celsius")]
    public float ExhaustGasTemp3_celsius;
    [SimVarDef("GENERAL ENG EXHAUST GAS TEMPERATURE:4", "celsius")]
    public float ExhaustGasTemp4_celsius;

    /// <summary>
    /// Cylinder head temperatures have no selector method and are read by field name.
    /// </summary>
    [SimVarDef("RECIP ENG CYLINDER HEAD TEMPERATURE:1", "celsius")]
    public float Engine1CylinderHeadTemp_celsius;
    [SimVarDef("RECIP ENG CYLINDER HEAD TEMPERATURE:2", "celsius")]
    public float Engine2CylinderHeadTemp_celsius;
    [SimVarDef("RECIP ENG CYLINDER HEAD TEMPERATURE:3", "celsius")]
    public float Engine3CylinderHeadTemp_celsius;
    [SimVarDef("RECIP ENG CYLINDER HEAD TEMPERATURE:4", "celsius")]
    public float Engine4CylinderHeadTemp_celsius;

    /// <summary>
    /// Turbine ITT per engine, returned by TurbInletGasTemp_celsius.
    /// </summary>
    [SimVarDef("TURB ENG ITT:1", "celsius")]
    public float TurbInletGasTemp1_celsius;
    [SimVarDef("TURB ENG ITT:2", "celsius")]
    public float TurbInletGasTemp2_celsius;
    [SimVarDef("TURB ENG ITT:3", "celsius")]
    public float TurbInletGasTemp3_celsius;
    [SimVarDef("TURB ENG ITT:4", "celsius")]
    public float TurbInletGasTemp4_celsius;

    /// <summary>
    /// Oil pressure requested in bar, so callers get bar without converting.
    /// </summary>
    [SimVarDef("GENERAL ENG OIL PRESSURE:1", "bar")]
    public float OilPressure1_bar;
    [SimVarDef("GENERAL ENG OIL PRESSURE:2", "bar")]
    public float OilPressure2_bar;
    [SimVarDef("GENERAL ENG OIL PRESSURE:3", "bar")]
    public float OilPressure3_bar;
    [SimVarDef("GENERAL ENG OIL PRESSURE:4", "bar")]
    public float OilPressure4_bar;

    [SimVarDef("GENERAL ENG OIL TEMPERATURE:1", "celsius")]
    public float OilTemperature1_celsius;
    [SimVarDef("GENERAL ENG OIL TEMPERATURE:2", "celsius")]
    public float OilTemperature2_celsius;
    [SimVarDef("GENERAL ENG OIL TEMPERATURE:3", "celsius")]
    public float OilTemperature3_celsius;
    [SimVarDef("GENERAL ENG OIL TEMPERATURE:4", "celsius")]
    public float OilTemperature4_celsius;

    /// <summary>
    /// Gallons-per-hour fuel flow, selected by FuelFlow_galPh; the pounds-per-hour group below has
    /// no selector.
    /// </summary>
    [SimVarDef("ENG FUEL FLOW GPH:1", "gallons per hour")]
    public float FuelFlow1_galPh;
    [SimVarDef("ENG FUEL FLOW GPH:2", "gallons per hour")]
    public float FuelFlow2_galPh;
    [SimVarDef("ENG FUEL FLOW GPH:3", "gallons per hour")]
    public float FuelFlow3_galPh;
    /// <summary>
    /// The blank line does not detach this attribute; it still applies to FuelFlow4_galPh, so that
    /// field keeps its place and its variable in the layout.
    /// </summary>
    [SimVarDef("ENG FUEL FLOW GPH:4", "gallons per hour")]

    public float FuelFlow4_galPh;
    [SimVarDef("ENG FUEL FLOW PPH:1", "pounds per hour")]
    public float FuelFlow1_lbPh;
    [SimVarDef("ENG FUEL FLOW PPH:2", "pounds per hour")]
    public float FuelFlow2_lbPh;
    [SimVarDef("ENG FUEL FLOW PPH:3", "pounds per hour")]
    public float FuelFlow3_lbPh;
    [SimVarDef("ENG FUEL FLOW PPH:4", "pounds per hour")]
    public float FuelFlow4_lbPh;

    /// <summary>
    /// Mixture ratio per engine, returned by MixtureRatio_ratio.
    /// </summary>
    [SimVarDef("RECIP MIXTURE RATIO:1", "ratio")]
    public float MixtureRatio1_ratio;
    [SimVarDef("RECIP MIXTURE RATIO:2", "ratio")]
    public float MixtureRatio2_ratio;
    [SimVarDef("RECIP MIXTURE RATIO:3", "ratio")]
    public float MixtureRatio3_ratio;
    [SimVarDef("RECIP MIXTURE RATIO:4", "ratio")]
    public float MixtureRatio4_ratio;
    #endregion

    #region Engine data read off of array
    /// <summary>
    /// Type of engine being simulated.
    /// </summary>
    public EngineType Engine_type { get { return (EngineType)Engine_type_; } }

    ///<summary> Is electrical master ignition switch on? </summary>
    public bool MasterIgnition { get { return MasterIgnition_ > 0; } }

    /// <summary>
    /// Whether combustion is currently taking place in the engine.
    /// </summary>
    /// <param name="engine">The engine number</param>
    /// <returns>Is the engine firing? </returns>
    public bool Running_on(EngineNum engine) {
      // Each branch tests one engine member; only the first match returns, and the flag counts as
      // running when it is above zero.
      if (engine == EngineNum.Engine_1) return Running1_on_ > 0;
      if (engine == EngineNum.Engine_2) return Running2_on_ > 0;
      if (engine == EngineNum.Engine_3) return Running3_on_ > 0;
      if (engine == EngineNum.Engine_4) return Running4_on_ > 0;
      // Any EngineNum outside the four engine members reads as not running, the same answer as a
      // stopped engine.
      return false;
    }



    /// <summary>
    /// Unlike the documented selectors, this one has no summary; it returns the integer RPM field
    /// for the chosen engine.
    /// </summary>
    public int Engine_rpm(EngineNum engine) {
      if(engine == EngineNum.Engine_1) return Engine1_rpm;
      if(engine == EngineNum.Engine_2) return Engine2_rpm;
      if(engine == EngineNum.Engine_3) return Engine3_rpm;
      if(engine == EngineNum.Engine_4) return Engine4_rpm;
      // Zero for an unmatched engine cannot be told apart from an engine at zero RPM.
      return 0;
    }
    /// <summary>
    /// The turbine N1 in percent
    /// </summary>
    /// <param name="engine">The engine number</param>
    /// <returns>Engine N1 percent</returns>
    public float Engine_N1_prct(EngineNum engine) {
      // For a piston engine these N1 slots are still returned as the simulator filled them; the
      // method does not look at Engine_type.
      if(engine == EngineNum.Engine_1) return Engine1_N1_prct;
      if(engine == EngineNum.Engine_2) return Engine2_N1_prct;
      if(engine == EngineNum.Engine_3) return Engine3_N1_prct;
      if(engine == EngineNum.Engine_4) return Engine4_N1_prct;
      return 0;
    }
    /// <summary>
    /// The RPM as a percent of max RPM
    /// </summary>
    /// <param name="engine">The engine number</param>
    /// <returns>Engine percent of max RPM</returns>
    public float Engine_rpm_prct(EngineNum engine) {
      // Same selection pattern as Engine_rpm, but returns the float percent of maximum RPM.
      if(engine == EngineNum.Engine_1) return Engine1_rpm_prct;
      if(engine == EngineNum.Engine_2) return Engine2_rpm_prct;
      if(engine == EngineNum.Engine_3) return Engine3_rpm_prct;
      if(engine == EngineNum.Engine_4) return Engine4_rpm_prct;
      return 0;
    }

    /// <summary>
    /// The Manifold pressure of the engine.
    /// </summary>
    /// <remarks> Read As InHg </remarks> 
    /// <param name="engine">The engine to retrieve the pressure of</param>
    /// <returns>Engine Manifold pressure</returns>
    public float EngineMAN_inHg(EngineNum engine) {
      // Pressure comes back in inches of mercury as requested by the attribute on these fields.
      if(engine == EngineNum.Engine_1) return Engine1MAN_inHg;
      if(engine == EngineNum.Engine_2) return Engine2MAN_inHg;
      if(engine == EngineNum.Engine_3) return Engine3MAN_inHg;
      if(engine == EngineNum.Engine_4) return Engine4MAN_inHg;
      return 0;
    }

    public float EngineTRQ_prct(EngineNum engine) {
      // Returns the percent-of-max-torque fields; an unmatched engine gives 0, which reads as no
      // torque.
      if(engine == EngineNum.Engine_1) return Engine1TurbineTRQ_prct;
      if(engine == EngineNum.Engine_2) return Engine2TurbineTRQ_prct;
      if(engine == EngineNum.Engine_3) return Engine3TurbineTRQ_prct;
      if(engine == EngineNum.Engine_4) return Engine4TurbineTRQ_prct;
      return 0;
    }

    public float ThrottleLever_prct(EngineNum engine) {
      // Throttle position for the chosen engine; 0 for an unmatched engine looks like a closed
      // throttle.
      if(engine == EngineNum.Engine_1) return ThrottleLever1_prct;
      if(engine == EngineNum.Engine_2) return ThrottleLever2_prct;
      if(engine == EngineNum.Engine_3) return ThrottleLever3_prct;
      if(engine == EngineNum.Engine_4) return ThrottleLever4_prct;
      return 0;
    }
    public float MixtureLever_prct(EngineNum engine) {
      // Mixture lever percent; the same zero fallback looks like a fully lean lever.
      if(engine == EngineNum.Engine_1) return MixtureLever1_prct;
      if(engine == EngineNum.Engine_2) return MixtureLever2_prct;
      if(engine == EngineNum.Engine_3) return MixtureLever3_prct;
      if(engine == EngineNum.Engine_4) return MixtureLever4_prct;
      return 0;
    }
    public float PropellerLever_prct(EngineNum engine) {
      // Propeller lever percent for the chosen engine, with the same zero fallback.
      if(engine == EngineNum.Engine_1) return PropellerLever1_prct;
      if(engine == EngineNum.Engine_2) return PropellerLever2_prct;
      if(engine == EngineNum.Engine_3) return PropellerLever3_prct;
      if(engine == EngineNum.Engine_4) return PropellerLever4_prct;
      return 0;
    }

    public bool Starter_on(EngineNum engine) {
      // Starter is reported engaged only when its int flag is positive.
      if(engine == EngineNum.Engine_1) return Starter1_on_ > 0;
      if(engine == EngineNum.Engine_2) return Starter2_on_ > 0;
      if(engine == EngineNum.Engine_3) return Starter3_on_ > 0;
      if(engine == EngineNum.Engine_4) return Starter4_on_ > 0;
      return false;
    }


    public bool TurbIgnition_on(EngineNum engine) {
      // Reads the plain ignition flag, not the EX1 state used by TurbIgnition_state.
      if(engine == EngineNum.Engine_1) return TurbIgnition1_on_ > 0;
      if(engine == EngineNum.Engine_2) return TurbIgnition2_on_ > 0;
      if(engine == EngineNum.Engine_3) return TurbIgnition3_on_ > 0;
      if(engine == EngineNum.Engine_4) return TurbIgnition4_on_ > 0;
      return false;
    }
    public SwitchState TurbIgnition_state(EngineNum engine) {
      // The int is cast straight to SwitchState, so a state number SwitchState does not define is
      // passed through as is.
      if(engine == EngineNum.Engine_1) return (SwitchState)TurbIgnition1_state_;
      if(engine == EngineNum.Engine_2) return (SwitchState)TurbIgnition2_state_;
      if(engine == EngineNum.Engine_3) return (SwitchState)TurbIgnition3_state_;
      if(engine == EngineNum.Engine_4) return (SwitchState)TurbIgnition4_state_;
      // OFF (state zero) is returned for an unhandled engine, which is indistinguishable from a
      // genuine zero state reported by the simulator.
      return SwitchState.OFF;
    }


    public bool AntiIce_on(EngineNum engine) {
      // Engine anti-ice flag for the chosen engine; false also covers unmatched engines.
      if(engine == EngineNum.Engine_1) return AntiIce1_on_ > 0;
      if(engine == EngineNum.Engine_2) return AntiIce2_on_ > 0;
      if(engine == EngineNum.Engine_3) return AntiIce3_on_ > 0;
      if(engine == EngineNum.Engine_4) return AntiIce4_on_ > 0;
      return false;
    }
    public bool PropAntiIce_on(EngineNum engine) {
      // Reads the PROP DEICE SWITCH fields, which are stored under the PropAntiIce names.
      if(engine == EngineNum.Engine_1) return PropAntiIce1_on_ > 0;
      if(engine == EngineNum.Engine_2) return PropAntiIce2_on_ > 0;
      if(engine == EngineNum.Engine_3) return PropAntiIce3_on_ > 0;
      if(engine == EngineNum.Engine_4) return PropAntiIce4_on_ > 0;
      return false;
    }




    public float ExhaustGasTemp_celsius(EngineNum engine) {
      // Exhaust gas temperature in Celsius; 0 for an unmatched engine is also a valid reading.
      if(engine == EngineNum.Engine_1) return ExhaustGasTemp1_celsius;
      if(engine == EngineNum.Engine_2) return ExhaustGasTemp2_celsius;
      if(engine == EngineNum.Engine_3) return ExhaustGasTemp3_celsius;
      if(engine == EngineNum.Engine_4) return ExhaustGasTemp4_celsius;
      return 0;
    }

    public float TurbInletGasTemp_celsius(EngineNum engine) {
      // Turbine inlet temperature for the chosen engine, in Celsius.
      if(engine == EngineNum.Engine_1) return TurbInletGasTemp1_celsius;
      if(engine == EngineNum.Engine_2) return TurbInletGasTemp2_celsius;
      if(engine == EngineNum.Engine_3) return TurbInletGasTemp3_celsius;
      if(engine == EngineNum.Engine_4) return TurbInletGasTemp4_celsius;
      return 0;
    }
    public float OilPressure_bar(EngineNum engine) {
      // Oil pressure in bar; an unmatched engine gives 0, the same as no pressure.
      if(engine == EngineNum.Engine_1) return OilPressure1_bar;
      if(engine == EngineNum.Engine_2) return OilPressure2_bar;
      if(engine == EngineNum.Engine_3) return OilPressure3_bar;
      if(engine == EngineNum.Engine_4) return OilPressure4_bar;
      return 0;
    }

    public float OilTemperature_celsius(EngineNum engine) {
      // Oil temperature in Celsius for the chosen engine.
      if(engine == EngineNum.Engine_1) return OilTemperature1_celsius;
      if(engine == EngineNum.Engine_2) return OilTemperature2_celsius;
      if(engine == EngineNum.Engine_3) return OilTemperature3_celsius;
      if(engine == EngineNum.Engine_4) return OilTemperature4_celsius;
      return 0;
    }

    public float FuelFlow_galPh(EngineNum engine) {
      // Returns the gallons-per-hour fields only; pounds-per-hour values must be read directly.
      if(engine == EngineNum.Engine_1) return FuelFlow1_galPh;
      if(engine == EngineNum.Engine_2) return FuelFlow2_galPh;
      if(engine == EngineNum.Engine_3) return FuelFlow3_galPh;
      if(engine == EngineNum.Engine_4) return FuelFlow4_galPh;
      return 0;
    }

    public float MixtureRatio_ratio(EngineNum engine) {
      // Mixture ratio for the chosen engine, 0 when the engine is not matched.
      if(engine == EngineNum.Engine_1) return MixtureRatio1_ratio;
      if(engine == EngineNum.Engine_2) return MixtureRatio2_ratio;
      if(engine == EngineNum.Engine_3) return MixtureRatio3_ratio;
      if(engine == EngineNum.Engine_4) return MixtureRatio4_ratio;
      return 0;
    }

    #endregion
  }

  /// <summary>
  /// Binds EnginePropsStruct to the generic client data base; sealed with a private constructor so
  /// Instance is the only way to get an object.
  /// </summary>
  sealed class EngineData : FSimClientDataStruct<EnginePropsStruct> {
    /// <summary>
    /// Private so that only the Lazy factory below can create the instance.
    /// </summary>
    private EngineData() { 
      // This name becomes DataName, which SimClientRequest passes to FSimClientRequest to identify
      // the request.
      m_dataName = "Engine@Prefab";
      // Logging is switched on for every instance, since the constructor is the only creation
      // path.
      SetLoggingOn();
    }
    /// <summary>
    /// The single instance, created when first used.
    /// </summary>
    public static EngineData Instance { get { return lazy.Value; } }
    /// <summary>
    /// Lazy&lt;T&gt; with its default mode runs the factory once even under concurrent first
    /// access, so the constructor's setup happens a single time.
    /// </summary>
    private static readonly Lazy<EngineData> lazy = new Lazy<EngineData>(() => new EngineData() );

    /// <summary>
    /// Returns true once RegisterSimVars completes and false if it throws an ApplicationException,
    /// which is written to the console; any other exception type is not caught and reaches the
    /// caller.
    /// </summary>
    protected override bool RegisterToSimConnect_Implemented(SimConnect simconnect, DEFINITION def) {
      try {
        RegisterSimVars(simconnect, def);
        return true;
      }
      catch(ApplicationException ex) {
        Console.WriteLine("RegisterToSimConnect_Implemented - Exception\n" + ex.Message);
      }
      return false;
    }

    /// <summary>
    /// The poll value, default 10, is passed unchanged to DataRequest_struct; calling this also
    /// creates the singleton if Instance has not been touched yet.
    /// </summary>
    public static FSimClientRequest SimClientRequest(int poll_x100ms = 10) {
      return FSimClientRequest.DataRequest_struct(Instance.DataName, Instance, poll_x100ms);
    }
  }
}
