/*
 * Builds the command requests that drive a G1000's two displays and their shared knobs through the
 * simulator client. Every member is a static expression-bodied property or method, so each access
 * creates a fresh FSimClientRequest from CommandRequest with a command name and
 * CmdTriggerMode.CmdTrigger, and nothing is cached. A few members read live values from the
 * AutopilotData.Instance singleton at access time, either to choose the command or to compute its
 * parameter. When no case applies, they return a default-constructed request. Most MFD knob and
 * autopilot members forward to the PFD members here or to AutopilotCtrl and GpsCtrl, so both
 * displays share those commands.
 */
using FSimClientIF;
using FSimIF;
using SimConnectClient.Data;

namespace SimConnectClient.Ctrl
{
    /// <summary>
    /// Holds only static members, so callers use the class name and never create an instance.
    /// Members fall into three groups: PFD keys, knobs shared by both displays, and MFD keys plus
    /// MFD shortcuts into the autopilot.
    /// </summary>
    class G1000Ctrl
    {
        ////////// SimConnectClient ////////////////////
        #region G1000 requests

        ////////////////////////////////////////////////
        /// PFD
        ////////////////////////////////////////////////
        public static FSimClientRequest PFD_FLIGHTPLAN => FSimClientRequest.CommandRequest("G1000_PFD_FLIGHTPLAN_BUTTON", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// Each PFD button differs from its MFD twin only by the PFD or MFD part of the command
        /// string. A change to one list usually needs the matching change in the other.
        /// </summary>
        public static FSimClientRequest PFD_PROCEDURE => FSimClientRequest.CommandRequest("G1000_PFD_PROCEDURE_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_ZOOMIN => FSimClientRequest.CommandRequest("G1000_PFD_ZOOMIN_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_ZOOMOUT => FSimClientRequest.CommandRequest("G1000_PFD_ZOOMOUT_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_DIRECTTO => FSimClientRequest.CommandRequest("G1000_PFD_DIRECTTO_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_MENU => FSimClientRequest.CommandRequest("G1000_PFD_MENU_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_CLEAR => FSimClientRequest.CommandRequest("G1000_PFD_CLEAR_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_ENTER => FSimClientRequest.CommandRequest("G1000_PFD_ENTER_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_CURSOR => FSimClientRequest.CommandRequest("G1000_PFD_CURSOR_BUTTON", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// Group and page knobs have separate INC and DEC commands. Each access yields one such
        /// command and carries no step count.
        /// </summary>
        public static FSimClientRequest PFD_GROUP_INC => FSimClientRequest.CommandRequest("G1000_PFD_GROUP_KNOB_INC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_GROUP_DEC => FSimClientRequest.CommandRequest("G1000_PFD_GROUP_KNOB_DEC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_PAGE_INC => FSimClientRequest.CommandRequest("G1000_PFD_PAGE_KNOB_INC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_PAGE_DEC => FSimClientRequest.CommandRequest("G1000_PFD_PAGE_KNOB_DEC", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// Softkeys 1 to 12 can also be reached through PFD_SOFTKEY(int), which builds the same
        /// names from a number.
        /// </summary>
        public static FSimClientRequest PFD_SOFTKEY1 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY1", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY2 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY2", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY3 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY3", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY4 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY4", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY5 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY5", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY6 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY6", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY7 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY7", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY8 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY8", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY9 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY9", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY10 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY10", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY11 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY11", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_SOFTKEY12 => FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY12", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// Appends the decimal number to the PFD softkey prefix, so PFD_SOFTKEY(7) yields the same
        /// command name as PFD_SOFTKEY7. The range is 1 to 12 inclusive. Zero, negatives and 13 or
        /// more return a default-constructed request instead of a command, so callers must not
        /// assume a real command comes back.
        /// </summary>
        public static FSimClientRequest PFD_SOFTKEY(int skey)
        {
            if (skey < 1) return new FSimClientRequest();
            if (skey > 12) return new FSimClientRequest();
            return FSimClientRequest.CommandRequest("G1000_PFD_SOFTKEY" + skey.ToString().Trim(), CmdTriggerMode.CmdTrigger);
        }

        ////////////////////////////////////////////////
        /// Common Items
        ////////////////////////////////////////////////
        public static FSimClientRequest PFD_NAV_12 => FSimClientRequest.CommandRequest("sim/GPS/g1000n1_nav12", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// NAV and COM swaps, heading, altitude, course and baro form one set of commands for both
        /// displays. The MFD aliases further down return these very properties.
        /// </summary>
        public static FSimClientRequest PFD_NAV_toggle => FSimClientRequest.CommandRequest("NAV1_RADIO_SWAP", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_HDG_inc => FSimClientRequest.CommandRequest("HEADING_BUG_INC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_HDG_dec => FSimClientRequest.CommandRequest("HEADING_BUG_DEC", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// Reads the magnetic heading when the property is read, not when the class loads. The int
        /// cast truncates toward zero before CtrlHelp.FSCmdPara turns the value into the command
        /// parameter, so a heading of 123.9 is sent as 123.
        /// </summary>
        public static FSimClientRequest PFD_HDG_synch => FSimClientRequest.CommandRequest("HEADING_BUG_SET", CmdTriggerMode.CmdTrigger, CtrlHelp.FSCmdPara((int)AutopilotData.Instance.SimDataStruct.HDG_mag_degm));
        /// <summary>
        /// The inc1000/dec1000 pair uses path-style command names, while the inc100/dec100 pair
        /// below uses AP_ALT_VAR events. Both pairs go through the same CommandRequest call with no
        /// parameter.
        /// </summary>
        public static FSimClientRequest PFD_ALT_inc1000 => FSimClientRequest.CommandRequest("sim/GPS/g1000n1_alt_outer_up", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_ALT_dec1000 => FSimClientRequest.CommandRequest("sim/GPS/g1000n1_alt_outer_down", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_ALT_inc100 => FSimClientRequest.CommandRequest("AP_ALT_VAR_INC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_ALT_dec100 => FSimClientRequest.CommandRequest("AP_ALT_VAR_DEC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_COM_toggle => FSimClientRequest.CommandRequest("COM_STBY_RADIO_SWAP", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// Chooses the OBS command for whichever VOR receiver CDI_Source names at this moment,
        /// checking VOR_1 first and then VOR_2. Any other source gets a default-constructed request
        /// rather than a command.
        /// </summary>
        public static FSimClientRequest PFD_CRS_inc
        {
            get
            {
                if (AutopilotData.Instance.SimDataStruct.CDI_Source == NavSource.VOR_1) return FSimClientRequest.CommandRequest("VOR1_OBI_INC", CmdTriggerMode.CmdTrigger);
                if (AutopilotData.Instance.SimDataStruct.CDI_Source == NavSource.VOR_2) return FSimClientRequest.CommandRequest("VOR2_OBI_INC", CmdTriggerMode.CmdTrigger);
                return new FSimClientRequest();
            }
        }
        /// <summary>
        /// Mirrors PFD_CRS_inc with the DEC commands; the same CDI_Source check picks the receiver.
        /// </summary>
        public static FSimClientRequest PFD_CRS_dec
        {
            get
            {
                if (AutopilotData.Instance.SimDataStruct.CDI_Source == NavSource.VOR_1) return FSimClientRequest.CommandRequest("VOR1_OBI_DEC", CmdTriggerMode.CmdTrigger);
                if (AutopilotData.Instance.SimDataStruct.CDI_Source == NavSource.VOR_2) return FSimClientRequest.CommandRequest("VOR2_OBI_DEC", CmdTriggerMode.CmdTrigger);
                return new FSimClientRequest();
            }
        }
        /// <summary>
        /// Sets the selected VOR course to the reciprocal of the current radial: it adds 180, wraps
        /// with a floating-point modulo 360, then truncates to int. A radial of 250.6 gives 430.6 %
        /// 360 = 70.6, sent as 70, and a radial of 30 gives 210. A CDI source other than VOR_1 or
        /// VOR_2 yields a default-constructed request, as with the other course members.
        /// </summary>
        public static FSimClientRequest PFD_CRS_synch
        {
            get
            {
                if (AutopilotData.Instance.SimDataStruct.CDI_Source == NavSource.VOR_1) return FSimClientRequest.CommandRequest("VOR1_SET", CmdTriggerMode.CmdTrigger, CtrlHelp.FSCmdPara((int)((180 + AutopilotData.Instance.SimDataStruct.Nav1_Radial_degm) % 360.0f)));
                if (AutopilotData.Instance.SimDataStruct.CDI_Source == NavSource.VOR_2) return FSimClientRequest.CommandRequest("VOR2_SET", CmdTriggerMode.CmdTrigger, CtrlHelp.FSCmdPara((int)((180 + AutopilotData.Instance.SimDataStruct.Nav2_Radial_degm) % 360.0f)));
                return new FSimClientRequest();
            }
        }
        public static FSimClientRequest PFD_BARO_inc => FSimClientRequest.CommandRequest("KOHLSMAN_INC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest PFD_BARO_dec => FSimClientRequest.CommandRequest("KOHLSMAN_DEC", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// YawDamper_toggle is the only common item with no MFD alias. The MFD reaches the yaw
        /// damper through MFD_YD, which goes through AutopilotCtrl instead.
        /// </summary>
        public static FSimClientRequest YawDamper_toggle => FSimClientRequest.CommandRequest("YAW_DAMPER_TOGGLE", CmdTriggerMode.CmdTrigger);

        ////////////////////////////////////////////////
        /// MFD
        ////////////////////////////////////////////////
        public static FSimClientRequest MFD_FLIGHTPLAN => FSimClientRequest.CommandRequest("G1000_MFD_FLIGHTPLAN_BUTTON", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// The MFD buttons repeat the PFD set with MFD command names, and the numbered softkeys
        /// follow the same pattern.
        /// </summary>
        public static FSimClientRequest MFD_PROCEDURE => FSimClientRequest.CommandRequest("G1000_MFD_PROCEDURE_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_ZOOMIN => FSimClientRequest.CommandRequest("G1000_MFD_ZOOMIN_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_ZOOMOUT => FSimClientRequest.CommandRequest("G1000_MFD_ZOOMOUT_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_DIRECTTO => FSimClientRequest.CommandRequest("G1000_MFD_DIRECTTO_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_MENU => FSimClientRequest.CommandRequest("G1000_MFD_MENU_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_CLEAR => FSimClientRequest.CommandRequest("G1000_MFD_CLEAR_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_ENTER => FSimClientRequest.CommandRequest("G1000_MFD_ENTER_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_CURSOR => FSimClientRequest.CommandRequest("G1000_MFD_CURSOR_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_GROUP_INC => FSimClientRequest.CommandRequest("G1000_MFD_GROUP_KNOB_INC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_GROUP_DEC => FSimClientRequest.CommandRequest("G1000_MFD_GROUP_KNOB_DEC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_PAGE_INC => FSimClientRequest.CommandRequest("G1000_MFD_PAGE_KNOB_INC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_PAGE_DEC => FSimClientRequest.CommandRequest("G1000_MFD_PAGE_KNOB_DEC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY1 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY1", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY2 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY2", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY3 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY3", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY4 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY4", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY5 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY5", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY6 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY6", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY7 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY7", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY8 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY8", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY9 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY9", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY10 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY10", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY11 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY11", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest MFD_SOFTKEY12 => FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY12", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// Follows the same range rule as PFD_SOFTKEY: 1 to 12 builds the MFD softkey prefix plus
        /// the number, so 12 gives the same name as MFD_SOFTKEY12. Anything outside that range
        /// returns a default-constructed request.
        /// </summary>
        public static FSimClientRequest MFD_SOFTKEY(int skey)
        {
            if (skey < 1) return new FSimClientRequest();
            if (skey > 12) return new FSimClientRequest();
            return FSimClientRequest.CommandRequest("G1000_MFD_SOFTKEY" + skey.ToString().Trim(), CmdTriggerMode.CmdTrigger);
        }

        // Common items
        public static FSimClientRequest MFD_NAV_12 => PFD_NAV_12;
        /// <summary>
        /// Each alias returns the PFD property with the same suffix. Because both sides are
        /// expression-bodied, reading MFD_HDG_synch or MFD_CRS_synch reads AutopilotData at that
        /// moment, just as the PFD member does.
        /// </summary>
        public static FSimClientRequest MFD_NAV_toggle => PFD_NAV_toggle;
        public static FSimClientRequest MFD_HDG_inc => PFD_HDG_inc;
        public static FSimClientRequest MFD_HDG_dec => PFD_HDG_dec;
        public static FSimClientRequest MFD_HDG_synch => PFD_HDG_synch;
        public static FSimClientRequest MFD_ALT_inc1000 => PFD_ALT_inc1000;
        public static FSimClientRequest MFD_ALT_dec1000 => PFD_ALT_dec1000;
        public static FSimClientRequest MFD_ALT_inc100 => PFD_ALT_inc100;
        public static FSimClientRequest MFD_ALT_dec100 => PFD_ALT_dec100;
        public static FSimClientRequest MFD_COM_toggle => PFD_COM_toggle;
        /// <summary>
        /// The course aliases keep the PFD CDI_Source rule, so on a non-VOR source they also return
        /// a default-constructed request.
        /// </summary>
        public static FSimClientRequest MFD_CRS_inc => PFD_CRS_inc;
        public static FSimClientRequest MFD_CRS_dec => PFD_CRS_dec;
        public static FSimClientRequest MFD_CRS_synch => PFD_CRS_synch;
        public static FSimClientRequest MFD_BARO_inc => PFD_BARO_inc;
        public static FSimClientRequest MFD_BARO_dec => PFD_BARO_dec;

        /// <summary>
        /// Autopilot mode keys pass CmdMode.CmdButtonDown to AutopilotCtrl. FD and VNAV instead use
        /// ready-made properties that take no mode.
        /// </summary>
        public static FSimClientRequest MFD_AP => AutopilotCtrl.Autopilot(CmdMode.CmdButtonDown);               // Autopilot
        public static FSimClientRequest MFD_FD => AutopilotCtrl.FD_toggle;                                        // FD
        public static FSimClientRequest MFD_YD => AutopilotCtrl.YawDamper(CmdMode.CmdButtonDown);                // Yaw Damper

        public static FSimClientRequest MFD_HDG => AutopilotCtrl.HDG(CmdMode.CmdButtonDown);                     // HDG
        public static FSimClientRequest MFD_ALT => AutopilotCtrl.ALT(CmdMode.CmdButtonDown);                     // ALT
        public static FSimClientRequest MFD_NAV => AutopilotCtrl.NAV(CmdMode.CmdButtonDown);                     // NAV
        /// <summary>
        /// VNAV is sent as the GPS unit's VNAV button from GpsCtrl rather than through
        /// AutopilotCtrl.
        /// </summary>
        public static FSimClientRequest MFD_VNAV => GpsCtrl.GPS_VNAV_BUTTON;                                       // VNAV
        public static FSimClientRequest MFD_APR => AutopilotCtrl.APR(CmdMode.CmdButtonDown);                     // APR
        public static FSimClientRequest MFD_BC => AutopilotCtrl.BC(CmdMode.CmdButtonDown);                       // BC
        public static FSimClientRequest MFD_VS => AutopilotCtrl.VS(CmdMode.CmdButtonDown);                       // VS
        public static FSimClientRequest MFD_FLC => AutopilotCtrl.FLCH(CmdMode.CmdButtonDown);                    // FLC
        /// <summary>
        /// Adjusts whichever reference the active vertical mode uses, by CmdAxis2Plus1: vertical
        /// speed when VS hold is on, airspeed when FLC is on, otherwise the pitch reference. VS is
        /// checked first, so if both flags are set, the VS target changes and the airspeed target
        /// is left alone.
        /// </summary>
        public static FSimClientRequest MFD_NOSE_up
        {
            get
            {
                if (AutopilotData.Instance.SimDataStruct.IsVShold_active) return AutopilotCtrl.VS_one(CmdMode.CmdAxis2Plus1);
                if (AutopilotData.Instance.SimDataStruct.IsFLC_active) return AutopilotCtrl.IAS_one(CmdMode.CmdAxis2Plus1);
                return AutopilotCtrl.PitchRef_one(CmdMode.CmdAxis2Plus1);
            }
        }
        /// <summary>
        /// Uses the same priority order as MFD_NOSE_up, with CmdAxis2Minus1. Both getters must test
        /// the flags in the same order, or up and down could move different targets when the VS and
        /// FLC flags are both set.
        /// </summary>
        public static FSimClientRequest MFD_NOSE_down
        {
            get
            {
                if (AutopilotData.Instance.SimDataStruct.IsVShold_active) return AutopilotCtrl.VS_one(CmdMode.CmdAxis2Minus1);
                if (AutopilotData.Instance.SimDataStruct.IsFLC_active) return AutopilotCtrl.IAS_one(CmdMode.CmdAxis2Minus1);
                return AutopilotCtrl.PitchRef_one(CmdMode.CmdAxis2Minus1);
            }
        }
        #endregion
    }
}
