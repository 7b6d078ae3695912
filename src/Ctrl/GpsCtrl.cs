/*
 * Supplies command requests for a GPS unit's panel and its NAV1 coupling. Each member is a static
 * expression-bodied property that builds a fresh FSimClientRequest through CommandRequest with
 * CmdTriggerMode.CmdTrigger. Apart from the two at the top, each sends a command name equal to its
 * property name. None reads simulator state or takes a parameter, so every access builds an equal
 * request. G1000Ctrl reuses GPS_VNAV_BUTTON for its MFD VNAV key.
 */
using FSimIF;

namespace SimConnectClient.Ctrl
{
    /// <summary>
    /// Like G1000Ctrl, it holds only static members, is used through the class name and keeps no
    /// instance state.
    /// </summary>
    class GpsCtrl
    {
        // GPSNAV1
        public static FSimClientRequest GPS_NAV1_tog => FSimClientRequest.CommandRequest("TOGGLE_GPS_DRIVES_NAV1", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// Neither request carries a value, unlike G1000Ctrl's synch members, so the state that
        /// results is decided by the simulator, not by this class.
        /// </summary>
        public static FSimClientRequest Activate_tog => FSimClientRequest.CommandRequest("GPS_ACTIVATE_BUTTON", CmdTriggerMode.CmdTrigger);

        // GPS Controls Panel
        public static FSimClientRequest GPS_BUTTON1 => FSimClientRequest.CommandRequest("GPS_BUTTON1", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// The numbered buttons are separate properties with no index-based builder, unlike the
        /// G1000 softkeys.
        /// </summary>
        public static FSimClientRequest GPS_BUTTON2 => FSimClientRequest.CommandRequest("GPS_BUTTON2", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_BUTTON3 => FSimClientRequest.CommandRequest("GPS_BUTTON3", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_BUTTON4 => FSimClientRequest.CommandRequest("GPS_BUTTON4", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_BUTTON5 => FSimClientRequest.CommandRequest("GPS_BUTTON5", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_CLEAR_ALL_BUTTON => FSimClientRequest.CommandRequest("GPS_CLEAR_ALL_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_CLEAR_BUTTON => FSimClientRequest.CommandRequest("GPS_CLEAR_BUTTON", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// The clear and message keys each have a single press command plus separate DOWN and UP
        /// commands, all sent with the same trigger mode. This class never pairs DOWN with UP, so a
        /// caller using them sends each one itself.
        /// </summary>
        public static FSimClientRequest GPS_CLEAR_BUTTON_DOWN => FSimClientRequest.CommandRequest("GPS_CLEAR_BUTTON_DOWN", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_CLEAR_BUTTON_UP => FSimClientRequest.CommandRequest("GPS_CLEAR_BUTTON_UP", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_CURSOR_BUTTON => FSimClientRequest.CommandRequest("GPS_CURSOR_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_DIRECTTO_BUTTON => FSimClientRequest.CommandRequest("GPS_DIRECTTO_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_ENTER_BUTTON => FSimClientRequest.CommandRequest("GPS_ENTER_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_FLIGHTPLAN_BUTTON => FSimClientRequest.CommandRequest("GPS_FLIGHTPLAN_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_GROUP_KNOB_DEC => FSimClientRequest.CommandRequest("GPS_GROUP_KNOB_DEC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_GROUP_KNOB_INC => FSimClientRequest.CommandRequest("GPS_GROUP_KNOB_INC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_MENU_BUTTON => FSimClientRequest.CommandRequest("GPS_MENU_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_MSG_BUTTON => FSimClientRequest.CommandRequest("GPS_MSG_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_MSG_BUTTON_DOWN => FSimClientRequest.CommandRequest("GPS_MSG_BUTTON_DOWN", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_MSG_BUTTON_UP => FSimClientRequest.CommandRequest("GPS_MSG_BUTTON_UP", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_NEAREST_BUTTON => FSimClientRequest.CommandRequest("GPS_NEAREST_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_OBS_BUTTON => FSimClientRequest.CommandRequest("GPS_OBS_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_OBS => FSimClientRequest.CommandRequest("GPS_OBS", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_OBS_ON => FSimClientRequest.CommandRequest("GPS_OBS_ON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_OBS_OFF => FSimClientRequest.CommandRequest("GPS_OBS_OFF", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// GPS_OBS_SET is sent with no parameter, unlike G1000Ctrl's VOR1_SET, which passes a
        /// course value. Any value it applies is decided outside this class.
        /// </summary>
        public static FSimClientRequest GPS_OBS_SET => FSimClientRequest.CommandRequest("GPS_OBS_SET", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_OBS_INC => FSimClientRequest.CommandRequest("GPS_OBS_INC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_OBS_DEC => FSimClientRequest.CommandRequest("GPS_OBS_DEC", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// The page and group knobs have separate INC and DEC commands, like the G1000 knob
        /// members.
        /// </summary>
        public static FSimClientRequest GPS_PAGE_KNOB_DEC => FSimClientRequest.CommandRequest("GPS_PAGE_KNOB_DEC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_PAGE_KNOB_INC => FSimClientRequest.CommandRequest("GPS_PAGE_KNOB_INC", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_POWER_BUTTON => FSimClientRequest.CommandRequest("GPS_POWER_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_PROCEDURE_BUTTON => FSimClientRequest.CommandRequest("GPS_PROCEDURE_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_SETUP_BUTTON => FSimClientRequest.CommandRequest("GPS_SETUP_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_TERRAIN_BUTTON => FSimClientRequest.CommandRequest("GPS_TERRAIN_BUTTON", CmdTriggerMode.CmdTrigger);
        /// <summary>
        /// This property is also G1000Ctrl.MFD_VNAV, so changing its command name changes the MFD
        /// VNAV key as well.
        /// </summary>
        public static FSimClientRequest GPS_VNAV_BUTTON => FSimClientRequest.CommandRequest("GPS_VNAV_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_ZOOMIN_BUTTON => FSimClientRequest.CommandRequest("GPS_ZOOMIN_BUTTON", CmdTriggerMode.CmdTrigger);
        public static FSimClientRequest GPS_ZOOMOUT_BUTTON => FSimClientRequest.CommandRequest("GPS_ZOOMOUT_BUTTON", CmdTriggerMode.CmdTrigger);
    }
}
