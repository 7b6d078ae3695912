using FSimIF;
using FSimClientIF;

namespace SimConnectClient.Ctrl
{
    /// <summary>
    /// Sim rate, altimeter setting and G-force indicator.
    /// </summary>
    class PanelCtrl
    {
        /// <summary>
        /// Up raises and Down lowers the sim rate; any other mode gives an empty request.
        /// </summary>
        public static FSimClientRequest SimRate(CmdMode mode)
        {
            if (mode == CmdMode.Up) return FSimClientRequest.CommandRequest("SIM_RATE_INCR", CmdTriggerMode.CmdTrigger_MouseClick);
            if (mode == CmdMode.Down) return FSimClientRequest.CommandRequest("SIM_RATE_DECR", CmdTriggerMode.CmdTrigger_MouseClick);
            return new FSimClientRequest();
        }

        /// <summary>
        /// Sets the altimeter to the current barometric pressure.
        /// </summary>
        public static FSimClientRequest AltimeterSetting => FSimClientRequest.CommandRequest("BAROMETRIC", CmdTriggerMode.CmdTrigger_MouseClick);

        public static FSimClientRequest ResetGForceIndicator => FSimClientRequest.CommandRequest("RESET_G_FORCE_INDICATOR", CmdTriggerMode.CmdTrigger_MouseClick);
    }
}
