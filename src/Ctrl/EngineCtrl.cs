/*
 * Builds simulator command requests for engine, propeller, mixture, ignition, starter, anti-ice,
 * cowl flap and service controls. Parameterised methods build the event name from a prefix, an
 * engine part and sometimes an action suffix. For most controls EngineNum.EngAll drops the engine
 * part; otherwise the engine's numeric value goes right after the prefix. Action suffixes come
 * from string tables indexed by the action enum's value, so each enum and its table must stay in
 * the same order. The *_set methods clamp a 0 to 1 fraction and scale it to 0 to 16383. Property
 * getters call CommandRequest again on every read.
 */
using System;

using FSimIF;
using FSimClientIF;

namespace SimConnectClient.Ctrl
{
    class EngineCtrl
    {
        // Throttle
        public enum ThrottleAction
        {
            /// <summary>
            /// Values start at 0 and run in step with c_throttleAction, which Throttle indexes by
            /// the cast enum value. For example, Set_10Prct is value 6 and maps to the suffix "10".
            /// </summary>
            Full = 0,
            Cut,
            Increment,
            Increment_Small,
            Decrement,
            Decrement_Small,
            Set_10Prct,
            Set_20Prct,
            Set_30Prct,
            Set_40Prct,
            Set_50Prct,
            Set_60Prct,
            Set_70Prct,
            Set_80Prct,
            Set_90Prct,
        }
        /// <summary>
        /// Entry i is the suffix for the ThrottleAction member with value i. A new member needs its
        /// string inserted at the same position, or every later action sends the wrong event.
        /// </summary>
        static string[] c_throttleAction = new string[]
        {
           "FULL", "CUT", "INCR", "INCR_SMALL", "DECR", "DECR_SMALL",
           "10", "20", "30", "40", "50", "60", "70", "80", "90",
        };

        /// <summary>
        /// Builds THROTTLE, then the engine part, then an underscore and the suffix. EngAll with
        /// Full gives THROTTLE_FULL. An engine whose numeric value is 2 with Set_30Prct gives
        /// THROTTLE2_30. An action value outside 0 to 14 throws IndexOutOfRangeException at the
        /// table lookup.
        /// </summary>
        public static FSimClientRequest Throttle(EngineNum engine, ThrottleAction action)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("{0:0}", (Int32)engine);
            string evAdd = c_throttleAction[(int)action];

            return FSimClientRequest.CommandRequest(
                "THROTTLE" + engName + "_" + evAdd,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        /// <summary>
        /// Sends the same event name that Throttle(EngineNum.EngAll, ThrottleAction.Full) builds.
        /// </summary>
        public static FSimClientRequest Throttles_full
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "THROTTLE_FULL",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        /// <summary>
        /// Sends the same event name that Throttle(EngineNum.EngAll, ThrottleAction.Cut) builds.
        /// </summary>
        public static FSimClientRequest Throttles_cut
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "THROTTLE_CUT",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        public static FSimClientRequest Throttles_set(float percent)
        {
            // Clamping to 0 to 1 keeps the scaled position inside 0 to 16383. For example, -0.2
            // becomes 0 and 1.3 becomes 1.
            percent = percent < 0 ? 0 : percent;
            percent = percent > 1 ? 1 : percent;


            // The cast truncates toward zero: 0.5 gives 8191.5 and then 8191, and 1.0 gives 16383.
            UInt32 position = (UInt32)((percent * 16383f));
            return FSimClientRequest.CommandRequest(
                "THROTTLE_SET",
                CmdTriggerMode.CmdTrigger_MouseClick,
                position);
        }


        // PropellerPitch
        public enum PropPitchAction
        {
            /// <summary>
            /// Must keep the same order as c_propAction. Low is index 0 and maps to "LO".
            /// </summary>
            Low = 0,
            High,
            Increment,
            Increment_Small,
            Decrement ,
            Decrement_Small,
        }

        /// <summary>
        /// Suffixes for PropPitchAction, indexed by the enum value.
        /// </summary>
        static string[] c_propAction = new string[]
        {
            "LO", "HI", "INCR", "INCR_SMALL", "DECR", "DECR_SMALL"
        };

        /// <summary>
        /// Same composition as Throttle. An engine whose numeric value is 2 with Decrement_Small
        /// gives PROP_PITCH2_DECR_SMALL, and EngAll with High gives PROP_PITCH_HI. An out-of-range
        /// action throws at the table lookup.
        /// </summary>
        public static FSimClientRequest PropellerPitch(EngineNum engine, PropPitchAction action)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("{0:0}", (Int32)engine);
            string evAdd = c_propAction[(int)action];

            return FSimClientRequest.CommandRequest(
                "PROP_PITCH" + engName + "_" + evAdd,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        /// <summary>
        /// Sends the same event name as PropellerPitch with EngAll and Low.
        /// </summary>
        public static FSimClientRequest PropellerPitch_lo
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "PROP_PITCH_LO",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        public static FSimClientRequest PropellerPitch_hi
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "PROP_PITCH_HI",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        /// <summary>
        /// The engine part differs from the other methods here. EngAll appends "ES" and gives
        /// TOGGLE_FEATHER_SWITCHES. A numbered engine gets an underscore, so numeric value 1 gives
        /// TOGGLE_FEATHER_SWITCH_1.
        /// </summary>
        public static FSimClientRequest FeatherSwitches_toggle(EngineNum engine)
        {
            //ATTENTION: will be deprecated, please use FEATHER_ARM_TOGGLE or FEATHER_ARM_SET
            
            string engName = engine == EngineNum.EngAll ? "ES" : string.Format("_{0:0}", (Int32)engine);

            return FSimClientRequest.CommandRequest(
                "TOGGLE_FEATHER_SWITCH" + engName,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        /// <summary>
        /// Clamps and scales as Throttles_set does. For example, 0.25 gives 4095.75, which
        /// truncates to 4095.
        /// </summary>
        public static FSimClientRequest Propeller_set(float percent)
        {
            percent = percent < 0 ? 0 : percent;
            percent = percent > 1 ? 1 : percent;
            
            UInt32 position = (UInt32)((percent * 16383f));
            
            return FSimClientRequest.CommandRequest(
                "PROP_PITCH_SET",
                 CmdTriggerMode.CmdTrigger_MouseClick,
                 position);
        }

        public static FSimClientRequest AutoFeather_toggle
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "TOGGLE_AUTOFEATHER_ARM",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        public static FSimClientRequest PropellerSync_toggle
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "TOGGLE_PROPELLER_SYNC",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }


        // FuelMixture
        public enum FuelMixtureAction
        {
            /// <summary>
            /// Must keep the same order as c_mixAction, whose index 0 is "RICH".
            /// </summary>
            Rich = 0,
            Lean,
            Increment,
            Increment_Small,
            Decrement,
            Decrement_Small
        }

        /// <summary>
        /// Suffixes for FuelMixtureAction, indexed by the enum value.
        /// </summary>
        static string[] c_mixAction = new string[]
        {
           "RICH", "LEAN", "INCR", "INCR_SMALL", "DECR", "DECR_SMALL"
        };

        /// <summary>
        /// Follows the Throttle pattern with a MIXTURE prefix. An engine whose numeric value is 1
        /// with Lean gives MIXTURE1_LEAN.
        /// </summary>
        public static FSimClientRequest FuelMixture(EngineNum engine, FuelMixtureAction action)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("{0:0}", (Int32)engine);
            string evAdd = c_mixAction[(int)action];
            
            return FSimClientRequest.CommandRequest(
                "MIXTURE" + engName + "_" + evAdd,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        public static FSimClientRequest FuelMixture_rich
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "MIXTURE_RICH",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        public static FSimClientRequest FuelMixture_lean
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "MIXTURE_LEAN",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        /// <summary>
        /// A single unnumbered event with no per-engine variant.
        /// </summary>
        public static FSimClientRequest FuelMixture_best
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "MIXTURE_SET_BEST",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        /// <summary>
        /// Uses the same 0 to 1 clamp and 16383 scale. For example, 0.75 gives 12287.25 and then
        /// 12287.
        /// </summary>
        public static FSimClientRequest FuelMixture_set(float percent)
        {
            percent = percent < 0 ? 0 : percent;
            percent = percent > 1 ? 1 : percent;

            UInt32 position = (UInt32)((percent * 16383f));

            return FSimClientRequest.CommandRequest(
                "MIXTURE_SET",
                CmdTriggerMode.CmdTrigger_MouseClick,
                position);
        }

        /// <summary>
        /// Uses its own engine part. EngAll gives TOGGLE_FUEL_VALVE_ALL, and numeric value 3 gives
        /// TOGGLE_FUEL_VALVE_ENG3.
        /// </summary>
        public static FSimClientRequest FuelValve_toggle(EngineNum engine)
        {
            string engName = engine == EngineNum.EngAll
                ? "_ALL" : string.Format("_ENG{0:0}", (Int32)engine);

            return FSimClientRequest.CommandRequest(
                "TOGGLE_FUEL_VALVE" + engName,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        /// <summary>
        /// The digit is appended without a separator, so numeric value 2 gives
        /// TOGGLE_ELECT_FUEL_PUMP2. EngAll leaves the bare name.
        /// </summary>
        public static FSimClientRequest FuelPump_toggle(EngineNum engine)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("{0:0}", (Int32)engine);

            return FSimClientRequest.CommandRequest(
                "TOGGLE_ELECT_FUEL_PUMP" + engName,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        /// <summary>
        /// Builds the name like the fuel pump toggle: the digit goes right after TOGGLE_PRIMER, and
        /// EngAll gives no digit.
        /// </summary>
        public static FSimClientRequest EnginePrimer_toggle(EngineNum engine)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("{0:0}", (Int32)engine);

            return FSimClientRequest.CommandRequest(
                "TOGGLE_PRIMER" + engName,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

       
        // MagnetoSwitch
        public enum MagnetoAction
        {
            /// <summary>
            /// Must keep the same order as c_magnetoAction, which maps Both (value 3) to "BOTH".
            /// </summary>
            Off = 0,
            Right,
            Left,
            Both,
            Increment,
            Decrement
        }

        /// <summary>
        /// Suffixes for MagnetoAction, indexed by the enum value.
        /// </summary>
        static string[] c_magnetoAction = new string[]
        {
           "OFF", "RIGHT", "LEFT", "BOTH", "INCR", "DECR"
        };

        /// <summary>
        /// An engine whose numeric value is 1 with Both gives MAGNETO1_BOTH. EngAll with Off gives
        /// MAGNETO_OFF, the same event as MagnetoSwitch_off.
        /// </summary>
        public static FSimClientRequest MagnetoSwitch(EngineNum engine, MagnetoAction action)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("{0:0}", (Int32)engine);
            string evAdd = c_magnetoAction[(int)action];

            return FSimClientRequest.CommandRequest(
                "MAGNETO" + engName + "_" + evAdd,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        public static FSimClientRequest MagnetoSwitch_off
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "MAGNETO_OFF",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        public static FSimClientRequest MagnetoSwitch_both
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "MAGNETO_BOTH",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        /// <summary>
        /// A single event for all starters, separate from the per-engine Starter method.
        /// </summary>
        public static FSimClientRequest Starter_toggle
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "TOGGLE_ALL_STARTERS",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        public static FSimClientRequest Engine_autostart
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "ENGINE_AUTO_START",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        /// <summary>
        /// No EngAll branch exists here, so EngAll's numeric value is written into the name like
        /// any other engine's. The {0,1:0} format sets a minimum width of one, so digits are not
        /// padded.
        /// </summary>
        public static FSimClientRequest TurbIgnition(FSimClientIF.EngineNum num, FSimClientIF.SwitchState state)
        {
            // The engine number is appended to SET, so engine 2 gives
            // TURBINE_IGNITION_SWITCH_SET2. The SwitchState value is the parameter.
            return FSimClientRequest.CommandRequest(
                string.Format("TURBINE_IGNITION_SWITCH_SET{0,1:0}", (int)num), 
                CmdTriggerMode.CmdTrigger_MouseClick,
                (uint)state);
        }

        /// <summary>
        /// Both names are built before the mode is tested. ON and OFF send STARTERn_SET with
        /// parameter 1 or 0. TOGGLE sends TOGGLE_STARTERn with no parameter. Any other mode gives a
        /// default request. For example, numeric value 1 with CmdMode_ON gives STARTER1_SET with 1.
        /// </summary>
        public static FSimClientRequest Starter(FSimClientIF.EngineNum num, FSimClientIF.CmdMode state)
        {
            string stState = string.Format("STARTER{0,1:0}_SET", (int)num);
            string evAdd = string.Format("TOGGLE_STARTER{0,1:0}", (int)num);

            if (state == CmdMode.CmdMode_ON)
                return FSimClientRequest.CommandRequest(
                    stState,
                    CmdTriggerMode.CmdTrigger_MouseClick,
                    1);

            if (state == CmdMode.CmdMode_OFF)
                return FSimClientRequest.CommandRequest(
                    stState,
                    CmdTriggerMode.CmdTrigger_MouseClick,
                    0);

            if (state == CmdMode.CmdMode_TOGGLE)
                return FSimClientRequest.CommandRequest(
                    evAdd,
                    CmdTriggerMode.CmdTrigger_MouseClick);

            return new FSimClientRequest();
        }

        public static FSimClientRequest AntiIce_on
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "ANTI_ICE_ON",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        public static FSimClientRequest AntiIce_off
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "ANTI_ICE_OFF",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        /// <summary>
        /// The engine part is _ENG plus the number. EngAll gives the bare ANTI_ICE_TOGGLE, which is
        /// the event AntiIce_Engine sends for TOGGLE with EngAll.
        /// </summary>
        public static FSimClientRequest AntiIce_toggle (FSimClientIF.EngineNum engine)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("_ENG{0:0}", (Int32)engine);

            return FSimClientRequest.CommandRequest(
                "ANTI_ICE_TOGGLE" + engName, 
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        /// <summary>
        /// ON and OFF send ANTI_ICE_SET with the engine part and parameter 1 or 0; for example,
        /// numeric value 2 with ON gives ANTI_ICE_SET_ENG2 with 1. TOGGLE matches AntiIce_toggle.
        /// Other modes return a default request.
        /// </summary>
        public static FSimClientRequest AntiIce_Engine( FSimClientIF.EngineNum engine, FSimClientIF.CmdMode mode)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("_ENG{0:0}", (Int32)engine);

            if (mode == CmdMode.CmdMode_ON)
                return FSimClientRequest.CommandRequest(
                    "ANTI_ICE_SET" + engName,
                    CmdTriggerMode.CmdTrigger_MouseClick,
                    1);

            if (mode == CmdMode.CmdMode_OFF)
                return FSimClientRequest.CommandRequest(
                    "ANTI_ICE_SET" + engName,
                    CmdTriggerMode.CmdTrigger_MouseClick,
                    0);

            if (mode == CmdMode.CmdMode_TOGGLE)
                return FSimClientRequest.CommandRequest(
                    "ANTI_ICE_TOGGLE" + engName,
                    CmdTriggerMode.CmdTrigger_MouseClick);
            
            return new FSimClientRequest();
        }

        /// <summary>
        /// Only TOGGLE is handled; ON and OFF fall through to a default request.
        /// </summary>
        public static FSimClientRequest AntiIce_Prop(FSimClientIF.CmdMode mode)
        {
            if (mode ==  CmdMode.CmdMode_TOGGLE) 
                return FSimClientRequest.CommandRequest( 
                    "TOGGLE_PROPELLER_DEICE",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            return new FSimClientRequest();
        }

        /// <summary>
        /// The digit is appended directly, so numeric value 1 gives INC_COWL_FLAPS1. EngAll gives
        /// INC_COWL_FLAPS.
        /// </summary>
        public static FSimClientRequest CowlFlaps_inc(FSimClientIF.EngineNum engine)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("{0:0}", (Int32)engine);

            return FSimClientRequest.CommandRequest(
                "INC_COWL_FLAPS" + engName,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }


        /// <summary>
        /// The decrement mirror of CowlFlaps_inc, with the same engine part rules.
        /// </summary>
        public static FSimClientRequest CowlFlaps_dec(FSimClientIF.EngineNum engine)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("{0:0}", (Int32)engine);

            return FSimClientRequest.CommandRequest(
                "DEC_COWL_FLAPS" + engName,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        /// <summary>
        /// Numeric value 2 gives TOGGLE_AFTERBURNER2, and EngAll gives the unnumbered toggle.
        /// </summary>
        public static FSimClientRequest Afterburner_toggle(FSimClientIF.EngineNum engine)
        {
            string engName = engine == EngineNum.EngAll ? "" : string.Format("{0:0}", (Int32)engine);

            return FSimClientRequest.CommandRequest(
                "TOGGLE_AFTERBURNER" + engName,
                CmdTriggerMode.CmdTrigger_MouseClick);
        }

        public static FSimClientRequest RepairAndRefuel
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "REPAIR_AND_REFUEL",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

        public static FSimClientRequest RefuelTruck
        {
            get
            {
                return FSimClientRequest.CommandRequest(
                    "REQUEST_FUEL_KEY",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

    }
}
